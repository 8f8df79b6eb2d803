using UnityEngine;

public class genera : MonoBehaviour
{
    public Vector3 posicao;
    public Vector3 escala;
    public Vector3 rotacao;
    public Material a , b;
    public GameObject mumia,monstro;
    
    // Start is called before the first frame update
    void Start()

    {


    for(int n = 0; n <= 15; n++)//esta função gera objetos , para cada função vai gerar a quantidade de objetos, pares e impares

    {
        int numero =  Random.Range(1,10);
        Debug.Log(numero.ToString());
        a = Resources.Load(numero.ToString()) as Material;
        GameObject esfera = GameObject.CreatePrimitive(PrimitiveType.Sphere); //nao foi criado na cena, logo clica indica que uma nova esfera será criada
        
        Vector3 generateposicao = new Vector3(Random.Range(-1.5F,1.5F),0.29F, Random.Range(-180F,-4F));// maximo e minimo de geraçao x e z, algo em y && posiçao em geral
        esfera.transform.position = generateposicao;
        esfera.transform.localScale = escala;

        esfera.transform.rotation = Quaternion.Euler(rotacao); //sera copia da esfera principal

        esfera.GetComponent<Renderer>().material = a;
        esfera.GetComponent<SphereCollider>().isTrigger = true;

        
        if (numero%2 == 0)
        {
            esfera.tag = "par";
            Debug.Log("random par");
        }else

        {
            esfera.tag = "impar";
            Debug.Log("random impar");
        } 
        
        int numeroCubo =  Random.Range(11,20);
        b = Resources.Load(numeroCubo.ToString()) as Material;
        
        GameObject cubo = GameObject.CreatePrimitive(PrimitiveType.Cube);
        
        Vector3 generateposicao2 = new Vector3(Random.Range(-1.5F,1.5F),0.5F, Random.Range(-180F,-300F));
        cubo.transform.position = generateposicao2;
        cubo.transform.localScale = new Vector3(0.5F, 0.5F, 0.5F);
        cubo.GetComponent<Renderer>().material = b;
        cubo.GetComponent<BoxCollider>().isTrigger = true;

        


        if (numeroCubo%2 == 0)
        {
            cubo.tag = "par";
            Debug.Log("random par");
        }else

        {
            cubo.tag = "impar";
            Debug.Log("random impar");
        } 

    }

    for(int t = 0; t <= 9; t++) // esta função gera os monstros tal como gera as bolas na função "for anterior"

    {
        Vector3 generateposicao3 = new Vector3(Random.Range(-1.5F,1.5F),0.29F, Random.Range(-150F,110F));
        Instantiate(monstro, generateposicao3, Quaternion.identity);
        Vector3 generateposicao4 = new Vector3(Random.Range(-1.5F,1.5F),0.29F, Random.Range(-150F,110F));
        Instantiate(mumia, generateposicao4, Quaternion.identity);
    }
    
    for(int f =  0; f <= 7; f++) // esta função gera a mesma coisa do que "for" inicialmente
    //quantidade de coisas a gerar ; lugar onde vão aparecer

    {

        int numero =  Random.Range(1,10);
        Debug.Log(numero.ToString());
        a = Resources.Load(numero.ToString()) as Material;
        GameObject esfera = GameObject.CreatePrimitive(PrimitiveType.Sphere); //nao foi criado na cena, logo clica indica que uma nova esfera será criada
        
        Vector3 generateposicao = new Vector3(Random.Range(-1.5F,1.5F),0.29F, Random.Range(-181F,-300F));// maximo e minimo de geraçao x e z, algo em y && posiçao em geral
        esfera.transform.position = generateposicao;
        esfera.transform.localScale = escala;

        esfera.transform.rotation = Quaternion.Euler(rotacao); //sera copia da esfera principal

        esfera.GetComponent<Renderer>().material = a;
        esfera.GetComponent<SphereCollider>().isTrigger = true;

        
        if (numero%2 == 0)
        {
            esfera.tag = "par";
            Debug.Log("random par");
        }else

        {
            esfera.tag = "impar";
            Debug.Log("random impar");
        } 

    }  




    }
    
    // Update is called once per frame
    void Update()
    {
    
    }

}
