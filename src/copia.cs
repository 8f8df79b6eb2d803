/*
 * Removes a clicked ball and writes "Par:" or "Impar:" into the label according to its tag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class copia : MonoBehaviour
{
    public Text txt;
    
    void OnMouseDown()
    {
        // An object carrying neither tag stays, and only the log line below runs.
        if(gameObject.CompareTag("par"))
        {  
        Destroy(gameObject);
        Debug.Log("par");
        txt.text = "Par:";
        }
        if(gameObject.CompareTag("impar"))
        {
        Destroy(gameObject);
         Debug.Log("impar");
         txt.text = "Impar:";
        }
        
        
        Debug.Log("entrou");

    }
    void OnMouseExit()
    {
        Debug.Log("saiu");
    }
}
