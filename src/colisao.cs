/*
 * Logs the tag of par or impar trigger colliders, then destroys whatever entered the trigger.
 */
using UnityEngine;

public class colisao : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("impar"))
        {
           Debug.Log("impar"); 
        }
        if (col.CompareTag("par"))
        {
            Debug.Log("par");
        }

        Destroy(col.gameObject);
    }
}
