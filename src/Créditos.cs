using UnityEngine;
using UnityEngine.UI;

// F: Créditos - User_Interface
public class Créditos : MonoBehaviour
{
    // Referencia ao game object
    public GameObject design;

    // Contador para poder alternar entre premir o Btn (Não tao importante para este script em particular mas vale a pena para futuras criações de Menus?ou para desenvolvedores em geral)
    public int a;

    // Start - User_interface
    void Start()
    {

    }

    // Update - User_interface
    void Update()
    {

    }

    // F: Model Créditos - User_interface
    //Imaginar 4 estados no contador (Encher - Vazio - Encher - Vazio) logo o objeto fica ativo então desativo (Evitar estar sempre a correr em background)
    // Os nomes dos créditos aparecem basicamente
    public void MostrarCreditos()
    {
        a++;
        if(a % 2 == 0)
        {
            design.SetActive(false);
            return;
        }
        design.SetActive(true);
    }
}
