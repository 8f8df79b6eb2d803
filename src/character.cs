using UnityEngine;



public class character : MonoBehaviour
{
    public float vel = 6.0f;
    public float rotVel = 50.0f;
    public float gravidade = 20.0f;

    public Vector3 moveDir = Vector3.zero;
    public CharacterController control;

    public Animator anim;
    // Start is called before the first frame update

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (control.isGrounded)
        {
            moveDir = new Vector3(0, 0, Input.GetAxis("Vertical"));
            moveDir = transform.TransformDirection(moveDir);
            moveDir *= vel;
        }

        moveDir.y -= gravidade * Time.deltaTime;
        control.Move(moveDir * Time.deltaTime);

        //Aqui gira o do lado deles :(
        float rotacionar = Input.GetAxis("Horizontal") * rotVel;
        rotacionar *= Time.deltaTime;
        transform.Rotate(0f, rotacionar , 0f);

        // Aqui é a animação para enquanto anda
        if (control.isGrounded && Input.GetAxis("Vertical") != 0)
        {
            anim.SetBool("parado", false);
            anim.SetBool("a", true);
        }
        else
        {
            anim.SetBool("parado", true);
            anim.SetBool("a", false);
        }
    }

    
}
