using UnityEngine;
using UnityEngine.UI;
using TMPro;

[RequireComponent(typeof(TMP_InputField))]
public class TabBetweenInputField : MonoBehaviour
{

    public TMP_InputField nextField;  // assign this in editor!
    
    TMP_InputField myField;

    // Start is called before the first frame update
    void Start()
    {
        if (nextField == null)
        {
            Destroy(this);
            return;
        }
        myField = GetComponent<TMP_InputField>();
    }

    // Update is called once per frame
    void Update()
    {
        if (myField.isFocused && Input.GetKeyDown(KeyCode.Tab))
        {
            nextField.ActivateInputField();
        }
    }
}
