using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

// F: Jogar - User_Interface
public class Jogar : MonoBehaviour
{
    // Som que aparece quando se passa o mouse por cima do btn
    public GameObject hoverSound;
    // Start - User_interface
    void Start()
    {
        
    }

    // Update - User_interface
    void Update()
    {

    }

    // F: Alterar Cena - User_Interface
    public void MudarCena()
    {
        SceneManager.LoadScene(1);
    }

    // F: Hover Sound - User_Interface
    public void PlayHover()
    {
        hoverSound.GetComponent<AudioSource>().Play();
    }
}
