/*
 * Drives the account scripts by setting their fields and calling their button methods, then checks
 * them against the game server started with Servidor.Iniciar. Requests and their frames run inside
 * each using block, because Dispose closes the server.
 */
using Pap;
using TMPro;
using Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 4: register, log in, the profile panel and the leaderboard, against the game-server stand-in.
public class ContasTestes : Cena
{
    /// <summary>
    /// Gives an account script the shared form. ErrorPanel starts inactive, so a test can see it
    /// turned on.
    /// </summary>
    static T Formulario<T>(T script) where T : MonoBehaviour
    {
        foreach (string campo in new[] { "nameField", "passField" })
        {
            Host.Set(script, campo, Novo<TMP_InputField>());
        }
        Host.Set(script, "registButton", Novo<Button>());
        Host.Set(script, "errorMsg", Novo<TextMeshProUGUI>());
        Host.Set(script, "ErrorPanel", Objeto());
        return script;
    }

    [Fact]
    public void RegistarAceitaSoNomesEPassesDe6a12EMostraONomeTomado()
    {
        using (Servidor.Iniciar())
        {
            // The names sit around the accepted range. "maria" has 5 letters and "mariaclarinha"
            // has 13, and both leave the button off. "mariana" has 7 and turns it on.
            Registar registar = Formulario(Novo<Registar>());
            registar.nameField.text = "maria";
            registar.passField.text = "segredo1";
            registar.VerificarInput();
            Assert.False(registar.registButton.interactable);
            registar.nameField.text = "mariaclarinha";
            registar.VerificarInput();
            Assert.False(registar.registButton.interactable);
            registar.nameField.text = "mariana";
            registar.VerificarInput();
            Assert.True(registar.registButton.interactable);

            // A frame runs before each check, so the reply is expected to be handled during
            // Host.Frame and not inside ChamarRegisto.
            registar.ChamarRegisto();
            Host.Frame();
            Assert.Equal("Menu", carregada);

            // The repeated name makes the server answer code 3, which the test expects shown after
            // "Erro #".
            Registar outro = Formulario(Novo<Registar>());
            outro.nameField.text = "mariana";
            outro.passField.text = "outra123";
            outro.ChamarRegisto();
            Host.Frame();
            Assert.True(outro.ErrorPanel.activeSelf);
            Assert.StartsWith("Erro #3\t", outro.errorMsg.text);
        }
    }

    [Fact]
    public void LoginEncheODbManagerOuMostraOErro()
    {
        // No server runs yet, so the WWW stub leaves its text empty, and the test expects the
        // database message. The 6-letter "errada" still turns the button on.
        Login login = Formulario(Novo<Login>());
        login.nameField.text = "mariana";
        login.passField.text = "errada";
        login.VerificarInput();
        Assert.True(login.registButton.interactable);
        login.ChamarLogin();
        Host.Frame();
        Assert.True(login.ErrorPanel.activeSelf);
        Assert.Equal("Erro não conseguimos aceder á base de dados", login.errorMsg.text);

        using (Servidor.Iniciar())
        {
            // Being the first player registered, mariana gets id Count + 1 = 1. The correct login
            // then answers "0\t1\t1\t0" (level 1, id 1, xp 0), which the tuple below checks
            // against DbManager.
            Pedir("registro.php", "nome", "mariana", "pass", "segredo1");
            login.ChamarLogin();
            Host.Frame();
            Assert.StartsWith("Erro #6\t", login.errorMsg.text);
            Assert.False(DbManager.LoggedIn);

            login.passField.text = "segredo1";
            login.ChamarLogin();
            Host.Frame();
            Assert.True(DbManager.LoggedIn);
            Assert.Equal(("mariana", 1, 1, 0), (DbManager.username, DbManager.nivel, DbManager.id, DbManager.xp));
            Assert.Equal("Menu", carregada);
        }
    }

