using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Level-select menu: sets each level button's star sprite from server data for logged-in players,
/// or from PlayerPrefs otherwise, and handles hover effects, the mute toggle and scene loading.
/// </summary>
public class LvManager : MonoBehaviour
{

    [Header("Imagens")]
    public Image lv1Img;
    public Image lv2Img;
    public Image lv3Img;
    public Image lv4Img;
    public Image lv5Img;
    public Image Star1;
    public Image Star2;
    public Image Star3;
    public Image Som;
    public Image SomMuted;
    public Image Default;

    [Header("CertasNiveis")]
    public int Lv1Certas;
    public int Lv2Certas;
    public int Lv3Certas;
    public int Lv4Certas;
    public int Lv5Certas;

    [Header("Sons")]
    public GameObject HoverSound;
    public GameObject Musica;
    
    [Header("Hover")]
    public GameObject b1;
    public GameObject t1;
    public GameObject b2;
    public GameObject t2;
    public GameObject b3;
    public GameObject t3;
    public GameObject b4;
    public GameObject t4;
    public GameObject b5;
    public GameObject t6;

    /// <summary>
    /// Scores parsed from the server reply; kept separate from the Lv*Certas fields, which hold the
    /// PlayerPrefs values.
    /// </summary>
    public int nivel1certas;
    public int nivel2certas;
    public int nivel3certas;
    public int nivel4certas;
    public int nivel5certas;

    public string a1, a2, a3, a4, a5;

    /// <summary>
    /// Number of mute-toggle presses. Its parity decides the sound state, so 0 and every even count
    /// mean sound on.
    /// </summary>
    public int contar;

    public void ChamarTeste() //Chama a coroutine necessária para ler dados da base de dados
    {
        StartCoroutine(Teste());
    }

