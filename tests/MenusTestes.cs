/*
 * Exercises each menu script through its public handlers, simulated frames and key presses, then
 * checks panel visibility, scene loads, audio playback, quit requests and saved settings. Each
 * test builds its own objects from the shared scene base. Several checks depend on call order,
 * because many handlers toggle state and are asserted after every call.
 */
using TMPro;
using Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ValneTix.ModernMenu;
using Xunit;

// Jobs 5 to 10, 13, 19 and 20: the menus, options, level select, pause menus and transitions.
public class MenusTestes : Cena
{
    [Fact]
    public void MainMenuAlternaOsPaineisECarregaOsMinijogos()
    {
        MainMenu menu = Novo<MainMenu>();
        menu.jogarPanel = Objeto();
        menu.Option = Objeto();
        menu.Xbutton = Objeto(true);
        // Calling OptionMenu before Jogar opens the options panel first, so the following Jogar is
        // seen to swap it out instead of only showing the play panel.
        menu.OptionMenu();
        menu.Jogar();
        Assert.True(menu.jogarPanel.activeSelf && !menu.Option.activeSelf);
        menu.OptionMenu();
        Assert.True(!menu.jogarPanel.activeSelf && menu.Option.activeSelf);
        menu.Jogar();
        Assert.True(menu.jogarPanel.activeSelf && !menu.Option.activeSelf);
        // A second Jogar while the play panel is open closes it again, so Jogar toggles rather
        // than only opening.
        menu.Jogar();
        Assert.False(menu.jogarPanel.activeSelf);
        menu.ClickX();
        Assert.False(menu.Xbutton.activeSelf);
        // Pares loads the scene of the same name, while Soma goes to the level select instead of
        // straight into a level.
        menu.Pares();
        Assert.Equal("Pares", carregada);
        menu.Soma();
        Assert.Equal("Niveis", carregada);
        menu.Sair();
        Assert.True(Host.quit);

        // The quit flag is reset here so the Sair component below has to set it on its own.
        Host.quit = false;
        Sair sair = Novo<Sair>();
        sair.hoverSound = Som();
        sair.PlayHover();
        sair.SairJogo();
        Assert.True(Host.quit && sair.hoverSound.GetComponent<AudioSource>().isPlaying);
        Jogar jogar = Novo<Jogar>();
        jogar.hoverSound = Som();
        jogar.PlayHover();
        Assert.True(jogar.hoverSound.GetComponent<AudioSource>().isPlaying);
        jogar.MudarCena();
        // MudarCena is expected to move to build index 1.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void OptionListaAsResolucoesEGuardaOsVolumesQueOsCheckAplicam()
    {
        CheckMusicVolume musica = Novo<CheckMusicVolume>();
        musica.gameObject.AddComponent<AudioSource>().volume = 0.3f;
        CheckSFXVolume efeitos = Novo<CheckSFXVolume>();
        efeitos.gameObject.AddComponent<AudioSource>().volume = 0.3f;
        // Two entries share 1920x1080 at different refresh rates, so the dropdown should list only
        // two sizes, and the current 144 Hz mode maps to option 1.
        Screen.resolutions = new[]
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 144 }
        };
        Screen.currentResolution = Screen.resolutions[2];
        Option opcoes = Novo<Option>();
        opcoes.resol = Novo<TMP_Dropdown>();
        opcoes.musica = Som();
        opcoes.som = Som();
        // After one frame the Check components, which were preset to 0.3, read volume 1, so they
        // overwrite their own source from the stored setting.
        Host.Frame();
        Assert.Equal(new[] { "1280x720", "1920x1080" }, opcoes.resol.options);
        Assert.Equal(1, opcoes.resol.value);
        Assert.Equal(1, musica.GetComponent<AudioSource>().volume);
        Assert.Equal(1, efeitos.GetComponent<AudioSource>().volume);

