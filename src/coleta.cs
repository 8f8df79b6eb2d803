using UnityEngine;
using UnityEngine.UI;
public class coleta : MonoBehaviour
{
    // Start is called before the first frame update
    [SerializeField]
    private int itens;
    [SerializeField]
    private Text txt;
    void Start()
    {
    }

    // Update is called once per frame
    void Update() 
    {
    }

    private void OnTriggerEnter(Collider col2)
    {
        if (col2.gameObject.CompareTag("item"))
        {
            Destroy(col2.gameObject);
            itens ++;
            txt.text = itens.ToString();
        }
    }

}
