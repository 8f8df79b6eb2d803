using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

// F: Registar - User_interface
public class Registar : MonoBehaviour       
{
    //Valores necessários para guardar na DataBase
    public TMP_InputField nameField;
    public TMP_InputField passField;
    public TextMeshProUGUI errorMsg;
    public GameObject ErrorPanel;
    public Button registButton;

    // F: Chamar Registo
    // A: Chama a função registo para a variavel www
    public void ChamarRegisto()                     
    {
        StartCoroutine(Registo());  
    }

    // F: Variavel Registo
    // A: Verificar se estamos de acordo com php
    IEnumerator Registo()
    {
        WWWForm form = new WWWForm();
        form.AddField("nome", nameField.text);
        form.AddField("pass", passField.text);

        WWW www = new WWW("http://localhost/pap/registro.php", form);
        yield return www;

        // Se nao houver erros, mandar mensagem e recarregar BuildSettings. Caso contrario, mensagem de erro
        if(www.text == "0")
        {
            Debug.Log("Jogador criado com sucesso");
            SceneManager.LoadScene(0);
        }
        else
        {
            ErrorPanel.SetActive(true);
            errorMsg.text = "Erro #" + www.text;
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
