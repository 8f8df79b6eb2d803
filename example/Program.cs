// The start: does the engine's part, and no more. It sets the build list, builds each scene it reaches with
// the game's own scripts on objects wired as the scene wires them, and plays the main path as a player would,
// printing what the player sees. The engine is the stand-in in stubs/UnityEngine; the game server, the
// stand-in in stubs/pap, started here beside it.
using System;
using System.Collections.Generic;
using System.Linq;
using Pap;
using TMPro;
using Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Each field is set by the scene builder that makes that script and read by Main after the
    /// load; loading another scene marks the old objects destroyed, but the field keeps pointing at
    /// them until its builder runs again.
    /// </summary>
    static MainMenu menu;
    static Registar registar;
    static Login login;
    static Menu2 perfil;
    static LvManager niveis;
    static movimentoCubo cubo;
    static Final final;
    static Manager pausa;
    // The Soma1 track: each zone, how far along it lies, and its lane (-1 left, 1 right, 0 the whole road).
    static readonly List<(GameObject zona, float z, int lado)> pista = new List<(GameObject, float, int)>();

    static void Main()
    {
        using (Servidor.Iniciar())
        {
            // Index 0 is "Menu", which LoadScene(0) opens below; Pares and Soma2 to Soma5 have no
            // builder, so loading one of them gives an empty scene.
            Host.scenes = new[] { "Menu", "Pares", "Niveis", "Soma1", "Soma2", "Soma3", "Soma4", "Soma5" };
            Host.builders["Menu"] = Menu;
            Host.builders["Niveis"] = Niveis;
            Host.builders["Soma1"] = Soma1;
            SceneManager.LoadScene(0);
            // Host.Frame sends Start to the new scripts, so each has started before Main reads it.
            Host.Frame();
            Mostrar("Menu principal");

            perfil.Profile();
            perfil.RClick();
            Mostrar("Registo aberto: " + perfil.regito.activeSelf);
            registar.nameField.text = "jogador";
            registar.passField.text = "123";
            registar.VerificarInput();
            Mostrar("nome 'jogador', pass '123': botão Registar ativo = " + registar.registButton.interactable);
            registar.passField.text = "segredo1";
            registar.VerificarInput();
            Mostrar("pass 'segredo1': botão Registar ativo = " + registar.registButton.interactable);
            registar.ChamarRegisto();
            Host.Frame();

            perfil.LClick();
            Mostrar("Login aberto: " + perfil.login.activeSelf);
            login.nameField.text = "jogador";
            login.passField.text = "segredo1";
            login.VerificarInput();
            login.ChamarLogin();
            Host.Frame(2);
            perfil.Profile();
            Mostrar("Perfil: " + perfil.nivel.text + " | " + perfil.nome.text + " | " + perfil.id.text);

            menu.Jogar();
            menu.Soma();
            Host.Frame(2);
            Mostrar("Seleção de níveis: " + Estrelas());

            niveis.Nivel1();
            Host.Frame();
            Mostrar("Soma1: o cubo arranca");
            // The lane to steer to for each question, -1 left and 1 right; with Certo on the left
            // for odd questions and on the right for even ones, the answers land on Certo, Certo,
            // Errado, Certo, three right of four.
            int[] respostas = { -1, 1, 1, 1 };
            int pergunta = 0;
            while (!final.panel.activeSelf)
            {
                (GameObject zona, float z, int lado) proxima = pista[0];
                // Only a lane zone needs steering, and only while the cube's side, the sign of x,
                // differs from the answer; at x = 0 the sign is 0, so the cube steers then too.
                if (proxima.lado != 0 && Math.Sign(cubo.transform.position.x) != respostas[pergunta])
                {
                    Host.keys.Add(respostas[pergunta] < 0 ? KeyCode.A : KeyCode.D);
                }
                Host.Frame();
                // Clearing after the frame holds each press for one frame, so the next frame sees
                // the key released unless the loop adds it again.
                Host.keys.Clear();
                // A zone is reached once the cube's z passes its z; until then the loop only steps
                // frames.
                if (cubo.transform.position.z < proxima.z)
                {
                    continue;
                }
                // The zone leaves the track whether or not it fires, so pista[0] is always the
                // nearest zone not yet passed.
                pista.RemoveAt(0);
                // A lane zone fires only if the cube is on its side; Certo and Errado share a z on
                // opposite sides, so at most one of the pair fires.
                if (proxima.lado != 0 && proxima.lado != Math.Sign(cubo.transform.position.x))
                {
                    continue;
                }
                // Enter and exit are sent back to back with no frame between them, as if the cube
                // passed through within one step.
                Host.Trigger(cubo.gameObject, proxima.zona);
                if (proxima.zona.tag.StartsWith("P"))
                {
                    Mostrar(cubo.nPergunta.text + ": " + cubo.pergunta.text + " (vira para " + (respostas[pergunta] < 0 ? "a esquerda)" : "a direita)"));
                }
                else if (proxima.lado != 0)
                {
                    Mostrar("Resposta " + proxima.zona.tag + " | " + cubo.nCertas.text);
                    // Moves to the next answer after each lane zone fires, capped at index 3 so
                    // the array is never overrun.
                    pergunta = Math.Min(pergunta + 1, respostas.Length - 1);
                }
                Host.Trigger(cubo.gameObject, proxima.zona, false);
            }
            Host.Frame();
            Mostrar("Fim do nível: " + final.certas.text + ", estrelas " + new[] { final.img1, final.img2, final.img3 }.Count(i => i.sprite == final.est1.sprite) + ", XP ganha " + final.xpganha);

            pausa.MenuVoltar();
            Host.Frame(2);
            Mostrar("Seleção de níveis: " + Estrelas());
        }
    }

    static void Mostrar(string texto)
    {
        Console.WriteLine("» " + texto);
    }

    static string Estrelas()
    {
        Image[] imagens = { niveis.lv1Img, niveis.lv2Img, niveis.lv3Img, niveis.lv4Img, niveis.lv5Img };
        return string.Join(" | ", imagens.Select((imagem, i) => "Nível " + (i + 1) + ": " + (imagem.sprite == null ? "sem estrelas" : imagem.sprite.name)));
    }

    /// <summary>
    /// Each call makes its own GameObject named after the type, carrying the tag the track uses to
    /// mark its zones.
    /// </summary>
    static T Novo<T>(string tag = "Untagged") where T : Component
    {
        GameObject objeto = new GameObject(typeof(T).Name);
        objeto.tag = tag;
        return objeto.AddComponent<T>();
    }

    /// <summary>
    /// Panels start hidden, and a script placed on one, as Registar and Login are, gets no Start or
    /// Update until the game shows it.
    /// </summary>
    static GameObject Painel()
    {
        GameObject painel = new GameObject();
        painel.SetActive(false);
        return painel;
    }

    static GameObject Som()
    {
        return Novo<AudioSource>().gameObject;
    }

    /// <summary>
    /// criar runs once per field, so no two fields share an object; a field name the script lacks
    /// makes Host.Set throw.
    /// </summary>
    static void Ligar(object script, string[] campos, Func<object> criar)
    {
        foreach (string campo in campos)
        {
            Host.Set(script, campo, criar());
        }
    }

    /// <summary>
    /// Registar and Login sit on Menu2's register and login panels, so they run only while those
    /// panels are open; both are given the same fields.
    /// </summary>
    static void Menu()
    {
        menu = Novo<MainMenu>();
        Ligar(menu, new[] { "jogarPanel", "Option" }, Painel);
        menu.Xbutton = new GameObject();
        perfil = Novo<Menu2>();
        Ligar(perfil, new[] { "perfil", "login", "regito", "R", "L" }, Painel);
        Ligar(perfil, new[] { "nivel", "nome", "id" }, () => Novo<TextMeshProUGUI>());
        registar = perfil.regito.AddComponent<Registar>();
        login = perfil.login.AddComponent<Login>();
        foreach (MonoBehaviour formulario in new MonoBehaviour[] { registar, login })
        {
            Ligar(formulario, new[] { "nameField", "passField" }, () => Novo<TMP_InputField>());
            Ligar(formulario, new[] { "registButton" }, () => Novo<Button>());
            Ligar(formulario, new[] { "errorMsg" }, () => Novo<TextMeshProUGUI>());
            Ligar(formulario, new[] { "ErrorPanel" }, Painel);
        }
    }

    static void Niveis()
    {
        niveis = Novo<LvManager>();
        foreach (string campo in new[] { "lv1Img", "lv2Img", "lv3Img", "lv4Img", "lv5Img", "Star1", "Star2", "Star3", "Som", "SomMuted", "Default" })
        {
            Image imagem = Novo<Image>();
            // The level images start with no sprite; the others get a named one, as Star2 becomes
            // "estrelas: 2".
            imagem.sprite = campo.StartsWith("lv") ? null : new Sprite { name = campo.Replace("Star", "estrelas: ") };
            Host.Set(niveis, campo, imagem);
        }
        Ligar(niveis, new[] { "HoverSound", "Musica" }, Som);
        Ligar(niveis, new[] { "b1", "t1", "b2", "t2", "b3", "t3", "b4", "t4", "b5", "t6" }, Painel);
    }

    static void Soma1()
    {
        // Rigidbody, BoxCollider, movimentoCubo and Final share one object, so a Host.Trigger on
        // the cube reaches both scripts.
        cubo = Novo<movimentoCubo>("Player");
        cubo.player = cubo.gameObject.AddComponent<Rigidbody>();
        cubo.gameObject.AddComponent<BoxCollider>();
        Ligar(cubo, new[] { "nPergunta", "pergunta", "nCertas", "RespCertas" }, () => Novo<TextMeshProUGUI>());
        cubo.panel = Painel();
        cubo.som = Som();
        final = cubo.gameObject.AddComponent<Final>();
        Ligar(final, new[] { "panel", "musica1", "musica2", "painelUP" }, Painel);
        final.gamanso = new GameObject();
        Ligar(final, new[] { "certas", "numero1", "numero2" }, () => Novo<TextMeshProUGUI>());
        Ligar(final, new[] { "img1", "img2", "img3", "est1" }, () => Novo<Image>());
        final.est1.sprite = new Sprite { name = "estrela" };
        final.gamar = cubo.RespCertas;
        final.musicaParar = Som();
        pausa = Novo<Manager>();
        Ligar(pausa, new[] { "Menu", "OptionMenu", "txt" }, Painel);
        pausa.somdeclick = Som();
        pista.Clear();
        // Zones go in by rising z, which the play loop needs: question i sits at 10·i across the
        // road and its answer pair at 10·i + 6, so i = 2 gives P2 at 20, Certo at 26 on the right
        // and Errado at 26 on the left; Final closes the track at 50.
        for (int i = 1; i <= 4; i++)
        {
            pista.Add((Novo<BoxCollider>("P" + i).gameObject, 10 * i, 0));
            int certo = i % 2 == 1 ? -1 : 1;
            pista.Add((Novo<BoxCollider>("Certo").gameObject, 10 * i + 6, certo));
            pista.Add((Novo<BoxCollider>("Errado").gameObject, 10 * i + 6, -certo));
        }
        pista.Add((Novo<BoxCollider>("Final").gameObject, 50, 0));
    }
}
