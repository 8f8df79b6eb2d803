/*
 * Plays a Soma level by firing trigger zones on a cube, then checks what the Final component shows
 * and where it stores the correct answers. A guest's answers go to local keys, and once a username
 * is set they go to the test server through its PHP endpoints. The level select then reads them
 * back from either store, and its stars are compared.
 */
using Pap;
using TMPro;
using Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 10 and 12: a Soma level's results, kept by a guest or by the server, and read back by the level select.
public class NiveisTestes : Cena
{
    /// <summary>
    /// Sets every field Final needs. Only gamanso starts active and the stop music is already
    /// playing, so the end of a level can be seen to hide the one and stop the other. gamar is
    /// given the cube's RespCertas.
    /// </summary>
    static Final Final(movimentoCubo cubo)
    {
        Final final = cubo.gameObject.AddComponent<Final>();
        foreach (string campo in new[] { "panel", "gamanso", "musica1", "musica2", "painelUP" })
        {
            Host.Set(final, campo, Objeto(campo == "gamanso"));
        }
        foreach (string campo in new[] { "certas", "numero1", "numero2" })
        {
            Host.Set(final, campo, Novo<TextMeshProUGUI>());
        }
        foreach (string campo in new[] { "img1", "img2", "img3", "est1" })
        {
            Host.Set(final, campo, Novo<Image>());
        }
        final.est1.sprite = new Sprite();
        final.gamar = cubo.RespCertas;
        final.musicaParar = Som();
        final.musicaParar.GetComponent<AudioSource>().Play();
        return final;
    }

    /// <summary>
    /// Fires the correct-answer zone the given number of times, lets one frame pass, then enters
    /// the finish zone that ends the level.
    /// </summary>
    static void Acertar(movimentoCubo cubo, int certas)
    {
        for (int i = 0; i < certas; i++)
        {
            Host.Trigger(cubo.gameObject, Zona("Certo"));
        }
        Host.Frame();
        Host.Trigger(cubo.gameObject, Zona("Final"));
    }

    [Fact]
    public void FinalDeConvidadoGuardaAsCertasNaChaveDoNivelQueOLvManagerLe()
    {
        SceneManager.LoadScene("Soma2");
        movimentoCubo cubo = Cubo();
        Final final = Final(cubo);
        Host.Frame();
        // Seven correct answers give two of the three star images and 140 experience.
        Acertar(cubo, 7);
        Assert.Equal(0, Time.timeScale);
        Assert.True(final.panel.activeSelf && final.musica1.activeSelf && final.musica2.activeSelf && !final.gamanso.activeSelf);
        Assert.False(final.musicaParar.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Respostas certas: 7", final.certas.text);
        Assert.Equal(new[] { final.est1.sprite, final.est1.sprite, null }, new[] { final.img1.sprite, final.img2.sprite, final.img3.sprite });
        Assert.Equal(140, final.xpganha);

        SceneManager.LoadScene("Soma5");
        cubo = Cubo();
        Final(cubo);
        Host.Frame();
        Acertar(cubo, 12);
        // Soma2's 7 and Soma5's 12 show up as two and three stars for levels 2 and 5 only.
        SceneManager.LoadScene("Niveis");
        LvManager niveis = Niveis();
        Host.Frame();
        Assert.Equal(new[] { null, "Star2", null, null, "Star3" }, Estrelas(niveis));
    }

    [Fact]
    public void FinalComLoginCompletaONivelDaXPESobeDeNivelNoServidor()
    {
        using (Servidor.Iniciar())
        {
            Pedir("registro.php", "nome", "mariana", "pass", "segredo1");
            // Starting from 900 experience, twelve correct answers in Soma1 bring it to 1020 and
            // raise the level from 1 to 2, which the level-up panel shows.
            Pedir("atualizarxp.php", "nome", "mariana", "xp", "900");
            DbManager.username = "mariana";
            SceneManager.LoadScene("Soma1");
            Final final = Final(Cubo());
            Host.Frame();
            Acertar(final.GetComponent<movimentoCubo>(), 12);
            Assert.True(final.painelUP.activeSelf);
            Assert.Equal(("1", "2"), (final.numero1.text, final.numero2.text));
            Assert.Equal("0\t2\t1020", Pedir("VerNivelXP.php", "nome", "mariana"));
            Assert.Equal("0\t12\t0\t0\t0\t0", Pedir("somarniveis.php", "nome", "mariana"));
            // With a username set, the result goes to the server, so no local key is written.
            Assert.False(PlayerPrefs.HasKey("Lv1"));

            SceneManager.LoadScene("Soma3");
            final = Final(Cubo());
            Host.Frame();
            // Two correct answers in Soma3 add 80 more experience without another level up.
            Acertar(final.GetComponent<movimentoCubo>(), 2);
            Assert.False(final.painelUP.activeSelf);
            Assert.Equal("0\t2\t1100", Pedir("VerNivelXP.php", "nome", "mariana"));
        }
    }

    [Fact]
    public void LvManagerComLoginDaEstrelasPelasCertasDoServidor()
    {
        using (Servidor.Iniciar())
        {
            Pedir("registro.php", "nome", "mariana", "pass", "segredo1");
            Pedir("completarnivel.php", "nome", "mariana", "lv", "Nivel1", "certas", "11");
            Pedir("completarnivel.php", "nome", "mariana", "lv", "Nivel2", "certas", "6");
            Pedir("completarnivel.php", "nome", "mariana", "lv", "Nivel4", "certas", "1");
            // A local Lv3 key is set to show that, with a username, the level select ignores it
            // and Nivel3 gets no stars. Nivel4's single correct answer still earns one star.
            PlayerPrefs.SetInt("Lv3", 12);
            DbManager.username = "mariana";
            LvManager niveis = Niveis();
            Host.Frame();
            Assert.Equal(new[] { "Star3", "Star2", null, "Star1", null }, Estrelas(niveis));
        }
    }
}
