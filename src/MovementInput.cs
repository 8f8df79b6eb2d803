using UnityEngine;
using UnityEngine.UI;
using TMPro;

[RequireComponent(typeof(CharacterController))]

// F: Movimentação (Personagem Principal) - Personagem
public class MovementInput : MonoBehaviour
{
    public GameObject hoverSound;

    //Velocidade a qual o jogador se muvimentaria
    public float Velocity;

    [Header("Animation Smoothing")]
    [Range(0, 1f)]
    public float HorizontalAnimSmoothTime = 0.2f;
    [Range(0, 1f)]
    public float VerticalAnimTime = 0.2f;
    [Range(0, 1f)]
    public float StartAnimTime = 0.3f;
    [Range(0, 1f)]
    public float StopAnimTime = 0.15f;

    public float desiredRotationSpeed = 0.1f;
    public float allowPlayerRotation = 0.1f;
    
    [Space]
    public float InputX;
    public float InputZ;
    //Guarda os inputs
    public Vector3 desiredMoveDirection;
    public bool blockRotationPlayer;
    public Animator anim;

    public float Speed;

    //Referencia a camara
    public Camera cam;

    //Referencia ao character controller 
    public CharacterController controller;
    public bool isGrounded;
    public float verticalVel;
    private Vector3 moveVector;

    [Header("Score")]
    //Variavel da pontuação no UI
    public Text scoretext;

    //Variavel da pontuação no Cena de Game Over
    public TextMeshProUGUI pontos;

    //Coiso da pontuação 
    public int score;

    //Referencia do painel
    public GameObject perdeu;

    // F: Start - Personagem
    private void Start()
    {
        //Animacoes
        anim = GetComponent<Animator>();
        cam = Camera.main;
        controller = GetComponent<CharacterController>();
        Time.timeScale = 1;
    }

    // F: Update - Personagem
    private void Update()
    {
        InputMagnitude();
      

        isGrounded =  controller.isGrounded;
        if(isGrounded)
        {
           verticalVel -= 0;
        }
        else
        {
            //Gravidade
            verticalVel -= 1;
        }
        //Verificação de vel
        moveVector = new Vector3(0, verticalVel * .2f * Time.deltaTime, 0);
        controller.Move(moveVector);

         if (transform.position.y < -2)
        {
            Debug.Log("Perdeste fdp");
            Time.timeScale = 0;
            perdeu.SetActive (true);
        }
    }

    // F: Movimento e Rotação - Personagem
    private void PlayerMoveAndRotation()
    {
        //Axis para o input
        InputX = Input.GetAxis("Horizontal");
        InputZ = Input.GetAxis("Vertical");
        

        //Direção da camara
        var forward = cam.transform.forward;
        var right = cam.transform.right;

        //Ignorar a componente vertical
        forward.y = 0f;
        right.y = 0f;

        //Normalizar o Input
        forward.Normalize();
        right.Normalize();
        
        //Movimentação do Input
        desiredMoveDirection = (forward * InputZ) + (right * InputX);
        
        //Verificar se não bloqueamos a rotação
        if (blockRotationPlayer == false)
        {
            //Mudar a rotação consoante o input 
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(desiredMoveDirection), desiredRotationSpeed);

            controller.Move(desiredMoveDirection * Time.deltaTime * Velocity);
        }
    }
    public void LookAt(Vector3 pos)
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pos), desiredRotationSpeed);
    }
    public void RotateToCamera(Transform t)
    {
        var forward = cam.transform.forward;

        desiredMoveDirection = forward;

        t.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(desiredMoveDirection), desiredRotationSpeed);
    }

    // F: Mut Speed - Personagem
    private void InputMagnitude()
    {
        //Ler inputs
        InputX = Input.GetAxis("Horizontal");
        InputZ = Input.GetAxis("Vertical");

        //Variavel para a velociade
        Speed = new Vector2(InputX, InputZ).sqrMagnitude;
        
        //Verificar a rotação (direita ou esquerda)
        if (Speed > allowPlayerRotation)
        {
            anim.SetFloat("Blend", Speed, StartAnimTime, Time.deltaTime);
            PlayerMoveAndRotation();
        }
        else if (Speed < allowPlayerRotation)
        {
            anim.SetFloat("Blend", Speed, StopAnimTime, Time.deltaTime);
        }
    }

    // F: Trigger - Personagem
    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("impar"))
        {
           Debug.Log("impar");
           Destroy(col.gameObject);
           if(score >= 2)
           {
              score -= 2;
           }
           else
           {
                //Valor negativo:(
                Debug.Log("Score Negativo");
           }
           hoverSound.GetComponent<AudioSource>().Play();
        }
        if (col.CompareTag("par"))
        {
            Debug.Log("par");
            Destroy(col.gameObject);
            score += 4;
            hoverSound.GetComponent<AudioSource>().Play();
        }
        

        //Boosters
        if(col.CompareTag("Velo"))
        {
            //Velocidade do Jogador aumenta 1.5
            Debug.Log("Velocidade mudou");
            Velocity += 1.5f;
        }

        //Texto só para aparecer ;3
        scoretext.text = "Pontos: " + score.ToString();

        pontos.text = scoretext.text;
    }


}
