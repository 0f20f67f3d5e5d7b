/*
 * Drives the main menu by switching panels on and off. Start shows only the menu panel. Each
 * public handler, meant to be wired to a button, then enables one view and hides the others. The
 * two game-mode handlers show the loading text and load a scene by the build index taken from the
 * private gameLevel enum. Escape and the quit button both end the application, and the credits
 * handler reaches the Credits component through the lookup inherited from MonoBehaviourHelper.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GridConnect
{
    public class MenuManager : MonoBehaviourHelper
    {
        [SerializeField] private GameObject menuPanel = default;
        [SerializeField] private GameObject playOptionPanel = default;
        [SerializeField] private GameObject menuBtn = default;
        [SerializeField] private GameObject helpPanel = default;
        [SerializeField] private GameObject creditsPanel = default;
        [SerializeField] private GameObject termsConditionsPrivacyPolicyPanel = default;

        // For Loading Text
        [SerializeField] private GameObject loadingText = default;

        // For Game Level
        private enum gameLevel { menu, twoPlayers, fourPlayers }

        /// <summary>
        /// Every panel field must be assigned in the Inspector, because each one is dereferenced
        /// here on the first frame.
        /// </summary>
        private void Start()
        {
            loadingText.SetActive(false);

            playOptionPanel.SetActive(false);
            menuBtn.SetActive(false);
            creditsPanel.SetActive(false);
            termsConditionsPrivacyPolicyPanel.SetActive(false);
            helpPanel.SetActive(false);
            menuPanel.SetActive(true);
        }

        private void Update()
        {
            // Android Back Button Quit Game
            if (Input.GetKey(KeyCode.Escape)) {
                // GetKey is true on every frame the key is held, and Android's back button reports
                // as Escape, so pressing back quits the app; in the editor Quit does nothing.
                Application.Quit();
            }
        }

        // *** PLAY BUTTON ***
        public void PlayBtn()
        {
            // Open Play Options
            menuPanel.SetActive(false);
            playOptionPanel.SetActive(true);
            // menuBtn is shown whenever the main menu panel is hidden, here and in the terms view,
            // and is hidden again whenever the menu panel returns.
            menuBtn.SetActive(true);
        }

        // *** BACK TO MENU BUTTON ***
        public void BackToMenu()
        {
            // Back To Menu Button
            playOptionPanel.SetActive(false);
            menuBtn.SetActive(false);
            creditsPanel.SetActive(false);
            termsConditionsPrivacyPolicyPanel.SetActive(false);
            helpPanel.SetActive(false);
            menuPanel.SetActive(true);
        }

        // *** OPEN 2 PLAYERS BUTTON ***
        public void TwoPlayers()
        {
            loadingText.SetActive(true);
            // The enum cast gives build index 1 (menu = 0, twoPlayers = 1, fourPlayers = 2), so
            // the scene list in the build settings must follow that order.
            SceneManager.LoadScene((int)gameLevel.twoPlayers);
        }

        // *** OPEN 4 PLAYERS BUTTON ***
        public void FourPlayers()
        {
            loadingText.SetActive(true);
            SceneManager.LoadScene((int)gameLevel.fourPlayers);
        }

        // *** HELP BUTTON ***
        public void HelpBtn()
        {
            if (!helpPanel.activeSelf) {
                helpPanel.SetActive(true);
            } else {
                helpPanel.SetActive(false);
            }
        }

        // *** CREDITS BUTTON ***
        public void CreditsBtn()
        {
            if (!creditsPanel.activeSelf) {
                creditsPanel.SetActive(true);
                // The Credits lookup runs only on the opening branch, so the text starts moving
                // each time the panel is shown and is left alone when it closes.
                credits.TextMovement();
            } else {
                creditsPanel.SetActive(false);
            }
        }

        // *** TERMS AND CONDITIONS BUTTON ***
        public void TermsConditionsPrivacyPolicyBtn()
        {
            // Opening this view hides every other panel, including the main menu, and shows
            // menuBtn; the else branch restores the same state that BackToMenu sets.
            if (!termsConditionsPrivacyPolicyPanel.activeSelf) {
                playOptionPanel.SetActive(false);
                menuBtn.SetActive(true);
                creditsPanel.SetActive(false);
                helpPanel.SetActive(false);
                menuPanel.SetActive(false);
                termsConditionsPrivacyPolicyPanel.SetActive(true);
            } else {
                playOptionPanel.SetActive(false);
                menuBtn.SetActive(false);
                creditsPanel.SetActive(false);
                helpPanel.SetActive(false);
                menuPanel.SetActive(true);
                termsConditionsPrivacyPolicyPanel.SetActive(false);
            }
        }

        // *** QUIT BUTTON ***
        public void QuitBtn() { Application.Quit(); }
    }
}
