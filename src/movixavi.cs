/*
 * Logs a message on each frame the W key is released.
 */
using UnityEngine;


public class movixavi : MonoBehaviour 
{ 
    void Update() 
    {
        if(Input.GetKeyUp(KeyCode.W))
        {
            Debug.Log("chupamos");
        }  
    }
}
