using UnityEngine;
using UnityEngine.SceneManagement;

// F: Menu 
public class MainMenu : MonoBehaviour
{
    public GameObject jogarPanel;
    public GameObject Option;
    public GameObject Xbutton;

    public int contar;
    public int contar1;

    // F: Voltar - Jogar Jogo
    public void Jogar ()
    {
        contar++;
        //Fechar as opções
        Option.SetActive(false);
        contar1 = 0;

        //Jogar o primeiro.
        jogarPanel.SetActive(true);

        if(contar % 2 == 0)
        {
            jogarPanel.SetActive(false);
        }
        
    }

    // F: Minigame de Multiplo
    public void Pares()
    {
        SceneManager.LoadScene(1);
    }

    // F: Minigame de Soma
    public void Soma()
    {
        SceneManager.LoadScene(2);
    }

    // F: Minigame de Divisão
    public void Divisão()
    {
        
    }

    // F: Voltar - OptionMenu
    public void OptionMenu()
    {
        contar1++;

        //Para atras
        jogarPanel.SetActive(false);
        contar = 0;
        //Caso premido 2 vezes, dps de premido 1x
        Option.SetActive(true);

        if(contar1 % 2 == 0)
        {
            Option.SetActive(false);
        }
        
    }

    // F: Saida - Sair Jogo
    public void Sair()
    {
        Application.Quit();
    }

    // F: Voltar - X
    public void ClickX()
    {
        Xbutton.SetActive(false);
    }
}
