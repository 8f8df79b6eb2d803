using UnityEngine;

namespace ValneTix.ModernMenu {
    /// <summary>
    /// Applies the saved music volume to this object's AudioSource.
    /// </summary>
    public class CheckMusicVolume : MonoBehaviour
    {
        public void Start() {
            // A volume never saved reads as full volume.
            this.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume", 1);// Update Volume when script first init, for when moving between scenes.
        }
        public void UpdateVolume() {
            this.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume", 1); // Update Volume when option list has been changed
        }
    }
}
