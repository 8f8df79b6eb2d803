using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using Unity;


// F: Opções - User_interface
public class Option : MonoBehaviour
{
    //Guia de resoluções do Script 
    public TMP_Dropdown resol;
    
    // Guia de som
    public GameObject musica;
    public GameObject som;

    //Array de resoluções
    private Resolution[] resolucoes;


    // F: Start - User_interface
    public void Start()
    {
        // Guarda na array as resoluções
        resolucoes = Screen.resolutions.Select(resolution => new Resolution { width = resolution.width, height = resolution.height }).Distinct().ToArray();

        //Limpar as resoluções
        resol.ClearOptions();

        //Lista de opções
        List<string> opcoes = new List<string>();

        //Resolução atual visto por numeros 0 , 1 , 2...
        int resolucaoAtual = 0;
        for (int i = 0; i < resolucoes.Length; i++)
        {
            //String para definir a resolução que deve aparecer assim exmp: 1920 x 1080
            string opcao = resolucoes[i].width + "x" + resolucoes[i].height;

             // Adicionar à lista de opções
             opcoes.Add(opcao);

             if(resolucoes[i].width == Screen.currentResolution.width)
             {
                if(resolucoes[i].height == Screen.currentResolution.height)
                {
                    resolucaoAtual = i;
                }
             }
        }
        resol.AddOptions(opcoes);
        resol.value = resolucaoAtual;
        resol.RefreshShownValue();
    }


    // F: Resolução - User_interface
    public void SetResolucao(int resolucaoIndex)
    {
        //Resolução alterada pelo jogador, array de resoluções
        Resolution resolucao = resolucoes[resolucaoIndex];

        //Funcao para alterar a resolução
        Screen.SetResolution(resolucao.width, resolucao.height, Screen.fullScreen);
    }


    // F: Musica - User_interface
    public void SetMusica(float volume1)
    {
        musica.GetComponent<AudioSource>().volume = volume1;
        PlayerPrefs.SetFloat("MusicVolume", volume1);
    }


    // F: Som - User_interface
    public void SetSons(float som1)
    {
        som.GetComponent<AudioSource>().volume = som1;
        PlayerPrefs.SetFloat("SFXVolume", som1);
    }


    // F: Graficos - User_interface
    public void SetGraficos(int qualidade)
    {
        QualitySettings.SetQualityLevel(qualidade);
    }

}
