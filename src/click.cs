/*
 * Spawns a copy of the serialized prefab at the target's position, unrotated.
 */
using UnityEngine;

public class click : MonoBehaviour
{
    [SerializeField] GameObject cadeira;
    [SerializeField] Transform alvo;

    public void Btnc(){
        Instantiate(cadeira, alvo.position, Quaternion.identity); 
    }
}
