/*
 * On start, fires the animator's Show trigger, skipping it if no animator is assigned.
 */
using UnityEngine;

// F: Game Over - Tela final
public class SampleControl : MonoBehaviour
{
    public Animator gameOverMenuAnimator;
    private void Start()
    {
        if (gameOverMenuAnimator)
        {
            gameOverMenuAnimator.SetTrigger("Show");
        }
    }
}
