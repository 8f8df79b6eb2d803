/*
 * Ends a pairs-collecting run: on Start a logged-in player's level and XP are loaded into
 * DbManager, and each frame the score is copied from the MovementInput component. Entering a
 * trigger tagged "Final" pauses the game, shows the panel with the score text, switches music and,
 * for logged-in players, posts the new XP total and a level-up when the total reaches the
 * threshold. No stars, level label or PlayerPrefs are involved here.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
public class FinalPares : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject panel;
    public Text gamar;
    public TextMeshProUGUI pontos;
    public GameObject MusicaParar;
    public GameObject MusicaTocar;
    /// <summary>
    /// Refreshed each frame from MovementInput.score, so the zero set in Start is replaced on the
    /// next Update.
    /// </summary>
    public int certas2;
    public int xpganha;

    [Header("LevelUP")]
    public GameObject painelUP;
    public TextMeshProUGUI numero1;
    public TextMeshProUGUI numero2;

    void Start()
    {
        if (DbManager.LoggedIn)
        {
            Debug.Log("está logado");
            StartCoroutine(SelectNivelXP());
        }
            
        
        certas2 = 0;
    }

    IEnumerator SelectNivelXP(){
        WWWForm form = new WWWForm();
        form.AddField("nome", DbManager.username);
        WWW www = new WWW("http://localhost/pap/VerNivelXP.php", form);
        yield return www;
        // A reply such as "0\t4\t3100" sets level 4 and XP 3100; any other reply only logs its
        // first three tab-separated fields.
        if(!string.IsNullOrEmpty(www.text) && www.text[0] == '0'){

            
            DbManager.nivel = int.Parse(www.text.Split('\t')[1]);
            DbManager.xp = int.Parse(www.text.Split('\t')[2]);
            Debug.Log("Current level: " + DbManager.nivel);
            Debug.Log("Current xp: " + DbManager.xp);

        }else{
            Debug.Log("Erro: falhou a selecionar o nivel e o xp");
            Debug.Log("Char 0: " + www.text.Split('\t')[0]);
            Debug.Log("Char 1: " + www.text.Split('\t').ElementAtOrDefault(1));
            Debug.Log("Char 2: " + www.text.Split('\t').ElementAtOrDefault(2));
        }
    }

    public void ChamarXP()
    {
        StartCoroutine(experiencia());
    }
    
    IEnumerator experiencia(){
        WWWForm form = new WWWForm();
        // Posts the absolute total after the gain, so 1800 plus 140 sends 1940.
        form.AddField("xp", DbManager.xp + xpganha);
        form.AddField("nome", DbManager.username);
        WWW www = new WWW("http://localhost/pap/atualizarxp.php", form);
        yield return www;

        if(www.text == "0"){
            Debug.Log("XP atualizada com sucesso");
        }else{
            Debug.Log("Erro: falhou a inserir xp");
        }
    }

    public void SubirNivel()
    {
        StartCoroutine(levelup());
    }

    IEnumerator levelup(){
        WWWForm form = new WWWForm();
        // Asks the server for one level above the locally held one.
        form.AddField("nivel", DbManager.nivel + 1);
        form.AddField("nome", DbManager.username);
        WWW www = new WWW("http://localhost/pap/subirnivel.php", form);
        yield return www;

        if(www.text == "0"){
            Debug.Log("XP atualizada com sucesso");
        }else{
            Debug.Log("Erro: falhou a inserir xp");
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Requires MovementInput on this GameObject; without it GetComponent returns null and this
        // throws each frame.
        certas2 = GetComponent<MovementInput>().score;
    }

    private void OnTriggerEnter(Collider col2)
    {
        Debug.Log("Entrei em algo");
        if(col2.CompareTag("Final"))
        {
            Debug.Log("Final motherfucker");
            
            Time.timeScale = 0;
            panel.SetActive(true);
            // Copies the legacy Text score display into the TextMeshPro field on the end panel.
            pontos.text = gamar.text;

            MusicaParar.GetComponent<AudioSource>().Stop();
            MusicaTocar.GetComponent<AudioSource>().Play();

            // A flat 20 XP per point, so a score of 7 gives 140.
            xpganha = certas2*20;

            if(DbManager.LoggedIn){
                Debug.Log("está logado");
                
                Debug.Log("Pontos: " + certas2);
                Debug.Log("XPganha: " + xpganha);
                Debug.Log("Xp: " + DbManager.xp);
                ChamarXP();

                // At level 3 with 2900 XP, a score of 5 adds 100 and reaches the 3000 threshold,
                // so the level-up request and panel follow.
                if(DbManager.xp + xpganha >= DbManager.nivel*1000)
                {
                    SubirNivel();
                    Debug.Log("Parabens subiu de nivel");
                    painelUP.SetActive(true);

                    numero1.text = DbManager.nivel.ToString();
                    numero2.text = (DbManager.nivel + 1).ToString();
                }
                
            }


        }
    }
}