    [Fact]
    public void Menu2MostraOPerfilDoJogadorETrocaOsPaineis()
    {
        Menu2 menu = Novo<Menu2>();
        foreach (string campo in new[] { "perfil", "login", "regito", "R", "L" })
        {
            Host.Set(menu, campo, Objeto());
        }
        menu.nivel = Novo<TextMeshProUGUI>();
        menu.nome = Novo<TextMeshProUGUI>();
        menu.id = Novo<TextMeshProUGUI>();
        menu.Profile();
        Assert.True(menu.R.activeSelf && menu.L.activeSelf && !menu.perfil.activeSelf);
        menu.RClick();
        Assert.False(menu.R.activeSelf || menu.L.activeSelf);
        Assert.True(menu.regito.activeSelf && !menu.login.activeSelf);
        menu.LClick();
        Assert.True(menu.login.activeSelf && !menu.regito.activeSelf);

        using (Servidor.Iniciar())
        {
            // "primeiro" is registered first so that mariana gets id 2, matching DbManager.id. The
            // frame runs before the using block ends so the profile request still reaches the
            // server.
            Pedir("registro.php", "nome", "primeiro", "pass", "segredo1");
            Pedir("registro.php", "nome", "mariana", "pass", "segredo1");
            Pedir("subirnivel.php", "nome", "mariana", "nivel", "3");
            DbManager.username = "mariana";
            DbManager.id = 2;
            Host.Frame();
        }
        Assert.Equal("Nível: 3", menu.nivel.text);
        Assert.Equal("mariana", menu.nome.text);
        Assert.Equal("Id de jogador: 2", menu.id.text);
        menu.Profile();
        menu.Profile();
        Assert.True(menu.perfil.activeSelf);
        menu.Profile();
        Assert.False(menu.perfil.activeSelf);

        menu.Logout();
        Assert.False(DbManager.LoggedIn);
        Assert.Equal("Menu", carregada);
    }

    [Fact]
    public void TesteSelectMostraOsSeteDeNivelMaisAltoEEscondeNoToqueSeguinte()
    {
        TesteSelect teste = Novo<TesteSelect>();
        for (int i = 1; i <= 7; i++)
        {
            Host.Set(teste, "nome" + i, Novo<TextMeshProUGUI>());
            Host.Set(teste, "nivel" + i, Novo<TextMeshProUGUI>());
        }
        teste.LeaderBoard = Objeto();
        using (Servidor.Iniciar())
        {
            // Player i gets level i % 4 + 1, which is 2, 3, 4, 1, 2, 3, 4, 1 for i = 1 to 8. At i
            // = 7 only six players exist, so nivel.php answers code 7. The test expects that code
            // logged and the board left hidden.
            for (int i = 1; i <= 8; i++)
            {
                if (i == 7)
                {
                    teste.ChamarTeste();
                    Assert.Contains("Error #7\t", Registo(() => Host.Frame()));
                    Assert.False(teste.LeaderBoard.activeSelf);
                    teste.ChamarTeste();
                }
                Pedir("registro.php", "nome", "jogador" + i, "pass", "segredo1");
                Pedir("subirnivel.php", "nome", "jogador" + i, "nivel", (i % 4 + 1).ToString());
            }
            // The server sorts by level and keeps seven. OrderByDescending is stable, so ties keep
            // sign-up order: jogador3 and jogador7 at 4, jogador2 and jogador6 at 3, jogador1 and
            // jogador5 at 2, and jogador4 at 1. jogador8 is left out.
            teste.ChamarTeste();
            Host.Frame();
        }
        Assert.True(teste.LeaderBoard.activeSelf);
        Assert.Equal(("jogador3", "4"), (teste.nome1.text, teste.nivel1.text));
        Assert.Equal(("jogador7", "4"), (teste.nome2.text, teste.nivel2.text));
        Assert.Equal(("jogador2", "3"), (teste.nome3.text, teste.nivel3.text));
        Assert.Equal(("jogador5", "2"), (teste.nome6.text, teste.nivel6.text));
        Assert.Equal(("jogador4", "1"), (teste.nome7.text, teste.nivel7.text));
        teste.ChamarTeste();
        Assert.False(teste.LeaderBoard.activeSelf);
    }
}
