/*
 * Keeps one persistent manager that holds the default panel sprite, the default text color and the
 * four player definitions. It forwards reset-button clicks to ResetGame on the two-player or
 * four-player manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace GridConnect
{
    public class GameManager : MonoBehaviourHelper
    {
        private static GameManager _instance;

        [SerializeField]
        private Sprite defaultPanelSprite;
        [SerializeField]
        private Color defaultTextColor;

        public Sprite DefaultPanelSprite { get { return defaultPanelSprite; } set { defaultPanelSprite = value; } }
        public Color DefaultTextColor { get { return defaultTextColor; } set { defaultTextColor = value; } }
        public static GameManager Instance { get { return _instance; } }

        /// <summary>
        /// One GamePlayers entry for each of the four seats.
        /// </summary>
        public GamePlayers[] gamePlayers = new GamePlayers[4];

        private void Awake()
        {
            MakeSingleton();
        }

        private void MakeSingleton()
        {
            // A second copy, for example from reloading a scene that contains it, destroys its
            // whole GameObject. The first instance and its data therefore survive scene loads.
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
            }
            else
            {
                _instance = this;
                DontDestroyOnLoad(gameObject);
            }
        }

        public void FourPlayersResetBtn()
        {
            fourPlayersManager.ResetGame();
        }

        public void TwoPlayersResetBtn()
        {
            twoPlayersManager.ResetGame();
        }
    }
}
