/*
 * Prints a greeting when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class gatilho1 : MonoBehaviour
{
    // F: Trigger - Padrao :3
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("Player"))
        {
            print("Oi player");
        }
    }
}
