using UnityEngine;

namespace ValneTix.ModernMenu {
    /// <summary>
    /// Applies the saved sound-effects volume to this object's AudioSource.
    /// </summary>
    public class CheckSFXVolume : MonoBehaviour
    {
        public void Start() {
            // Like the music key, a missing "SFXVolume" key reads as full volume.
            this.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SFXVolume", 1); // Update Volume when script first init, for when moving between scenes.
            Debug.Log(PlayerPrefs.GetFloat("SFXVolume", 1));
        }
        public void UpdateVolume() {
            this.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SFXVolume", 1); // Update Volume when option list has been changed
        }
    }
}
