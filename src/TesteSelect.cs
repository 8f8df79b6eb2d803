using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

// F: Top 7 leaderboard - User_Interface
public class TesteSelect : MonoBehaviour
{
    // Nomes
    [Header("Nomes")]
    public TextMeshProUGUI nome1;
    public TextMeshProUGUI nome2;
    public TextMeshProUGUI nome3;
    public TextMeshProUGUI nome4;
    public TextMeshProUGUI nome5;
    public TextMeshProUGUI nome6;
    public TextMeshProUGUI nome7;

    // Niveis
    [Header("Niveis")]
    public TextMeshProUGUI nivel1;
    public TextMeshProUGUI nivel2;
    public TextMeshProUGUI nivel3;
    public TextMeshProUGUI nivel4;
    public TextMeshProUGUI nivel5;
    public TextMeshProUGUI nivel6;
    public TextMeshProUGUI nivel7;

    //Painel do Top 7 Níveis
    [Header("GameObjects")]
    public GameObject LeaderBoard;
    public int contar;


    // F: Chamar Selecao
    // A: Chama a função Selecao para a variavel www
    public void ChamarTeste()
    {
        contar++;
        if(contar % 2 == 0 )
        {
            LeaderBoard.SetActive(false);
            return;
        }
        StartCoroutine(Teste());
    }
    
    // F: Variavel Teste
    // A: Verificar se estamos de acordo com php
    IEnumerator Teste()
    {
        WWW www = new WWW("http://localhost/pap/nivel.php");
        yield return www;

        // Caso hajam jogadores suficientes ou se esta certo os caminhos
        if (!string.IsNullOrEmpty(www.text) && www.text[0] == '0')
        {
            nome1.text = (www.text.Split('\t')[1]);
            nivel1.text = (www.text.Split('\t')[2]);
            nome2.text = (www.text.Split('\t')[3]);
            nivel2.text = (www.text.Split('\t')[4]);
            nome3.text = (www.text.Split('\t')[5]);
            nivel3.text = (www.text.Split('\t')[6]);
            nome4.text = (www.text.Split('\t')[7]);
            nivel4.text = (www.text.Split('\t')[8]);
            nome5.text = (www.text.Split('\t')[9]);
            nivel5.text = (www.text.Split('\t')[10]);
            nome6.text = (www.text.Split('\t')[11]);
            nivel6.text = (www.text.Split('\t')[12]);
            nome7.text = (www.text.Split('\t')[13]);
            nivel7.text = (www.text.Split('\t')[14]);

            LeaderBoard.SetActive(true);
        }
        else
        {
            // Caso contrario, responsavel pelo debug (Uma mensagem de erro como esperado :> )
            Debug.Log("Error #" + www.text);
        }
    }

}
