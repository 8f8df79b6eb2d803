/*
 * Drives a cube player along a quiz track and counts its correct answers. Each physics step,
 * FixedUpdate pushes the Rigidbody forward with a force chosen by the active scene's name and lets
 * the arrow keys or A/D steer it. OnTriggerEnter reacts to the tagged trigger volumes the cube
 * runs through. Triggers tagged P1 to P13 fill the question panel with text picked by scene and
 * tag, while "Certo" and "Errado" triggers score the answer and play a sound. The panel opens on
 * entering any trigger and closes on leaving one, and Certas is the only state kept between
 * triggers.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class movimentoCubo : MonoBehaviour
{
    /// <summary>
    /// The body all movement acts on; its velocity is pushed by forces and also overwritten
    /// directly when braking or steering.
    /// </summary>
    public Rigidbody player;

    /// <summary>
    /// nPergunta and pergunta receive the question number and text, while nCertas and RespCertas
    /// show the running score.
    /// </summary>
    public TextMeshProUGUI nPergunta;
    public TextMeshProUGUI pergunta;
    public TextMeshProUGUI nCertas;
    public TextMeshProUGUI RespCertas;

    /// <summary>
    /// Switched on by every trigger entry and off by every exit, whatever the trigger's tag.
    /// </summary>
    public GameObject panel;

    /// <summary>
    /// Count of "Certo" triggers entered in this scene; nothing here lowers it, and entering the
    /// same trigger again counts again.
    /// </summary>
    public int Certas;

    /// <summary>
    /// Its AudioSource plays for right and wrong answers alike, so the sound alone does not tell
    /// them apart.
    /// </summary>
    public GameObject som;
    

    void Start()
    {
        // Resets the score when this instance starts, so each level begins at 0/13.
        Certas = 0;
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so with Unity's default 0.02
    /// s step the push 400 * Time.deltaTime is 8 per step; changing the fixed timestep changes how
    /// hard the cube is pushed.
    /// </summary>
    void FixedUpdate()
    {
        // Forward push grows with the level: 400 for Soma1 and Soma2, 450 for Soma3 and Soma4, 500
        // for Soma5. Any other scene gets no forward force but still allows steering.
        if(SceneManager.GetActiveScene().name == "Soma1" || SceneManager.GetActiveScene().name == "Soma2")
        {
            player.AddForce(0, 0, 400 * Time.deltaTime);

            // Holding down or S zeroes the whole velocity every step, which keeps the cube almost
            // still even though the forward force is still applied each step.
            if (Input.GetKey("down") || Input.GetKey(KeyCode.S))
            {
                player.velocity = Vector3.zero;
            }
        }

        if(SceneManager.GetActiveScene().name == "Soma3" || SceneManager.GetActiveScene().name == "Soma4")
        {
            player.AddForce(0, 0, 450 * Time.deltaTime);

            if (Input.GetKey("down") || Input.GetKey(KeyCode.S))
            {
                player.velocity = Vector3.zero;
            }
        }

        // Soma5 has no braking branch, so the player cannot stop on the last level.
        if (SceneManager.GetActiveScene().name == "Soma5")
        {
            player.AddForce(0, 0, 500 * Time.deltaTime);
        }

        // If left and right are both held, both branches run and the right-hand one wins because
        // it sets velocity last.
        if (Input.GetKey("left") || Input.GetKey(KeyCode.A))
        {
            player.AddForce(-30 * Time.deltaTime, 0, 0, ForceMode.Impulse);
            // Assigning velocity replaces any forward speed built up by the force with (-1, 0, 1),
            // so steering drops the forward speed to 1 unit per second.
            player.velocity = new Vector3(-1, 0, 1);
        }

        if (Input.GetKey("right") || Input.GetKey(KeyCode.D))
        {
            player.AddForce(30 * Time.deltaTime, 0, 0, ForceMode.Impulse);
            player.velocity = new Vector3(1, 0, 1);
        }


    }
    
    /// <summary>
    /// Shows the panel first, then the scene-name checks pick the question. Only one scene block
    /// can match, and because a collider has one tag, at most one question branch runs. A trigger
    /// with any other tag still opens the panel, showing whatever text was set last.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        panel.SetActive(true);

        // The tag picks one of 13 fixed strings; for example, in Soma1 the tag "P4" shows
        // "Pergunta nº 4" and "Quanto é 3+2".
        if (SceneManager.GetActiveScene().name == "Soma1")
        {
            if (col.CompareTag("P1"))
            {
                nPergunta.text = "Pergunta nº 1";
                pergunta.text = "Quanto é 1+1";
            }
            if (col.CompareTag("P2"))
            {
                nPergunta.text = "Pergunta nº 2";
                pergunta.text = "Quanto é 2+1";
            }
            if (col.CompareTag("P3"))
            {
                nPergunta.text = "Pergunta nº 3";
                pergunta.text = "Quanto é 2+2";
            }
            if (col.CompareTag("P4"))
            {
                nPergunta.text = "Pergunta nº 4";
                pergunta.text = "Quanto é 3+2";
            }
            if (col.CompareTag("P5"))
            {
                nPergunta.text = "Pergunta nº 5";
                pergunta.text = "Quanto é 3+3";
            }
            if (col.CompareTag("P6"))
            {
                nPergunta.text = "Pergunta nº 6";
                pergunta.text = "Quanto é 4+3";
            }
            if (col.CompareTag("P7"))
            {
                nPergunta.text = "Pergunta nº 7";
                pergunta.text = "Quanto é 4+4";
            }
            if (col.CompareTag("P8"))
            {
                nPergunta.text = "Pergunta nº 8";
                pergunta.text = "Quanto é 5+4";
            }
            if (col.CompareTag("P9"))
            {
                nPergunta.text = "Pergunta nº 9";
                pergunta.text = "Quanto é 5+5";
            }
            if (col.CompareTag("P10"))
            {
                nPergunta.text = "Pergunta nº 10";
                pergunta.text = "Quanto é 6+5";
            }
            if (col.CompareTag("P11"))
            {
                nPergunta.text = "Pergunta nº 11";
                pergunta.text = "Quanto é 6+6";
            }
            if (col.CompareTag("P12"))
            {
                nPergunta.text = "Pergunta nº 12";
                pergunta.text = "Quanto é 7+6";
            }
            if (col.CompareTag("P13"))
            {
                nPergunta.text = "Pergunta nº 13";
                pergunta.text = "Quanto é 7+7";
            }
        }
        
        // The same P1 to P13 tags are reused in every level, so the scene name alone decides which
        // set of sums is shown.
        if (SceneManager.GetActiveScene().name == "Soma2")
        {
            if (col.CompareTag("P1"))
            {
                nPergunta.text = "Pergunta nº 1";
                pergunta.text = "Quanto é 8+7";
            }
            if (col.CompareTag("P2"))
            {
                nPergunta.text = "Pergunta nº 2";
                pergunta.text = "Quanto é 8+8";
            }
            if (col.CompareTag("P3"))
            {
                nPergunta.text = "Pergunta nº 3";
                pergunta.text = "Quanto é 8+9";
            }
            if (col.CompareTag("P4"))
            {
                nPergunta.text = "Pergunta nº 4";
                pergunta.text = "Quanto é 9+9";
            }
            if (col.CompareTag("P5"))
            {
                nPergunta.text = "Pergunta nº 5";
                pergunta.text = "Quanto é 10+9";
            }
            if (col.CompareTag("P6"))
            {
                nPergunta.text = "Pergunta nº 6";
                pergunta.text = "Quanto é 10+10";
            }
            if (col.CompareTag("P7"))
            {
                nPergunta.text = "Pergunta nº 7";
                pergunta.text = "Quanto é 10+14";
            }
            if (col.CompareTag("P8"))
            {
                nPergunta.text = "Pergunta nº 8";
                pergunta.text = "Quanto é 11+11";
            }
            if (col.CompareTag("P9"))
            {
                nPergunta.text = "Pergunta nº 9";
                pergunta.text = "Quanto é 20+5";
            }
            if (col.CompareTag("P10"))
            {
                nPergunta.text = "Pergunta nº 10";
                pergunta.text = "Quanto é 21+2";
            }
            if (col.CompareTag("P11"))
            {
                nPergunta.text = "Pergunta nº 11";
                pergunta.text = "Quanto é 25+3";
            }
            if (col.CompareTag("P12"))
            {
                nPergunta.text = "Pergunta nº 12";
                pergunta.text = "Quanto é 15+14";
            }
            if (col.CompareTag("P13"))
            {
                nPergunta.text = "Pergunta nº 13";
                pergunta.text = "Quanto é 20+10";
            }
        }

        if (SceneManager.GetActiveScene().name == "Soma3")
        {
            if (col.CompareTag("P1"))
            {
                nPergunta.text = "Pergunta nº 1";
                pergunta.text = "Quanto é 14+17";
            }
            if (col.CompareTag("P2"))
            {
                nPergunta.text = "Pergunta nº 2";
                pergunta.text = "Quanto é 20+14";
            }
            if (col.CompareTag("P3"))
            {
                nPergunta.text = "Pergunta nº 3";
                pergunta.text = "Quanto é 18+19";
            }
            if (col.CompareTag("P4"))
            {
                nPergunta.text = "Pergunta nº 4";
                pergunta.text = "Quanto é 25+14";
            }
            if (col.CompareTag("P5"))
            {
                nPergunta.text = "Pergunta nº 5";
                pergunta.text = "Quanto é 30+8";
            }
            if (col.CompareTag("P6"))
            {
                nPergunta.text = "Pergunta nº 6";
                pergunta.text = "Quanto é 25+19";
            }
            if (col.CompareTag("P7"))
            {
                nPergunta.text = "Pergunta nº 7";
                pergunta.text = "Quanto é 30+15";
            }
            if (col.CompareTag("P8"))
            {
                nPergunta.text = "Pergunta nº 8";
                pergunta.text = "Quanto é 28+18";
            }
            if (col.CompareTag("P9"))
            {
                nPergunta.text = "Pergunta nº 9";
                pergunta.text = "Quanto é 35+12";
            }
            if (col.CompareTag("P10"))
            {
                nPergunta.text = "Pergunta nº 10";
                pergunta.text = "Quanto é 40+5";
            }
            if (col.CompareTag("P11"))
            {
                nPergunta.text = "Pergunta nº 11";
                pergunta.text = "Quanto é 37+10";
            }
            if (col.CompareTag("P12"))
            {
                nPergunta.text = "Pergunta nº 12";
                pergunta.text = "Quanto é 40+8";
            }
            if (col.CompareTag("P13"))
            {
                nPergunta.text = "Pergunta nº 13";
                pergunta.text = "Quanto é 25+25";
            }
        }

        if (SceneManager.GetActiveScene().name == "Soma4")
        {
            if (col.CompareTag("P1"))
            {
                nPergunta.text = "Pergunta nº 1";
                pergunta.text = "Quanto é 30+28";
            }
            if (col.CompareTag("P2"))
            {
                nPergunta.text = "Pergunta nº 2";
                pergunta.text = "Quanto é 40+17";
            }
            if (col.CompareTag("P3"))
            {
                nPergunta.text = "Pergunta nº 3";
                pergunta.text = "Quanto é 50+23";
            }
            if (col.CompareTag("P4"))
            {
                nPergunta.text = "Pergunta nº 4";
                pergunta.text = "Quanto é 60+14";
            }
            if (col.CompareTag("P5"))
            {
                nPergunta.text = "Pergunta nº 5";
                pergunta.text = "Quanto é 30+37";
            }
            if (col.CompareTag("P6"))
            {
                nPergunta.text = "Pergunta nº 6";
                pergunta.text = "Quanto é 40+36";
            }
            if (col.CompareTag("P7"))
            {
                nPergunta.text = "Pergunta nº 7";
                pergunta.text = "Quanto é 45+27";
            }
            if (col.CompareTag("P8"))
            {
                nPergunta.text = "Pergunta nº 8";
                pergunta.text = "Quanto é 70+23";
            }
            if (col.CompareTag("P9"))
            {
                nPergunta.text = "Pergunta nº 9";
                pergunta.text = "Quanto é 80+5";
            }
            if (col.CompareTag("P10"))
            {
                nPergunta.text = "Pergunta nº 10";
                pergunta.text = "Quanto é 54+32";
            }
            if (col.CompareTag("P11"))
            {
                nPergunta.text = "Pergunta nº 11";
                pergunta.text = "Quanto é 75+20";
            }
            if (col.CompareTag("P12"))
            {
                nPergunta.text = "Pergunta nº 12";
                pergunta.text = "Quanto é 45+49";
            }
            if (col.CompareTag("P13"))
            {
                nPergunta.text = "Pergunta nº 13";
                pergunta.text = "Quanto é 50+50";
            }
        }

        // Soma5 reaches three-digit sums and, unlike the other levels, cannot be paused by
        // braking.
        if (SceneManager.GetActiveScene().name == "Soma5")
        {
            if (col.CompareTag("P1"))
            {
                nPergunta.text = "Pergunta nº 1";
                pergunta.text = "Quanto é 50+52";
            }
            if (col.CompareTag("P2"))
            {
                nPergunta.text = "Pergunta nº 2";
                pergunta.text = "Quanto é 70+40";
            }
            if (col.CompareTag("P3"))
            {
                nPergunta.text = "Pergunta nº 3";
                pergunta.text = "Quanto é 90+32";
            }
            if (col.CompareTag("P4"))
            {
                nPergunta.text = "Pergunta nº 4";
                pergunta.text = "Quanto é 100+25";
            }
            if (col.CompareTag("P5"))
            {
                nPergunta.text = "Pergunta nº 5";
                pergunta.text = "Quanto é 80+48";
            }
            if (col.CompareTag("P6"))
            {
                nPergunta.text = "Pergunta nº 6";
                pergunta.text = "Quanto é 65+93";
            }
            if (col.CompareTag("P7"))
            {
                nPergunta.text = "Pergunta nº 7";
                pergunta.text = "Quanto é 120+47";
            }
            if (col.CompareTag("P8"))
            {
                nPergunta.text = "Pergunta nº 8";
                pergunta.text = "Quanto é 130+34";
            }
            if (col.CompareTag("P9"))
            {
                nPergunta.text = "Pergunta nº 9";
                pergunta.text = "Quanto é 90+70";
            }
            if (col.CompareTag("P10"))
            {
                nPergunta.text = "Pergunta nº 10";
                pergunta.text = "Quanto é 80+86";
            }
            if (col.CompareTag("P11"))
            {
                nPergunta.text = "Pergunta nº 11";
                pergunta.text = "Quanto é 105+79";
            }
            if (col.CompareTag("P12"))
            {
                nPergunta.text = "Pergunta nº 12";
                pergunta.text = "Quanto é 164+33";
            }
            if (col.CompareTag("P13"))
            {
                nPergunta.text = "Pergunta nº 13";
                pergunta.text = "Quanto é 92+108";
            }
        }

        // Scoring sits outside the scene checks, so it works in any scene. The label assumes 13
        // questions: the third correct answer shows "Certas: 3/13", and RespCertas shows the same
        // count without the total.
        if (col.CompareTag("Certo"))
        {
            Certas += 1;
            Debug.Log("MovimentoCuboCertas: " + Certas);
            nCertas.text = "Certas: " + Certas + "/13";
            RespCertas.text = "Respostas certas: " + Certas;
            som.GetComponent<AudioSource>().Play();
        }
        // A wrong answer changes no state; it only logs and plays the shared sound.
        if (col.CompareTag("Errado"))
        {
            Debug.Log("Errou");
            som.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Leaving any trigger hides the panel, so a question stays visible only while the cube is
    /// inside its volume; with overlapping triggers, leaving the first one hides it.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        Debug.Log("Saiu na zona");
        panel.SetActive(false);
    }
}
