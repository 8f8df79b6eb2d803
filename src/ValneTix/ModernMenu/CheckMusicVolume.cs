using UnityEngine;

namespace ValneTix.ModernMenu {
    /// <summary>
    /// Applies the saved music volume to this object's AudioSource.
    /// </summary>
    public class CheckMusicVolume : MonoBehaviour
    {
        public void Start() {
            // GetFloat returns 0 when the key has never been saved, so music starts silent until a
            // volume is stored.
            this.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");// Update Volume when script first init, for when moving between scenes.
        }
        public void UpdateVolume() {
            this.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume"); // Update Volume when option list has been changed
        }
    }
}
