using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

// F: Login de Contas
// A: Verifica se esta bem feito
public class Login : MonoBehaviour
{
    // Atributos que vamos buscar no jogo
    public TMP_InputField nameField;
    public TMP_InputField passField;
    public Button registButton;
    public TextMeshProUGUI errorMsg;
    public GameObject ErrorPanel;

    // F: Chamar Login
    // A: Chama a função login para a variavel www
    public void ChamarLogin()
    {
        StartCoroutine(Loginn());
    }

    // F: Variavel Login
    // A: Verificar se estamos de acordo com php
    IEnumerator Loginn()  
    {
        WWWForm form = new WWWForm();
        form.AddField("nome", nameField.text);
        form.AddField("pass", passField.text);

        WWW www = new WWW("http://localhost/pap/login.php", form);
        yield return www;

        try
        {
            if (www.text[0] == '0')
            {
                // Estabelecer os dados com DbManager
                DbManager.username = nameField.text;
                DbManager.nivel = int.Parse(www.text.Split('\t')[1]);
                DbManager.id = int.Parse(www.text.Split('\t')[2]);
                DbManager.xp = int.Parse(www.text.Split('\t')[3]);

                //Carregar o menu principal (buildsettings)
                SceneManager.LoadScene(0);

                //Debug só para verificar se o login esta funcional
                Debug.Log(DbManager.nivel);
                Debug.Log(DbManager.id);
                Debug.Log(DbManager.xp);
            }
            else
            {
                // O nome da pessoa não esta correto, logo vai aparecer o painel informando do erro
               ErrorPanel.SetActive(true);
               errorMsg.text = "Erro #" + www.text;
            }
        }
        catch
        {   
            // Durante o toggle em vez do menu ficar vazio, vai aparecer o erro na conexão a database
            ErrorPanel.SetActive(true);
            errorMsg.text = "Erro não conseguimos aceder á base de dados" + www.text;
        }
    }

    // F: VerificarInput
    // A: Verificar se os inputs dos textos se estão de acordo com os limites
    public void VerificarInput()
    {
        // Variavel (maior que o limite ou menor que o limite)
        registButton.interactable = (nameField.text.Length >= 6 && nameField.text.Length <= 12 && passField.text.Length >= 6 && passField.text.Length <= 12);
    }

}