        opcoes.SetResolucao(0);
        Assert.Equal((1280, 720), (Screen.currentResolution.width, Screen.currentResolution.height));
        opcoes.SetGraficos(2);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        opcoes.SetMusica(0.4f);
        opcoes.SetSons(0.6f);
        Assert.Equal(0.4f, opcoes.musica.GetComponent<AudioSource>().volume);
        Assert.Equal(0.6f, opcoes.som.GetComponent<AudioSource>().volume);
        // SetMusica and SetSons change only the option panel's sources right away; the Check
        // components pick up 0.4 and 0.6 only when UpdateVolume is called.
        musica.UpdateVolume();
        efeitos.UpdateVolume();
        Assert.Equal(0.4f, musica.GetComponent<AudioSource>().volume);
        Assert.Equal(0.6f, efeitos.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void CreditosAparecemEDesaparecemAlternadamente()
    {
        Créditos creditos = Novo<Créditos>();
        creditos.design = Objeto();
        // Each call flips the design panel, starting from hidden.
        creditos.MostrarCreditos();
        Assert.True(creditos.design.activeSelf);
        creditos.MostrarCreditos();
        Assert.False(creditos.design.activeSelf);
    }

    [Fact]
    public void BackgroundHelperDeslizaAImagemEVoltaAoInicioDepoisDe1()
    {
        BackgroundHelper fundo = Novo<BackgroundHelper>();
        fundo.gameObject.AddComponent<RawImage>();
        fundo.speed = 0.3f;
        // Each frame moves the image by speed. Three frames reach 0.9, and a fourth would reach
        // 1.2, which wraps back by one to 0.2.
        Host.Frame(3);
        Assert.Equal(0.9f, fundo.GetComponent<RawImage>().uvRect.x, 4);
        Host.Frame();
        Assert.Equal(0.2f, fundo.GetComponent<RawImage>().uvRect.x, 4);
    }

    [Fact]
    public void TabPassaOFocoAoCampoSeguinteESemEleOScriptSaiDeCena()
    {
        TabBetweenInputField nome = Novo<TabBetweenInputField>();
        TabBetweenInputField pass = Novo<TabBetweenInputField>();
        nome.nextField = pass.GetComponent<TMP_InputField>();
        pass.nextField = nome.GetComponent<TMP_InputField>();
        TabBetweenInputField sozinho = Novo<TabBetweenInputField>();
        // Focus starts on the name field, so the first Tab moves it to pass and the second Tab
        // moves it back to name.
        pass.nextField.ActivateInputField();
        Host.Frame();
        Tecla(KeyCode.Tab);
        Assert.True(nome.nextField.isFocused);
        Tecla(KeyCode.Tab);
        Assert.True(pass.nextField.isFocused);
        // The script with no next field counts as null after the frame, yet its game object keeps
        // the input field, so only the script leaves the scene.
        Assert.True(sozinho == null);
        Assert.NotNull(sozinho.gameObject.GetComponent<TMP_InputField>());
    }

    [Fact]
    public void LvManagerDeConvidadoDaEstrelasPelasCertasGuardadas()
    {
        LvManager niveis = Niveis();
        // These stored counts pin the star boundaries: 11 gives three stars, 10 and 6 give two, 5
        // gives one, and a level with no key shows none.
        PlayerPrefs.SetInt("Lv1", 11);
        PlayerPrefs.SetInt("Lv2", 10);
        PlayerPrefs.SetInt("Lv3", 6);
        PlayerPrefs.SetInt("Lv4", 5);
        Host.Frame();
        Assert.Equal(new[] { "Star3", "Star2", "Star2", "Star1", null }, Estrelas(niveis));

        foreach (string campo in new[] { "b1", "t1", "b2", "t2", "b3", "t3", "b4", "t4", "b5", "t6" })
        {
            Host.Set(niveis, campo, Objeto());
        }
        niveis.HoverSound = Som();
        niveis.Musica = Som();
        GameObject botao3 = Objeto();
        botao3.tag = "Bt3";
        GameObject botao5 = Objeto();
        botao5.tag = "Bt5";
        niveis.HoverS(botao3);
        niveis.HoverLeft(botao3);
        Assert.True(niveis.b3.activeSelf && niveis.t3.activeSelf && niveis.HoverSound.GetComponent<AudioSource>().isPlaying);
        // Button 5 pairs with t6, not t5, and hovering it hides the level 3 highlight; leaving it
        // then clears its own pair.
        niveis.HoverS(botao5);
        Assert.True(niveis.b5.activeSelf && niveis.t6.activeSelf);
        Assert.False(niveis.b3.activeSelf || niveis.t3.activeSelf);
        niveis.HoverLeft(botao5);
        Assert.False(niveis.b5.activeSelf || niveis.t6.activeSelf);

        // MusicManager toggles mute. The first call zeroes both sources and shows the muted
        // sprite, and the second restores 0.75 and the default sprite.
        niveis.MusicManager();
        Assert.Equal((0f, 0f), (niveis.Musica.GetComponent<AudioSource>().volume, niveis.HoverSound.GetComponent<AudioSource>().volume));
        Assert.Same(niveis.SomMuted.sprite, niveis.Som.sprite);
        niveis.MusicManager();
        Assert.Equal((0.75f, 0.75f), (niveis.Musica.GetComponent<AudioSource>().volume, niveis.HoverSound.GetComponent<AudioSource>().volume));
        Assert.Same(niveis.Default.sprite, niveis.Som.sprite);

        // Nivel5 is called before Nivel1 so that each load is observed on its own.
        niveis.Nivel5();
        Assert.Equal("Soma5", carregada);
        niveis.Nivel1();
        Assert.Equal("Soma1", carregada);
        niveis.MenuInicial();
        Assert.Equal("Menu", carregada);
    }

    [Fact]
    public void MenuManagerPausaERetomaComEscape()
    {
        MenuManager pausa = Novo<MenuManager>();
        pausa.Menu = Objeto();
        pausa.desativa = Objeto(true);
        pausa.somdeclick = Som();
        pausa.txtDesativar = Novo<Text>();
        pausa.txtDesativar.text = "Apanha os pares";
        pausa.txt = Novo<TextMeshProUGUI>();
        // Escape pauses the game: time stops, the menu replaces the desativa object, and txt
        // copies the hint from txtDesativar. A second Escape undoes all of it.
        Tecla(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.True(pausa.Menu.activeSelf && !pausa.desativa.activeSelf);
        Assert.Equal("Apanha os pares", pausa.txt.text);
        Tecla(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
        Assert.True(!pausa.Menu.activeSelf && pausa.desativa.activeSelf);
        pausa.HoverMouse();
        Assert.True(pausa.somdeclick.GetComponent<AudioSource>().isPlaying);
        pausa.Sair();
        Assert.True(Host.quit);
        // Reiniciar reloads the active scene, which the test expects at build index 4 for Soma2.
        SceneManager.LoadScene("Soma2");
        pausa.Reiniciar();
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ManagerPausaAjudaEVoltaAoMenuDeOndeVeio()
    {
        Manager pausa = Novo<Manager>();
        pausa.Menu = Objeto();
        pausa.OptionMenu = Objeto();
        pausa.txt = Objeto();
        pausa.somdeclick = Som();
        Tecla(KeyCode.Escape);
        Assert.True(Time.timeScale == 0 && pausa.Menu.activeSelf);
        // Ajuda opens the help panel and text over the pause menu. The next Escape closes all
        // three and resumes time in one press.
        pausa.Ajuda();
        Assert.True(pausa.OptionMenu.activeSelf && pausa.txt.activeSelf);
        Tecla(KeyCode.Escape);
        Assert.True(Time.timeScale == 1 && !pausa.Menu.activeSelf && !pausa.OptionMenu.activeSelf && !pausa.txt.activeSelf);
        // Pausing again gives Retomar something to resume.
        Tecla(KeyCode.Escape);
        pausa.Retomar();
        Assert.True(Time.timeScale == 1 && !pausa.Menu.activeSelf);
        pausa.HoverMouse();
        Assert.True(pausa.somdeclick.GetComponent<AudioSource>().isPlaying);
        pausa.Sair();
        Assert.True(Host.quit);

        // MenuVoltar depends on the active scene. From index 1 it returns to the main menu, and
        // from index 3 it goes to the level select, and it also restores the time scale that a
        // pause stopped.
        SceneManager.LoadScene(1);
        pausa.MenuVoltar();
        Assert.Equal("Menu", carregada);
        SceneManager.LoadScene(3);
        Time.timeScale = 0;
        pausa.MenuVoltar();
        Assert.Equal("Niveis", carregada);
        Assert.Equal(1, Time.timeScale);
        SceneManager.LoadScene(1);
        // The last load is cleared so the assertion shows that Reiniciar itself loaded Pares from
        // scene 1.
        carregada = null;
        pausa.Reiniciar();
        Assert.Equal("Pares", carregada);
    }

    [Fact]
    public void TransiAbreACorridaCincoSegundosDepoisDoInicio()
    {
        Novo<transi>();
        // Nothing loads after 250 frames and the race loads on the next one, which the test name
        // ties to five seconds.
        Host.Frame(250);
        Assert.Null(carregada);
        Host.Frame();
        Assert.Equal("Scena_GrassRoadRace", carregada);
    }

    [Fact]
    public void SampleControlMostraOMenuDeFimDeJogo()
    {
        // The component without an animator must get through its frame without logging anything,
        // while the other one sets the Show flag.
        SampleControl semAnimador = Novo<SampleControl>();
        SampleControl controlo = Novo<SampleControl>();
        controlo.gameOverMenuAnimator = controlo.gameObject.AddComponent<Animator>();
        string registo = Registo(() => Host.Frame());
        Assert.Equal(true, controlo.gameOverMenuAnimator.values["Show"]);
        Assert.Empty(registo);
    }
}
