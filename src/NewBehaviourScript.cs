/*
 * Opens and closes a door by playing the "abre" and "fecha" states on the assigned Animator when
 * an object tagged "Player" enters or leaves this trigger.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    public Animator animaPorta;

    // Use this for initialization
    void Start()
    {


    }

     void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            animaPorta.Play("abre");
        }
    }
     void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            animaPorta.Play("fecha");
        }
    }
   
}
