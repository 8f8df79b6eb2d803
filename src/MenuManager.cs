using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

// F: Pausar Jogo - Mini Game
public class MenuManager : MonoBehaviour
{
    // Referencia a ao Menu
    public GameObject Menu;
    // Referencia ao som
    public GameObject somdeclick;
    // Caixa de texto para passar o texto
    public Text txtDesativar;
    // Texto em si que vai aparecer na cena de jogo
    public TextMeshProUGUI txt;
    // Referencia ao game object que desativa ao apertar esc
    public GameObject desativa;

    private int contar;

    // Start - Miniegame
    void Start()
    {
        
    }

    // Update - Miniegame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            contar++;
            if(contar % 2 == 0)
            {
                Time.timeScale = 1;
                Menu.SetActive(false);
                desativa.SetActive(true);            
            }
            else
            {
                Time.timeScale = 0;
                Menu.SetActive(true);
                txt.text = txtDesativar.text;
                desativa.SetActive(false);
            }
        }
    }

    // F: Btn Hover Sound - Miniegame
    public void HoverMouse()
    {
        somdeclick.GetComponent<AudioSource>().Play();
    }

    // F: Recomecar Jogo - Miniegame
    public void Reiniciar()
    {
        //Reiniciar o timeScale para recomecar no update(Duh?)
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    // F: Sair do Jogo - Miniegame
    public void Sair()
    {
        Application.Quit();
    }
}
