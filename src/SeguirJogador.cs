using UnityEngine;

/// <summary>
/// Camera follower: keeps this object at a fixed offset from the avancar target each frame.
/// </summary>
public class seguirJogador : MonoBehaviour
{
    public Transform avancar;

    public Vector3 distancia;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The offset is added in world space, so rotating the target does not rotate the view.
        transform.position = avancar.position + distancia;
    }
}
