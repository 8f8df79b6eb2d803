/*
 * Runs the driving, runner, ball and prototype scripts frame by frame. Each test builds objects
 * with the Cena helpers and feeds input through Host.keys and Host.axes. It fires trigger contacts
 * with Host.Trigger, where false marks leaving, and sends mouse messages with Host.Send. It then
 * checks positions, velocities, texts and which objects were destroyed. Only the FinalPares login
 * test talks to the game server.
 */
using System.Linq;
using TMPro;
using Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 11, 14 to 18 and 21 to 24: driving, the runner, the ball board and the prototypes.
public class JogoTestes : Cena
{
    [Fact]
    public void MovimentoCuboAvancaTravaViraEPontuaAsZonas()
    {
        SceneManager.LoadScene("Soma1");
        movimentoCubo cubo = Cubo();
        // After five idle frames the forward speed is sampled, and one more frame must raise it.
        Host.Frame(5);
        float velocidade = cubo.player.velocity.z;
        Host.Frame();
        Assert.True(cubo.player.velocity.z > velocidade && cubo.transform.position.z > 0);
        // Each key is held alone. S stops the forward speed, A gives velocity (−1, 1) in x and z,
        // and RightArrow gives (1, 1).
        Host.keys.Add(KeyCode.S);
        Host.Frame();
        Assert.Equal(0, cubo.player.velocity.z);
        Host.keys.Clear();
        Host.keys.Add(KeyCode.A);
        Host.Frame();
        Assert.Equal((-1f, 1f), (cubo.player.velocity.x, cubo.player.velocity.z));
        Host.keys.Clear();
        Host.keys.Add(KeyCode.RightArrow);
        Host.Frame();
        Assert.Equal((1f, 1f), (cubo.player.velocity.x, cubo.player.velocity.z));

        // Zone P1 opens question 1 and leaving it hides the panel. Errado plays the cube's sound,
        // and two Certo zones count 2 of 13.
        GameObject zona = Zona("P1");
        Host.Trigger(cubo.gameObject, zona);
        Assert.True(cubo.panel.activeSelf);
        Assert.Equal(("Pergunta nº 1", "Quanto é 1+1"), (cubo.nPergunta.text, cubo.pergunta.text));
        Host.Trigger(cubo.gameObject, zona, false);
        Assert.False(cubo.panel.activeSelf);
        Host.Trigger(cubo.gameObject, Zona("Errado"));
        Assert.True(cubo.som.GetComponent<AudioSource>().isPlaying);
        Host.Trigger(cubo.gameObject, Zona("Certo"));
        Host.Trigger(cubo.gameObject, Zona("Certo"));
        Assert.Equal(("Certas: 2/13", "Respostas certas: 2"), (cubo.nCertas.text, cubo.RespCertas.text));

        // Keys are cleared so that RightArrow does not carry into the next cube.
        Host.keys.Clear();
        SceneManager.LoadScene("Soma3");
        cubo = Cubo();
        Host.Trigger(cubo.gameObject, Zona("P13"));
        Assert.Equal("Quanto é 25+25", cubo.pergunta.text);
        Host.keys.Add(KeyCode.DownArrow);
        Host.Frame(3);
        Assert.Equal(0, cubo.player.velocity.z);

        SceneManager.LoadScene("Soma5");
        cubo = Cubo();
        Host.Frame(3);
        Assert.True(cubo.player.velocity.z > 0);
    }

    [Fact]
    public void GeneraEspalhaNumerosComOMaterialEATagDaParidade()
    {
        // The prefabs have no collider, so their clones stay out of both collider counts.
        genera gerador = Novo<genera>();
        gerador.monstro = new GameObject("monstro");
        gerador.mumia = new GameObject("mumia");
        Host.Frame();
        // One frame must give 24 spheres numbered 1–9 and 16 boxes numbered 11–19, each number
        // being the material name, plus ten clones of each prefab.
        GameObject[] esferas = Host.objects.Where(o => o.GetComponent<SphereCollider>() != null).ToArray();
        GameObject[] cubos = Host.objects.Where(o => o.GetComponent<BoxCollider>() != null).ToArray();
        Assert.Equal((24, 16), (esferas.Length, cubos.Length));
        Assert.Equal(10, Host.objects.Count(o => o.name == "monstro(Clone)"));
        Assert.Equal(10, Host.objects.Count(o => o.name == "mumia(Clone)"));
        foreach (GameObject bola in esferas.Concat(cubos))
        {
            int numero = int.Parse(bola.GetComponent<Renderer>().material.name);
            Assert.InRange(numero, bola.GetComponent<SphereCollider>() != null ? 1 : 11, bola.GetComponent<SphereCollider>() != null ? 9 : 19);
            Assert.Equal(numero % 2 == 0 ? "par" : "impar", bola.tag);
            Assert.True(bola.GetComponent<Collider>().isTrigger);
        }
    }

