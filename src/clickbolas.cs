/*
 * Removes a ball while the mouse pointer is over it; balls tagged "par" also raise a count shared
 * by all instances and show it in the label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class clickbolas : MonoBehaviour
{
    // Start is called before the first frame update
    public static int itens;
    public Text txt;
    bool mousedentrodoobjeto;
    void Start()
    {
        mousedentrodoobjeto = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Set by OnMouseEnter and cleared by OnMouseExit, so hovering alone is enough to remove
        // the ball.
        if(mousedentrodoobjeto)
        {
            if(gameObject.CompareTag("par"))
            {  
            Destroy(gameObject);
            itens ++;
            txt.text = "Pares:" + itens.ToString();
            Debug.Log("par");
            }
            if(gameObject.CompareTag("impar"))
            {
            Destroy(gameObject);
            Debug.Log("impar");
            }
        }
    }
    
    void OnMouseEnter(){
        mousedentrodoobjeto = true;
    }

    void OnMouseExit(){
        mousedentrodoobjeto = false;
    }
}
