/*
 * Keeps a music on/off choice in PlayerPrefs under "PLAYMUSIC" as "yes" or "no". It applies that
 * choice by muting or unmuting the main camera's AudioSource and by swapping the button sprite.
 * Start applies the stored choice, and BackgroundMusic flips it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GridConnect
{
    public class MusicManager : MonoBehaviourHelper
    {
        [SerializeField] private GameObject mainCameraGo = default;
        [SerializeField] private Image musicImage = default;
        [SerializeField] private Sprite musicOffSprite = default;
        [SerializeField] private Sprite musicOnSprite = default;
        private string playingMusic;

        private void Start()
        {
            // This overwrites any Inspector value with the object tagged MainCamera, which must
            // carry an AudioSource.
            mainCameraGo = GameObject.FindGameObjectWithTag("MainCamera");

            // On first run, or after PlayerPrefs are wiped as DeleteSave does, music defaults to
            // on and "yes" is stored.
            if (!PlayerPrefs.HasKey("PLAYMUSIC")) {
                PlayerPrefs.SetString("PLAYMUSIC", "yes");
                mainCameraGo.gameObject.GetComponent<AudioSource>().mute = false;
                musicImage.sprite = this.musicOnSprite;
            } else {
                playingMusic = PlayerPrefs.GetString("PLAYMUSIC");

                // A stored value other than "yes" or "no" leaves both the mute state and the
                // sprite as the scene set them.
                if (playingMusic == "no") {
                    mainCameraGo.gameObject.GetComponent<AudioSource>().mute = true;
                    musicImage.sprite = this.musicOffSprite;
                } else if (playingMusic == "yes") {
                    mainCameraGo.gameObject.GetComponent<AudioSource>().mute = false;
                    musicImage.sprite = this.musicOnSprite;
                }
            }
        }

        public void BackgroundMusic()
        {
            playingMusic = PlayerPrefs.GetString("PLAYMUSIC");

            // GetString returns an empty string for a missing key, so anything other than "yes"
            // counts as off and the toggle turns music on.
            if (playingMusic == "yes") {
                mainCameraGo.gameObject.GetComponent<AudioSource>().mute = true;
                musicImage.sprite = this.musicOffSprite;
                PlayerPrefs.SetString("PLAYMUSIC", "no");
            } else {
                mainCameraGo.gameObject.GetComponent<AudioSource>().mute = false;
                musicImage.sprite = this.musicOnSprite;
                PlayerPrefs.SetString("PLAYMUSIC", "yes");
            }
        }
    }
}
