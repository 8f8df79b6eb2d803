using UnityEngine;
using UnityEngine.UI;

// F: Sair - User_interface
public class Sair : MonoBehaviour
{
    // Som apos o btn de passar o mouse
    public GameObject hoverSound;
    // Start - User_interface
    void Start()
    {
        
    }

    // Update - User_interface
    void Update()
    {
        
    }

    // F: Sair Jogo - User_interface
    public void SairJogo()
    {
        Application.Quit();
    }

    // F: Hover Sound - User_interface
    public void PlayHover()
    {
        hoverSound.GetComponent<AudioSource>().Play();
    }
}
