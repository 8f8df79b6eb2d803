/*
 * Colours four rows of balls at start: for each of 14 slots it draws a random number per row,
 * loads the Resources material named by that number and tags the ball "par" or "impar" by the
 * number's parity. It also zeroes the static pair count shared with clickbolas.
 */
using UnityEngine;

public class Pares : MonoBehaviour
{
    [SerializeField]
    private Material a, b, c, d;
    [SerializeField]
    private GameObject[] bolas;
    [SerializeField]
    private GameObject[] bolas2;
    [SerializeField]
    private GameObject[] bolas3;
    [SerializeField]
    private GameObject[] bolas4;
    // Start is called before the first frame update
    void Start()
    {
        // Resets the count that clickbolas instances increment, so each scene load starts from
        // zero.
        clickbolas.itens = 0;
        // Each of the four arrays must hold at least 14 balls, or indexing throws.
        for(int t=0; t<14; t++)
        {
        
        // Integer Random.Range excludes the maximum, so the rows draw from 1–19, 21–49, 51–74 and
        // 76–99.
        int numero = Random.Range(1,20) ;
        Debug.Log("Numero gerado: " + numero);

        int numero2 = Random.Range(21,50);
        Debug.Log("Numero gerado 2: " + numero2);

        int numero3 = Random.Range(51,75);
        Debug.Log("Numero gerado 3: " + numero3);

        int numero4 = Random.Range(76,100);
        Debug.Log("Numero gerado 4: " + numero4);

        // The as cast gives null when no Material has that name.
        a = Resources.Load(numero.ToString()) as Material;
        b = Resources.Load(numero2.ToString()) as Material;
        c = Resources.Load(numero3.ToString()) as Material;
        d = Resources.Load(numero4.ToString()) as Material;

        bolas[t].GetComponent<Renderer>().material = a;
        bolas2[t].GetComponent<Renderer>().material = b;
        bolas3[t].GetComponent<Renderer>().material = c;
        bolas4[t].GetComponent<Renderer>().material = d;

        // Parity decides the tag: 37 gives "impar", 42 gives "par".
        if (numero%2 == 0)
        {
            bolas[t].tag = "par";
            Debug.Log("random par");
        }else

        {
            bolas[t].tag = "impar";
            Debug.Log("random impar");
        } 

        if (numero2%2 == 0)
        {
            bolas2[t].tag = "par";
            Debug.Log("random par");
        }else

        {
            bolas2[t].tag = "impar";
            Debug.Log("random impar");
        } 

        if (numero3%2 == 0)
        {
            bolas3[t].tag = "par";
            Debug.Log("random par");
        }else

        {
            bolas3[t].tag = "impar";
            Debug.Log("random impar");
        } 

        if (numero4%2 == 0)
        {
            bolas4[t].tag = "par";
            Debug.Log("random par");
        }else

        {
            bolas4[t].tag = "impar";
            Debug.Log("random impar");
        } 

        }
    }

    // Update is called once per frame
    void Update()
    {
    }

}