    IEnumerator Teste() //Coroutine necessária para ler dados da base de dados
    {
        WWWForm form = new WWWForm(); //Formulário com os dados antribuidos quando é feito o login
        form.AddField("nome", DbManager.username); //Passa o nome de utilizador para o script php para este devolver as certas daquele utilizador
        // The request is asynchronous; the yield below resumes the coroutine once the reply
        // arrives, so the stars change a moment after the menu opens.
        WWW www = new WWW("http://localhost/pap/somarniveis.php", form); //Envia o formulário com os dados para a base de dados
        yield return www; //Recebe os dados do script
        // The reply must begin with '0' to count as success. A tab-separated list is expected,
        // with the five level scores in fields 1 to 5; fewer fields makes the indexing throw, and
        // a non-number makes int.Parse throw.
        if (!string.IsNullOrEmpty(www.text) && www.text[0] == '0')
        {
            // For example, "0\t12\t7\t3\t0\t0" gives 12, 7, 3, 0 and 0 correct answers.
            nivel1certas = int.Parse(www.text.Split('\t')[1]); //Divide as certas de cada nivel para dar a quantidade de estrelas que o jogador tem conquistado
            nivel2certas = int.Parse(www.text.Split('\t')[2]);
            nivel3certas = int.Parse(www.text.Split('\t')[3]);
            nivel4certas = int.Parse(www.text.Split('\t')[4]);
            nivel5certas = int.Parse(www.text.Split('\t')[5]);
            Debug.Log("Debug: " + nivel1certas);

            // Star bands: 11 to 13 gives three stars, 6 to 10 gives two, 1 to 5 gives one. A score
            // of 0 leaves the sprite unchanged, so the level keeps its default image.
            if (nivel1certas >= 11) //Este e os ifs seguintes servem para verificar quantas respostas foram conquistadas no nivel
            {
                lv1Img.sprite = Star3.sprite;//Caso seja maior ou igual a 11 mete o sprite de 3 estrelas
            }

            if (nivel1certas >= 6 && nivel1certas < 11)
            {
                lv1Img.sprite = Star2.sprite; //Caso esteja entre 6 e 10 respostas mete o sprite de 2 estrelas
            }

            if (nivel1certas < 6 && nivel1certas > 0)
            {
                lv1Img.sprite = Star1.sprite; //Caso tenha entre 1 a 5 respostas mete o sprite de 1 estrela
            }

            if (nivel2certas >= 11)
            {
                lv2Img.sprite = Star3.sprite;
            }

            if (nivel2certas >= 6 && nivel2certas < 11)
            {
                lv2Img.sprite = Star2.sprite;
            }

            if (nivel2certas < 6 && nivel2certas > 0)
            {
                lv2Img.sprite = Star1.sprite;
            }

            if (nivel3certas >= 11)
            {
                lv3Img.sprite = Star3.sprite;
            }

            if (nivel3certas >= 6 && nivel3certas < 11)
            {
                lv3Img.sprite = Star2.sprite;
            }

            if (nivel3certas < 6 && nivel3certas > 0)
            {
                lv3Img.sprite = Star1.sprite;
            }

            if (nivel4certas >= 11)
            {
                lv4Img.sprite = Star3.sprite;
            }

            if (nivel4certas >= 6 && nivel4certas < 11)
            {
                lv4Img.sprite = Star2.sprite;
            }

            if (nivel4certas < 6 && nivel4certas > 0)
            {
                lv4Img.sprite = Star1.sprite;
            }

            if (nivel5certas >= 11)
            {
                lv5Img.sprite = Star3.sprite;
            }

            if (nivel5certas >= 6 && nivel5certas < 11)
            {
                lv5Img.sprite = Star2.sprite;
            }

            if (nivel5certas < 6 && nivel5certas > 0)
            {
                lv5Img.sprite = Star1.sprite;
            }
        }
        else
        {
            // Any reply not starting with '0', including an empty one, leaves every level image
            // untouched.
            Debug.Log("Error #" + www.text);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        if (DbManager.LoggedIn) //Verifica se o jogador está logado caso está vai chamar a forma de lidar com este sistema de estrelas da base de dados e dar as estrelas corretas aos niveis
        {
            Debug.Log("está logado");
            ChamarTeste();
        }
        else
        {     //Caso não esteja logado funciona da forma antiga que era incorreta e era possivel jogar varias vezes para ir buscar nova estrela
            // Unlike the server branch, a stored value of 0 here still gets one star, because the
            // lowest band has no lower bound.
            if (PlayerPrefs.HasKey("Lv1")) //Se tem valor ganho dentro do playerpref das certas do 1 nivel
            {
                Lv1Certas = PlayerPrefs.GetInt("Lv1"); //Dá a estrela consoante as certas conquistadas
                Debug.Log("Debug: " + Lv1Certas); //Faz o debug dos valores para avaliar se está a dar corretamente
                if (Lv1Certas >= 11)
                {
                    lv1Img.sprite = Star3.sprite;
                }

                if (Lv1Certas >= 6 && Lv1Certas < 11)
                {
                    lv1Img.sprite = Star2.sprite;
                }

                if (Lv1Certas < 6)
                {
                    lv1Img.sprite = Star1.sprite;
                }

            }

            if (PlayerPrefs.HasKey("Lv2")) //Verifica se tem algo no playerpref das certas do segundo nivel 
            {
                Lv2Certas = PlayerPrefs.GetInt("Lv2"); //Mete as certas na variavel dentro do script e dá a estrela correta
                Debug.Log("Debug: " + Lv2Certas); //Para verificação e debug
                if (Lv2Certas >= 11)
                {
                    Debug.Log("Esta1");
                    lv2Img.sprite = Star3.sprite;
                }

                if (Lv2Certas >= 6 && Lv2Certas < 11)
                {
                Debug.Log("Esta2");
                    lv2Img.sprite = Star2.sprite;
                }

                if (Lv2Certas < 6)
                {
                Debug.Log("Esta3");
                    lv2Img.sprite = Star1.sprite;
                }
            }

            if (PlayerPrefs.HasKey("Lv3")) //Verifica se tem algo da jogada no 3 nivel
            {
                Lv3Certas = PlayerPrefs.GetInt("Lv3"); //Mete na variavel o resultado da soma das certas

                if (Lv3Certas >= 11)
                {
                    lv3Img.sprite = Star3.sprite;
                }

                if (Lv3Certas >= 6 && Lv3Certas < 11)
                {
                    lv3Img.sprite = Star2.sprite;
                }

                if (Lv3Certas < 6)
                {
                    lv3Img.sprite = Star1.sprite;
                }
            }

            if (PlayerPrefs.HasKey("Lv4")) //Verifica se tem algo da jogada no 4 nivel
            {
                Lv4Certas = PlayerPrefs.GetInt("Lv4"); //Mete na variavel o resultado da soma das certas

                if (Lv4Certas >= 11)
                {
                    lv4Img.sprite = Star3.sprite;
                }

                if (Lv4Certas >= 6 && Lv4Certas < 11)
                {
                    lv4Img.sprite = Star2.sprite;
                }

                if (Lv4Certas < 6)
                {
                    lv4Img.sprite = Star1.sprite;
                }
            }

            if (PlayerPrefs.HasKey("Lv5")) //Verifica se tem algo da jogada no 5 nivel
            {
                Lv5Certas = PlayerPrefs.GetInt("Lv5"); //Mete na variavel o resultado da soma das certas

                if (Lv5Certas >= 11)
                {
                    lv5Img.sprite = Star3.sprite;
                }

                if (Lv5Certas >= 6 && Lv5Certas < 11)
                {
                    lv5Img.sprite = Star2.sprite;
                }

                if (Lv5Certas < 6)
                {
                    lv5Img.sprite = Star1.sprite;
                }
            }
        }
    }
   

    /// <summary>
    /// Hover-enter handler wired from each level button, which passes itself as the argument. Level
    /// 3's highlight is switched off whenever another button is hovered, because leaving button 3
    /// does not hide it.
    /// </summary>
    public void HoverS(GameObject a) //Verifica se a tag do botão onde estamos com o rato é igual ao que queremos para dar efeito de hover nesse botão
    {
        if (a.CompareTag("Bt1")) //Verifica se é o botão do nivel 1
        {
            HoverSound.GetComponent<AudioSource>().Play(); //Dá play no som
            b1.SetActive(true); //Ativa o botão e o texto de highlight
            t1.SetActive(true);

            b3.SetActive(false); //Desativa o botão e o texto de highlight do nivel 3
            t3.SetActive(false);
        }
        if (a.CompareTag("Bt2"))
        {
            HoverSound.GetComponent<AudioSource>().Play();
            b2.SetActive(true);
            t2.SetActive(true);

            b3.SetActive(false);
            t3.SetActive(false);
        }
        if (a.CompareTag("Bt3"))
        {
            HoverSound.GetComponent<AudioSource>().Play();
            b3.SetActive(true);
            t3.SetActive(true);
            Debug.Log("Lol");
        }
        if (a.CompareTag("Bt4"))
        {
            HoverSound.GetComponent<AudioSource>().Play();
            b4.SetActive(true);
            t4.SetActive(true);

            b3.SetActive(false);
            t3.SetActive(false);
        }
        if (a.CompareTag("Bt5"))
        {
            HoverSound.GetComponent<AudioSource>().Play();
            b5.SetActive(true);
            // Level 5's highlight text is the object in field t6.
            t6.SetActive(true);

            b3.SetActive(false);
            t3.SetActive(false);
        }

        
    }

    public void HoverLeft(GameObject a)
    {
        if (a.CompareTag("Bt1"))
        {
            HoverSound.GetComponent<AudioSource>().Play();
            b1.SetActive(false);
            t1.SetActive(false);
        }
        if (a.CompareTag("Bt2"))
        {
            HoverSound.GetComponent<AudioSource>().Play();
            b2.SetActive(false);
            t2.SetActive(false);
        }
        // Leaving button 3 plays the sound but keeps its highlight shown; it is hidden by hovering
        // another button.
        if (a.CompareTag("Bt3"))
        {
            HoverSound.GetComponent<AudioSource>().Play();
            Debug.Log("Cs");
        }
        if (a.CompareTag("Bt4"))
        {
            HoverSound.GetComponent<AudioSource>().Play();
            b4.SetActive(false);
            t4.SetActive(false);
        }

        if (a.CompareTag("Bt5"))
        {
            HoverSound.GetComponent<AudioSource>().Play();
            b5.SetActive(false);
            t6.SetActive(false);
        }
    }

    public void MusicManager() //Faz a gestão da música que está a tocar
    {
        contar += 1;//Conta quando é que a música está ligada ou desligada
        // Odd press counts mute, even counts restore. Both sources are set to 0.75 rather than
        // back to any earlier volume.
        if (contar % 2 == 0)//Verifica se é um numero par
        {
            HoverSound.GetComponent<AudioSource>().volume = 0.75f; //Mete o volume dos hoversounds a 0.75
            Musica.GetComponent<AudioSource>().volume = 0.75f; //Mete o volume da Música a 0.75
            Som.sprite = Default.sprite;//Mete o sprite do icon com som
        }
        else //Caso não seja par desativa o som
        {
            HoverSound.GetComponent<AudioSource>().volume = 0; //Mete o volume dos hoversounds a 0
            Musica.GetComponent<AudioSource>().volume = 0; //Mete o volume da Música a 0
            Som.sprite = SomMuted.sprite; //Mete o sprite do icon sem som
        }
    }

    public void MenuInicial()
    {
        // Loads by build index, so reordering the scenes in Build Settings changes what these
        // buttons open. The levels are expected at indices 3 to 7.
        SceneManager.LoadScene(0); //Carrega o menu Inicial
    }

    public void Nivel1()
    {
        SceneManager.LoadScene(3); //Carrega o nivel 1
    }
    
    public void Nivel2()
    {
        SceneManager.LoadScene(4); //Carrega o nivel 2
    }

    public void Nivel3()
    {
        SceneManager.LoadScene(5); //Carrega o nivel 3
    }

    public void Nivel4()
    {
        SceneManager.LoadScene(6); //Carrega o nivel 4
    }

    public void Nivel5()
    {
        SceneManager.LoadScene(7); //Carrega o nivel 5
    }

    public void Hoverr()
    {
        HoverSound.GetComponent<AudioSource>().Play(); //Dá play do hovesound
    }
}