    static MovementInput Corredor()
    {
        MovementInput jogador = Novo<MovementInput>("Player");
        jogador.gameObject.AddComponent<Animator>();
        jogador.hoverSound = Som();
        jogador.scoretext = Novo<Text>();
        jogador.pontos = Novo<TextMeshProUGUI>();
        jogador.perdeu = Objeto();
        jogador.GetComponent<CharacterController>().isGrounded = true;
        return jogador;
    }

    [Fact]
    public void MovementInputAndaPelaCamaraPontuaECaiParaForaDaPista()
    {
        MovementInput jogador = Corredor();
        jogador.Velocity = 5;
        seguirJogador camara = Novo<seguirJogador>("MainCamera");
        camara.gameObject.AddComponent<Camera>();
        // With the camera yawed 90°, Vertical must move the runner along +x. Ten frames at
        // Velocity 5 put it at x 1, which is 0.1 per frame. The camera then sits at (1, 0, 0) +
        // (0, 2, −5) = (1, 2, −5).
        camara.transform.rotation = Quaternion.Euler(0, 90, 0);
        camara.avancar = jogador.transform;
        camara.distancia = new Vector3(0, 2, -5);
        Host.axes["Vertical"] = 1;
        Host.Frame(10);
        Assert.Equal(1f, jogador.transform.position.x, 3);
        Assert.Equal(0f, jogador.transform.position.z, 3);
        Assert.True(jogador.transform.forward.x > 0.5f);
        Assert.Equal((1f, 2f, -5f), (camara.transform.position.x, camara.transform.position.y, camara.transform.position.z));

        // The XOR checks that the number zones are destroyed and Velo is kept. Together they give
        // score 2, and Velo raises Velocity from 5 to 6.5.
        foreach (string tag in new[] { "impar", "par", "impar", "Velo" })
        {
            GameObject zona = Zona(tag);
            Host.Trigger(jogador.gameObject, zona);
            Assert.True(zona == null ^ tag == "Velo");
        }
        Assert.Equal(2, jogador.score);
        Assert.Equal(6.5f, jogador.Velocity);
        Assert.Equal(("Pontos: 2", "Pontos: 2"), (jogador.scoretext.text, jogador.pontos.text));

        // Off the ground with no input, the runner must still be running after 31 frames and stop
        // time on the 32nd.
        Host.axes.Clear();
        jogador.GetComponent<CharacterController>().isGrounded = false;
        Host.Frame(31);
        Assert.True(Time.timeScale == 1 && !jogador.perdeu.activeSelf);
        Host.Frame();
        Assert.True(Time.timeScale == 0 && jogador.perdeu.activeSelf);
    }

    /// <summary>
    /// gamar is the runner's own score text. MusicaParar is started so that the test can see it
    /// stopped.
    /// </summary>
    static FinalPares FimDaCorrida(int pares)
    {
        MovementInput jogador = Corredor();
        FinalPares final = jogador.gameObject.AddComponent<FinalPares>();
        final.panel = Objeto();
        final.painelUP = Objeto();
        final.gamar = jogador.scoretext;
        final.pontos = Novo<TextMeshProUGUI>();
        final.numero1 = Novo<TextMeshProUGUI>();
        final.numero2 = Novo<TextMeshProUGUI>();
        final.MusicaParar = Som();
        final.MusicaParar.GetComponent<AudioSource>().Play();
        final.MusicaTocar = Som();
        Host.Frame();
        for (int i = 0; i < pares; i++)
        {
            Host.Trigger(jogador.gameObject, Zona("par"));
        }
        Host.Frame();
        Host.Trigger(jogador.gameObject, Zona("Final"));
        return final;
    }

