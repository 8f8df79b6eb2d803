using System;
using System.IO;
using System.Linq;
using TMPro;
using Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A clean engine for each test, with the game's build list, and the helpers that wire a scene.
public abstract class Cena
{
    // The name of the last scene loaded.
    protected string carregada;

    protected Cena()
    {
        Host.Reset();
        Host.scenes = new[] { "Menu", "Pares", "Niveis", "Soma1", "Soma2", "Soma3", "Soma4", "Soma5" };
        foreach (string cena in Host.scenes)
        {
            Host.builders[cena] = () => carregada = cena;
        }
        Host.builders["Scena_GrassRoadRace"] = () => carregada = "Scena_GrassRoadRace";
        DbManager.Logout();
    }

    // Asks the game server for a page, as the scripts do.
    protected static string Pedir(string pagina, params string[] campos)
    {
        WWWForm form = new WWWForm();
        for (int i = 0; i < campos.Length; i += 2)
        {
            form.AddField(campos[i], campos[i + 1]);
        }
        return new WWW("http://localhost/pap/" + pagina, form).text;
    }

    protected static T Novo<T>(string tag = "Untagged") where T : Component
    {
        GameObject objeto = new GameObject(typeof(T).Name);
        objeto.tag = tag;
        return objeto.AddComponent<T>();
    }

    protected static GameObject Objeto(bool ativo = false)
    {
        GameObject objeto = new GameObject();
        objeto.SetActive(ativo);
        return objeto;
    }

    // The level select, with a sprite for each star count and sound icon; level images start blank.
    protected static LvManager Niveis()
    {
        LvManager niveis = Novo<LvManager>();
        foreach (string campo in new[] { "lv1Img", "lv2Img", "lv3Img", "lv4Img", "lv5Img", "Star1", "Star2", "Star3", "Som", "SomMuted", "Default" })
        {
            Image imagem = Novo<Image>();
            imagem.sprite = campo.StartsWith("lv") ? null : new Sprite { name = campo };
            Host.Set(niveis, campo, imagem);
        }
        return niveis;
    }

    // The sprites of the five level images.
    protected static string[] Estrelas(LvManager niveis)
    {
        return new[] { niveis.lv1Img, niveis.lv2Img, niveis.lv3Img, niveis.lv4Img, niveis.lv5Img }.Select(i => i.sprite?.name).ToArray();
    }

    // The cube of a Soma level, as the player drives it.
    protected static movimentoCubo Cubo()
    {
        movimentoCubo cubo = Novo<movimentoCubo>("Player");
        cubo.player = cubo.gameObject.AddComponent<Rigidbody>();
        cubo.gameObject.AddComponent<BoxCollider>();
        foreach (string campo in new[] { "nPergunta", "pergunta", "nCertas", "RespCertas" })
        {
            Host.Set(cubo, campo, Novo<TextMeshProUGUI>());
        }
        cubo.panel = Objeto();
        cubo.som = Som();
        return cubo;
    }

    protected static GameObject Som()
    {
        return Novo<AudioSource>().gameObject;
    }

    protected static GameObject Zona(string tag)
    {
        return Novo<BoxCollider>(tag).gameObject;
    }

    protected static void Tecla(KeyCode tecla)
    {
        Host.keys.Add(tecla);
        Host.Frame();
        Host.keys.Remove(tecla);
        Host.Frame();
    }

    protected static string Registo(Action acao)
    {
        TextWriter antes = Console.Out;
        StringWriter registo = new StringWriter();
        Console.SetOut(registo);
        try
        {
            acao();
        }
        finally
        {
            Console.SetOut(antes);
        }
        return registo.ToString();
    }
}
