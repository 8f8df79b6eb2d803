using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

// F: Menu
public class Menu2 : MonoBehaviour
{
    // Estetica 
    [Header("Panels")]
    public GameObject perfil;
    public GameObject login;
    public GameObject regito;
    
    //Texto que será alterado consoante os dados do PHP do Jogador
    [Header("Texts")]
    public TextMeshProUGUI nivel;
    public TextMeshProUGUI nome;
    public TextMeshProUGUI id;
    
    // Botões para poder abrir e fechar, logo este guarda os valores
    [Header("Butoes")]
    public GameObject R;
    public GameObject L;

    public int contar;

    // F: Start - User_interface
    private void Start()
    {
        // Caso for um jogador anterior que já efetuou login, ele vai buscar os dados do mesmo nome, nivel do game e xp "StartEnum"
        if(DbManager.LoggedIn)
        {
            StartCoroutine(StartEnum());
        }
    }

    // F: Logout - User_interface
    public void Logout()
    {
        DbManager.Logout();
        //Recarregar a BuildSettings
        SceneManager.LoadScene(0);
    }

    // F: Perfil - User_interface
    public void Profile()
    {
        contar++;
        if(DbManager.LoggedIn)
        {
            perfil.SetActive(true);
        }
        else
        {
            R.SetActive(true);
            L.SetActive(true);
        }

        if(contar % 2 == 0)
        {
            perfil.SetActive(false);
            R.SetActive(false);
            L.SetActive(false);
        }
    }

    // F: RegistarClick(perspetiva Jogador) - User_interface
    public void RClick()
    {
        Profile();
        login.SetActive(false);
        regito.SetActive(true);
    }

    // F: LoginClick(perspetiva Jogador) - User_interface
    public void LClick()
    {
        Profile();
        regito.SetActive(false);
        login.SetActive(true);
    }


    IEnumerator StartEnum() // Dados do jogador
    {
        WWWForm form = new WWWForm();
        form.AddField("nome", DbManager.username);

        WWW www = new WWW("http://localhost/pap/VerNivelXP.php", form);
        yield return www;

        if(!string.IsNullOrEmpty(www.text) && www.text[0] == '0')
        {
            DbManager.nivel = int.Parse(www.text.Split('\t')[1]);
            DbManager.xp = int.Parse(www.text.Split('\t')[2]);

            Debug.Log("Current level: " + DbManager.nivel);
            Debug.Log("Current xp: " + DbManager.xp);

            //Estabelecer os valores dos dados na BuildSettings
            nivel.text = "Nível: " + DbManager.nivel;
            nome.text = DbManager.username;
            id.text = "Id de jogador: " + DbManager.id;
        }
        else
        {
            
            //Responsavel pelo debug caso falhar no Backend
            Debug.Log("Erro: falhou a selecionar o nivel e o xp");
            Debug.Log("Char 0: " + www.text.Split('\t')[0]);
            Debug.Log("Char 1: " + www.text.Split('\t').ElementAtOrDefault(1));
            Debug.Log("Char 2: " + www.text.Split('\t').ElementAtOrDefault(2));
        }
    }

}
