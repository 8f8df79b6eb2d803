using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class contarpares : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject script;
    public int contarpar;
    public Text txt;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
