using UnityEngine;

public class Musica : MonoBehaviour
{
    // Start - Audio
    void Start()
    {
        
    }

    // Update - Audio
    void Update()
    {
        
    }
}
