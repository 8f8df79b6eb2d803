/*
 * Waits five seconds after start, then loads the grass road race scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class transi : MonoBehaviour
{
    void Start()
    {
        // The coroutine is started by its name string.
        StartCoroutine("OpenGame");
    }

    private IEnumerator OpenGame()
    {
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene("Scena_GrassRoadRace");
    }   
}
