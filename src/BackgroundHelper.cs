using UnityEngine;
using UnityEngine.UI;

// F: Background - User_Interface
public class BackgroundHelper : MonoBehaviour
{
    // Velocidade a qual o background vai acompanhar
    public float speed;
    // Posição que o background vai mexer
    private float pos;

    // Atual image
    private RawImage image;

    //Start - User_interface
    void Start()
    {
        image = GetComponent<RawImage>();
    }

    // Update - User_interface
    void Update()
    {
        pos += speed;

        if(pos > 1)
        {
            pos--;
        }

        image.uvRect = new Rect(pos, 0, 1, 1);

    }
}
