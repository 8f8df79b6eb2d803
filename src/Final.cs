/*
 * Ends a level run and reports it: on Start a logged-in player's level and XP are fetched from a
 * server script into the static DbManager fields, and every frame the correct-answer count is
 * copied from the movimentoCubo component on the same object. When this object enters a trigger
 * tagged "Final", the game pauses, the end panel, music and stars are shown, and the active
 * scene's name picks the XP multiplier and level label. Logged-in players have completion, new XP
 * total and possibly a level-up posted by coroutines; guests only get the count saved in
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Linq;
using TMPro;

public class Final : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject panel;
    public TextMeshProUGUI gamar;
    public GameObject gamanso;
    public TextMeshProUGUI certas;
    public Image img1;
    public Image img2;
    public Image img3;
    public Image est1;
    public GameObject musica1;
    public GameObject musica2;
    public GameObject musicaParar;
    /// <summary>
    /// Overwritten every frame by Update, so the Inspector value and the zero set in Start never
    /// reach the trigger handler.
    /// </summary>
    public int certas2;
    /// <summary>
    /// Set per scene inside OnTriggerEnter before experiencia reads it; in a scene other than Soma1
    /// to Soma5 it keeps its current Inspector value.
    /// </summary>
    public int xpganha;

    [Header("LevelUP")]
    public GameObject painelUP;
    public TextMeshProUGUI numero1;
    public TextMeshProUGUI numero2;
    /// <summary>
    /// Level label sent as "lv" by CompletouLv, assigned in the matching scene block just before
    /// CompletouNivel is called.
    /// </summary>
    public string nivelpass;

    void Start()
    {
        if (DbManager.LoggedIn)
        {
            Debug.Log("está logado");
            // Fills DbManager.nivel and DbManager.xp, which the level-up check in OnTriggerEnter
            // depends on.
            StartCoroutine(SelectNivelXP());
        }
            
        
        certas2 = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Needs a movimentoCubo on the same GameObject, or GetComponent returns null and this line
        // throws every frame.
        certas2 = GetComponent<movimentoCubo>().Certas; 
    }
    public void ChamarXP()
    {
        StartCoroutine(experiencia());
    }

    public void CompletouNivel()
    {
        StartCoroutine(CompletouLv());
    }


    /// <summary>
    /// Posts player name, level label and answer count; a reply whose first character is '0' counts
    /// as success.
    /// </summary>
    IEnumerator CompletouLv(){
        WWWForm form = new WWWForm();
        form.AddField("nome", DbManager.username);
        form.AddField("lv", nivelpass);
        form.AddField("certas", certas2);
        
        WWW www = new WWW("http://localhost/pap/completarnivel.php", form);
        yield return www;

        if(!string.IsNullOrEmpty(www.text) && www.text[0] == '0')
        {
            Debug.Log("Correu bem");
        }else
        {
            Debug.Log("Algo correu mal");
            // Logs the first three tab-separated fields of the reply; ElementAtOrDefault yields
            // null when fewer fields came back, while index 0 always exists because Split returns
            // at least one element.
            Debug.Log("Char erro 0: " + www.text.Split('\t')[0]);
            Debug.Log("Char erro 1: " + www.text.Split('\t').ElementAtOrDefault(1));
            Debug.Log("Char erro 2: " + www.text.Split('\t').ElementAtOrDefault(2));
        }
    }

    IEnumerator SelectNivelXP(){
        WWWForm form = new WWWForm();
        form.AddField("nome", DbManager.username);
        WWW www = new WWW("http://localhost/pap/VerNivelXP.php", form);
        yield return www;
        // Expects a tab-separated reply such as "0\t3\t2450", which parses to level 3 and XP 2450.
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
    IEnumerator experiencia(){
        WWWForm form = new WWWForm();
        // Sends the new absolute total, not the gain: with xp 1800 and xpganha 100 the field holds
        // 1900.
        form.AddField("xp", DbManager.xp + xpganha);
        form.AddField("nome", DbManager.username);
        WWW www = new WWW("http://localhost/pap/atualizarxp.php", form);
        yield return www;

        // Unlike the other two replies, success here needs the text to be exactly "0".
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
        // Requests the next level number, so a player at level 2 sends 3.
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

    private void OnTriggerEnter(Collider col)
    {
        if(col.CompareTag("Final"))
        {
            // Stopping time freezes the run while the end panel is up.
            Time.timeScale = 0;
            panel.SetActive(true);
            musica1.SetActive(true);
            musica2.SetActive(true);
            musicaParar.GetComponent<AudioSource>().Stop();
            
            certas.text = gamar.text;
            gamanso.SetActive(false);
            // Only filled stars are assigned: 11 or more answers fill all three images, 6 to 10
            // fill two, under 6 fill one, and unfilled images keep whatever sprite they already
            // had.
            if(certas2 >= 11)
            {
                img1.sprite = est1.sprite;
                img2.sprite = est1.sprite;
                img3.sprite = est1.sprite;
            }

            if(certas2 >= 6 && certas2 < 11)
            {
                img1.sprite = est1.sprite;
                img2.sprite = est1.sprite;
            }

            if(certas2 < 6)
            {
                img1.sprite = est1.sprite;
            }
            if(SceneManager.GetActiveScene().name == "Soma1"){
                // The multiplier grows per scene: 10, 20, 40, 60 and 100 XP per correct answer for
                // Soma1 to Soma5, so 8 answers in Soma3 give 320.
                xpganha = certas2*10;
                nivelpass = "Nivel1";

                // Logged-in players report completion to the server; for guests both other
                // branches leave "Lv1" holding this run's count, replacing any earlier value.
                if(DbManager.LoggedIn){
                    CompletouNivel();
                }else if(PlayerPrefs.HasKey("Lv1"))
                {
                    PlayerPrefs.DeleteKey("Lv1");
                    PlayerPrefs.SetInt("Lv1", certas2);
                }else
                {
                    PlayerPrefs.SetInt("Lv1", certas2);
                }

                
            }

            

            if (SceneManager.GetActiveScene().name == "Soma2")
            {
                xpganha = certas2*20;
                nivelpass = "Nivel2";
                if(DbManager.LoggedIn){
                    CompletouNivel();
                }else if(PlayerPrefs.HasKey("Lv2"))
                {
                    PlayerPrefs.DeleteKey("Lv2");
                    PlayerPrefs.SetInt("Lv2", certas2);
                }else
                {
                    PlayerPrefs.SetInt("Lv2", certas2);
                } 
            }
            
            if (SceneManager.GetActiveScene().name == "Soma3")
            {
                xpganha = certas2*40;
                nivelpass = "Nivel3";
                if(DbManager.LoggedIn){
                    CompletouNivel();
                }else if(PlayerPrefs.HasKey("Lv3"))
                {
                    PlayerPrefs.DeleteKey("Lv3");
                    PlayerPrefs.SetInt("Lv3", certas2);
                }else
                {
                    PlayerPrefs.SetInt("Lv3", certas2);
                } 
            }

            if (SceneManager.GetActiveScene().name == "Soma4")
            {
                xpganha = certas2*60;
                nivelpass = "Nivel4";
                if(DbManager.LoggedIn){
                    CompletouNivel();
                }else if(PlayerPrefs.HasKey("Lv4"))
                {
                    PlayerPrefs.DeleteKey("Lv4");
                    PlayerPrefs.SetInt("Lv4", certas2);
                }else
                {
                    PlayerPrefs.SetInt("Lv4", certas2);
                } 
            }

            if (SceneManager.GetActiveScene().name == "Soma5")
            {
                xpganha = certas2*100;
                nivelpass = "Nivel5";
                if(DbManager.LoggedIn){
                    CompletouNivel();
                }else if(PlayerPrefs.HasKey("Lv5"))
                {
                    PlayerPrefs.DeleteKey("Lv5");
                    PlayerPrefs.SetInt("Lv5", certas2);
                }else
                {
                    PlayerPrefs.SetInt("Lv5", certas2);
                } 
            }

            if(DbManager.LoggedIn){
                Debug.Log("está logado");
                
                Debug.Log("Certas: " + certas2);
                Debug.Log("XPganha: " + xpganha);
                Debug.Log("Xp: " + DbManager.xp);
                ChamarXP();

                // Checked with the locally held XP, not the server's reply: at level 2 with 1800
                // XP, 11 answers in Soma2 add 220, and 2020 reaches the 2000 threshold.
                if(DbManager.xp + xpganha >= DbManager.nivel*1000)
                {
                    SubirNivel();
                    Debug.Log("Parabens subiu de nivel");
                    painelUP.SetActive(true);

                    // Shows the old and next level, for example 2 and 3, from the still unchanged
                    // DbManager.nivel.
                    numero1.text = DbManager.nivel.ToString();
                    numero2.text = (DbManager.nivel + 1).ToString();
                }
                
            }

        }
    }
}