    [Fact]
    public void FinalParesParaOJogoMostraOsPontosETrocaAMusica()
    {
        // Nobody is logged in after the Cena constructor, so the level-up panel stays hidden.
        FinalPares final = FimDaCorrida(3);
        Assert.Equal(0, Time.timeScale);
        Assert.True(final.panel.activeSelf && !final.painelUP.activeSelf);
        Assert.Equal("Pontos: 12", final.pontos.text);
        Assert.False(final.MusicaParar.GetComponent<AudioSource>().isPlaying);
        Assert.True(final.MusicaTocar.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(240, final.xpganha);
    }

    [Fact]
    public void FinalParesComLoginDaXPESobeDeNivelNoServidor()
    {
        using (Pap.Servidor.Iniciar())
        {
            // The xp starts at 990 and one par zone must earn 1070 − 990 = 80. The test expects
            // level 1 to become 2, and VerNivelXP.php answers "0", the level and the xp.
            Pedir("registro.php", "nome", "mariana", "pass", "segredo1");
            Pedir("atualizarxp.php", "nome", "mariana", "xp", "990");
            DbManager.username = "mariana";
            FinalPares final = FimDaCorrida(1);
            Assert.True(final.painelUP.activeSelf);
            Assert.Equal(("1", "2"), (final.numero1.text, final.numero2.text));
            Assert.Equal("0\t2\t1070", Pedir("VerNivelXP.php", "nome", "mariana"));
        }
    }

    [Fact]
    public void ParesNumeraAsQuatroFilasDeBolas()
    {
        // After one frame each row's material names must fall in 1–19, 21–49, 51–74 or 76–99, so
        // 20, 50 and 75 never appear, and each tag follows parity.
        Pares quadro = Novo<Pares>();
        GameObject[][] filas = new GameObject[4][];
        for (int f = 0; f < 4; f++)
        {
            filas[f] = Enumerable.Range(0, 14).Select(i => GameObject.CreatePrimitive(PrimitiveType.Sphere)).ToArray();
            Host.Set(quadro, new[] { "bolas", "bolas2", "bolas3", "bolas4" }[f], filas[f]);
        }
        Host.Frame();
        int[][] limites = { new[] { 1, 19 }, new[] { 21, 49 }, new[] { 51, 74 }, new[] { 76, 99 } };
        for (int f = 0; f < 4; f++)
        {
            foreach (GameObject bola in filas[f])
            {
                int numero = int.Parse(bola.GetComponent<Renderer>().material.name);
                Assert.InRange(numero, limites[f][0], limites[f][1]);
                Assert.Equal(numero % 2 == 0 ? "par" : "impar", bola.tag);
            }
        }
    }

    [Fact]
    public void BolasRebentamAoPassarOuClicarEAColisaoRemoveOQueEntra()
    {
        // passou is left again before any frame runs, so it must survive while the other two are
        // destroyed. Only the par ball counts toward "Pares:1".
        Text texto = Novo<Text>();
        clickbolas par = Novo<clickbolas>("par");
        clickbolas impar = Novo<clickbolas>("impar");
        clickbolas passou = Novo<clickbolas>("par");
        par.txt = impar.txt = passou.txt = texto;
        Host.Frame();
        Host.Send(par.gameObject, "OnMouseEnter");
        Host.Send(impar.gameObject, "OnMouseEnter");
        Host.Send(passou.gameObject, "OnMouseEnter");
        Host.Send(passou.gameObject, "OnMouseExit");
        Host.Frame(2);
        Assert.True(par == null && impar == null && passou != null);
        Assert.Equal("Pares:1", texto.text);
        Host.Send(passou.gameObject, "OnMouseEnter");
        Host.Frame();
        Assert.Equal("Pares:2", texto.text);

        // A click destroys a copia ball at once, with no frame, and sets the text by its tag.
        copia clicada = Novo<copia>("impar");
        clicada.txt = texto;
        Host.Send(clicada.gameObject, "OnMouseDown");
        Assert.True(clicada == null);
        Assert.Equal("Impar:", texto.text);
        clicada = Novo<copia>("par");
        clicada.txt = texto;
        Host.Send(clicada.gameObject, "OnMouseDown");
        Assert.Equal("Par:", texto.text);

        GameObject entra = Zona("par");
        Host.Trigger(Novo<colisao>().gameObject, entra);
        Assert.True(entra == null);
    }

    [Fact]
    public void CharacterAndaNaSuaDirecaoComGravidadeEVira()
    {
        // At a 30° yaw the forward vector is (0.5, 0, 0.866). One frame moves 0.12 along it, to x
        // 0.06 and z 0.1039, while y drops 0.008.
        character boneco = Novo<character>();
        boneco.control = boneco.gameObject.AddComponent<CharacterController>();
        boneco.control.isGrounded = true;
        boneco.anim = boneco.gameObject.AddComponent<Animator>();
        boneco.transform.rotation = Quaternion.Euler(0, 30, 0);
        Host.axes["Vertical"] = 1;
        Host.Frame();
        Assert.Equal(0.06f, boneco.transform.position.x, 4);
        Assert.Equal(0.1039f, boneco.transform.position.z, 4);
        Assert.Equal(-0.008f, boneco.transform.position.y, 4);
        Assert.Equal((true, false), (boneco.anim.values["a"], boneco.anim.values["parado"]));
        // Horizontal 1 off the ground for 60 frames must turn it toward +x and drop it below −1.
        Host.axes["Vertical"] = 0;
        Host.axes["Horizontal"] = 1;
        boneco.control.isGrounded = false;
        Host.Frame(60);
        Assert.Equal(1f, boneco.transform.forward.x, 2);
        Assert.True(boneco.transform.position.y < -1);
        boneco.control.isGrounded = true;
        boneco.transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.axes["Vertical"] = 1;
        Host.Frame();
        Assert.Equal((true, false), (boneco.anim.values["a"], boneco.anim.values["parado"]));
        Host.axes["Vertical"] = 0;
        Host.Frame();
        Assert.Equal((false, true), (boneco.anim.values["a"], boneco.anim.values["parado"]));

        // Held for 45 frames, W with LeftShift sets a and correr and turns it toward +x. Space
        // alone sets only saltar, and releasing every key sets parado.
        movimento andar = Novo<movimento>();
        Animator animador = andar.gameObject.AddComponent<Animator>();
        Host.keys.Add(KeyCode.W);
        Host.keys.Add(KeyCode.LeftShift);
        Host.Frame(45);
        Assert.Equal((true, true, false, false), (animador.values["a"], animador.values["correr"], animador.values["saltar"], animador.values["parado"]));
        Assert.Equal(1f, andar.transform.forward.x, 2);
        Host.keys.Clear();
        Host.keys.Add(KeyCode.Space);
        Host.Frame();
        Assert.Equal((false, false, true, false), (animador.values["a"], animador.values["correr"], animador.values["saltar"], animador.values["parado"]));
        Host.keys.Clear();
        Host.Frame();
        Assert.Equal((false, true), (animador.values["saltar"], animador.values["parado"]));
    }

    [Fact]
    public void ColetaContaSoOsItens()
    {
        // Only the item zone is destroyed and counted, giving "1".
        coleta saco = Novo<coleta>();
        Text texto = Novo<Text>();
        Host.Set(saco, "txt", texto);
        GameObject item = Zona("item");
        GameObject pedra = Zona("pedra");
        Host.Trigger(saco.gameObject, item);
        Host.Trigger(saco.gameObject, pedra);
        Assert.True(item == null && pedra != null);
        Assert.Equal("1", texto.text);
    }

    [Fact]
    public void ClickPoeUmaCadeiraNoAlvo()
    {
        click botao = Novo<click>();
        GameObject alvo = new GameObject();
        alvo.transform.position = new Vector3(1, 0, 2);
        Host.Set(botao, "cadeira", new GameObject("cadeira"));
        Host.Set(botao, "alvo", alvo.transform);
        botao.Btnc();
        Assert.Equal(new Vector3(1, 0, 2), Host.objects.Single(o => o.name == "cadeira(Clone)").transform.position);
    }

    [Fact]
    public void PortasEGatilhosRespondemAoJogador()
    {
        // door gets no reference to the Animation; only the SF_Door tag links them.
        Animation porta = Novo<Animation>("SF_Door");
        GameObject jogador = Zona("Player");
        GameObject outro = Zona("Untagged");
        GameObject entrada = Novo<door>().gameObject;
        Host.Trigger(entrada, jogador);
        Assert.Equal("open", porta.played);
        Host.Trigger(entrada, jogador, false);
        Assert.Equal("close", porta.played);

        // Only a Player leaving closes the gate; an Untagged object leaving does not.
        NewBehaviourScript portao = Novo<NewBehaviourScript>();
        portao.animaPorta = portao.gameObject.AddComponent<Animator>();
        Host.Trigger(portao.gameObject, jogador);
        Assert.Equal("abre", portao.animaPorta.state);
        Host.Trigger(portao.gameObject, outro, false);
        Assert.Equal("abre", portao.animaPorta.state);
        Host.Trigger(portao.gameObject, jogador, false);
        Assert.Equal("fecha", portao.animaPorta.state);

        GameObject gatilho = Novo<gatilho1>().gameObject;
        Assert.Empty(Registo(() => Host.Trigger(gatilho, outro)));
        Assert.Contains("Oi player", Registo(() => Host.Trigger(gatilho, jogador)));

        // Holding W for two frames prints nothing, and the frame after it is released prints
        // "chupamos".
        Novo<movixavi>();
        Host.keys.Add(KeyCode.W);
        Assert.Empty(Registo(() => Host.Frame(2)));
        Host.keys.Clear();
        Assert.Contains("chupamos", Registo(() => Host.Frame()));
    }
}
