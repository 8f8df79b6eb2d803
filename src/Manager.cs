/*
 * Runs the pause menu: each Escape press flips between paused and running by the parity of a press
 * counter, and the menu buttons resume, open help, reload the scene, go back to a menu scene or
 * quit. Every button that leaves a paused state sets Time.timeScale back to 1.
 */
using System.Runtime.Serialization.Formatters;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Manager : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject Menu;
    public GameObject somdeclick;
    public GameObject OptionMenu;
    public GameObject txt;
    /// <summary>
    /// Odd values mean paused, even values running.
    /// </summary>
    int contar;
    void Start()
    {
    }

    // Update is called once per frame
     void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            contar ++;
            Debug.Log(contar);
            
            // First press makes contar 1 and pauses; the second makes it 2 and resumes, hiding the
            // help panels as well.
            if(contar %2 == 0)
            {
                Time.timeScale = 1;
                Menu.SetActive(false);
                OptionMenu.SetActive(false);
                txt.SetActive(false);
            }else
            {
              Time.timeScale = 0;
              Menu.SetActive(true);
            }
        
        }    
    }
    
    
    public void HoverMouse()
    {
        somdeclick.GetComponent<AudioSource>().Play();
    }

    public void Retomar()
    {
        Menu.SetActive(false);
        Time.timeScale = 1;
        // Resetting to 0 keeps the parity in step, so the next Escape (contar 1) pauses again.
        contar = 0;
    }

    public void MenuVoltar()
    {
        // Scene at build index 1 returns to index 0; every other scene goes to index 2.
        if(SceneManager.GetActiveScene().buildIndex == 1){
           SceneManager.LoadScene(0);
           Time.timeScale = 1;    
        }else
        {
        SceneManager.LoadScene(2);
        Time.timeScale = 1;
        }
    }
    
    public void Ajuda()
    {
        // Only in build index 1 is the pause menu also hidden; help panels open in every scene.
        if(SceneManager.GetActiveScene().buildIndex == 1){
            Menu.SetActive(false);
            OptionMenu.SetActive(true);
            txt.SetActive(true);

           
        }
        OptionMenu.SetActive(true);
        txt.SetActive(true);
    }

     public void Reiniciar()
    {
        // Time is restored first so the reloaded scene does not start frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Sair()
    {
        Application.Quit();
           
    }

    
    
}
