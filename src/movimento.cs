/*
 * Maps keys to animator flags and turns the object: Shift, W and Space set run, walk and jump
 * while held and clear parado, each release clears its flag and recomputes parado, and the
 * horizontal axis yaws the object.
 */
using UnityEngine;

public class movimento : MonoBehaviour
{
    public float vel = 5.0f;
    public float rotVel = 15.5f;
    /// <summary>
    /// Yaw speed in degrees per second, so full horizontal input turns 100 degrees each second.
    /// </summary>
    public float _rotacionar = 100;

    private Animator _animator;

    private bool _parado = true;
    private bool _andar;
    private bool _saltar;
    private bool _correr;

    void Start()
    {
        _animator = GetComponent<Animator>();
    }

    private void Update()
    {
        //Idle = correr  
        //Flag = saltar 
        //Walk = andar
        
        if(Input.GetKey(KeyCode.LeftShift))
        {
            _correr = true;
            _parado = false;
        }

        if(Input.GetKeyUp(KeyCode.LeftShift))
        {
            _correr = false;
            _parado = true;
        }


        if(Input.GetKey(KeyCode.W))
        {
            _andar = true;
            _parado = false;
        }

        if(Input.GetKeyUp(KeyCode.W))
        {
            _andar = false;
            // A still-held Shift keeps the idle flag off after W is released.
            _parado = !_correr;
        }

        if(Input.GetKey(KeyCode.Space))
        {
            _saltar = true;
            _parado = false;
        }
        
        if(Input.GetKeyUp(KeyCode.Space))
        {
            _saltar = false;
           _parado = !_correr && !_andar;  
        }

        // All four flags are pushed to the animator every frame, even when nothing changed.
        _animator.SetBool("parado", _parado);
        _animator.SetBool("correr", _correr);
        _animator.SetBool("saltar", _saltar);
        _animator.SetBool("a", _andar);

        //Rotacionar o objeto
        
        transform.Rotate(0, Input.GetAxis("Horizontal") * _rotacionar * Time.deltaTime, 0);
    }
}
