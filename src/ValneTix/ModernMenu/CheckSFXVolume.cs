using UnityEngine;

namespace ValneTix.ModernMenu {
    /// <summary>
    /// Applies the saved sound-effects volume to this object's AudioSource.
    /// </summary>
    public class CheckSFXVolume : MonoBehaviour
    {
        public void Start() {
            // Like the music key, a missing "SFXVolume" key reads as 0, which mutes the effects.
            this.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SFXVolume"); // Update Volume when script first init, for when moving between scenes.
            Debug.Log(PlayerPrefs.GetFloat("SFXVolume"));
        }
        public void UpdateVolume() {
            this.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SFXVolume"); // Update Volume when option list has been changed
        }
    }
}
