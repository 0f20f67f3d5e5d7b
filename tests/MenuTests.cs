/*
 * Drives the menu scene through the host's commands and checks which panels are shown, quitting,
 * the splash and credits timing, help paging, the saved music setting, pointer colours, the ad and
 * save deletion. Every test starts from a cleared save with the menu loaded and one frame run. A
 * frame lasts 0.02 s, so wait n runs n / 0.02 frames, plus the one frame after each command.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GridConnect.Tests
{
    public class MenuTests : Play
    {
        static readonly string[] panels = { "menuPanel", "playOptionPanel", "menuBtn", "helpPanel", "creditsPanel", "termsConditionsPrivacyPolicyPanel", "loadingText" };

        /// <summary>
        /// Each listed panel must be found exactly when it is named, so an unnamed panel left open
        /// also fails.
        /// </summary>
        static void AssertShown(params string[] shown) => Assert.All(panels, panel => Assert.Equal(shown.Contains(panel), Shows(panel)));

        [Fact]
        public void MenuStartsOnItsPanelAndItsButtonsOpenTheirPanels()
        {
            AssertShown("menuPanel");
            Run("MenuManager.PlayBtn");
            AssertShown("playOptionPanel", "menuBtn");
            Run("MenuManager.BackToMenu");
            AssertShown("menuPanel");

            Run("MenuManager.HelpBtn");
            AssertShown("menuPanel", "helpPanel");
            // The second HelpBtn closes help before credits open.
            Run("MenuManager.HelpBtn", "MenuManager.CreditsBtn");
            AssertShown("menuPanel", "creditsPanel");
            Run("MenuManager.CreditsBtn");
            AssertShown("menuPanel");

            Run("MenuManager.TermsConditionsPrivacyPolicyBtn");
            AssertShown("menuBtn", "termsConditionsPrivacyPolicyPanel");
            Run("MenuManager.TermsConditionsPrivacyPolicyBtn");
            AssertShown("menuPanel");
        }

        [Fact]
        public void QuitButtonAndEscapeKeyQuit()
        {
            Run("MenuManager.PlayBtn");
            // Host.quit is set by the Application.quitting event, which the quit button is
            // expected to raise.
            Assert.False(Host.quit);
            Run("MenuManager.QuitBtn");
            Assert.True(Host.quit);

            // Start clears quit and reloads the menu, and Escape is held for the frame that
            // follows the command.
            Host.Start(false);
            Run("key Escape");
            Assert.True(Host.quit);
        }

        [Fact]
        public void SplashHidesASecondAfterItsFadeEnds()
        {
            // This runs 26 frames, about 0.52 s, and the next wait runs 51 more, so the splash
            // must be gone by about 1.54 s.
            Run("wait 0.5");
            Assert.True(Shows("Splash"));
            Run("wait 1");
            Assert.False(Shows("Splash"));
        }

        [Fact]
        public void CreditsRiseTowardSixHundredOverTenSecondsEachTimeTheyOpen()
        {
            Run("MenuManager.CreditsBtn");
            Assert.Contains("Thank you for playing!", TextOf("CreditsText"));
            // The component is fetched once, so the later checks need this same object to move.
            // Rising toward 600 over ten seconds puts it at about 300 after 5 s.
            RectTransform credits = Get<RectTransform>("CreditsText");
            Assert.InRange(credits.anchoredPosition.y, 0f, 5f);
            Run("wait 5");
            Assert.InRange(credits.anchoredPosition.y, 280f, 320f);
            Run("wait 6");
            Assert.InRange(credits.anchoredPosition.y, 590f, 600f);

            // Closing and reopening the credits must restart the rise from the bottom.
            Run("MenuManager.CreditsBtn", "MenuManager.CreditsBtn", "wait 5");
            Assert.InRange(credits.anchoredPosition.y, 280f, 320f);
        }

        [Fact]
        public void HelpPagesTurnAPageWhereThereIsOne()
        {
            Run("MenuManager.HelpBtn");
            Scrollbar scrollbar = Get<Scrollbar>("scrollBar");
            Button prev = Get<Button>("prevBtn"), next = Get<Button>("nextBtn");
            // With three help pages the scrollbar steps through 0, 0.5 and 1. Prev is off on the
            // first page and next is off on the last.
            Assert.Equal(0f, scrollbar.value);
            Assert.False(prev.interactable);
            Assert.True(next.interactable);

            Run("PrevNext.GetNextBtn");
            Assert.Equal(0.5f, scrollbar.value);
            Assert.True(prev.interactable && next.interactable);
            Run("PrevNext.GetNextBtn");
            Assert.Equal(1f, scrollbar.value);
            Assert.False(next.interactable);
            Run("PrevNext.GetPrevBtn");
            Assert.Equal(0.5f, scrollbar.value);
            Assert.True(prev.interactable && next.interactable);
        }

        [Fact]
        public void TermsAndPrivacyButtonsOpenTheirAddresses()
        {
            Run("MenuManager.TermsConditionsPrivacyPolicyBtn");
            // OpenURL prints the address, so the command's printed output holds it.
            Assert.Contains("https://www.studio.example/terms-and-conditions", Run("TermsConditionsPrivacyPolicy.SolveNiaTermsConditions"));
            Assert.Contains("https://www.studio.example/privacy-policy", Run("TermsConditionsPrivacyPolicy.SolveNiaPrivacyPolicy"));
        }

        [Fact]
        public void MusicToggleMutesAndIsRememberedAcrossStarts()
        {
            Assert.False(Get<AudioSource>("Main Camera").mute);
            Run("MusicManager.BackgroundMusic");
            Assert.True(Get<AudioSource>("Main Camera").mute);
            // musicOffSprite is the placeholder sprite the host wires into the field of that name.
            Assert.Equal("musicOffSprite", SpriteOf("musicImage"));
            Assert.Equal("no", PlayerPrefs.GetString("PLAYMUSIC"));

            // The setting file outlives Start, which rebuilds the menu, so the mute must come back
            // from the file.
            Host.Start(false);
            Assert.True(Get<AudioSource>("Main Camera").mute);
            Assert.Equal("musicOffSprite", SpriteOf("musicImage"));
            Run("MusicManager.BackgroundMusic");
            Assert.False(Get<AudioSource>("Main Camera").mute);
            Assert.Equal("musicOnSprite", SpriteOf("musicImage"));
            Assert.Equal("yes", PlayerPrefs.GetString("PLAYMUSIC"));
        }

        [Fact]
        public void ButtonTextTakesTheHighlightColourUnderThePointer()
        {
            Color highlight = new Color(1f, 0.8f, 0f);
            // The host hands PointerEnter the component of PlayText that matches its parameter
            // type.
            Run("ButtonTextColorTransition.PointerEnter PlayText");
            Assert.Equal(highlight, Get<Text>("PlayText").color);
            Run("ButtonTextColorTransition.PointerExit PlayText");
            Assert.Equal(Color.white, Get<Text>("PlayText").color);
            Run("ButtonTextColorTransition.PointerDown PlayText");
            Assert.Equal(highlight, Get<Text>("PlayText").color);
        }

        [Fact]
        public void MenuShowsAnAdWhenItStarts()
        {
            // Printed catches what Start writes, and the ad line is expected among it.
            Assert.Contains("Advertisement shown", Printed(() => Host.Start(false)));
        }

        [Fact]
        public void DeleteSaveClearsTheSavedSettings()
        {
            PlayerPrefs.SetString("PLAYMUSIC", "no");
            // Start with true adds a DeleteSave object to the menu, so the saved no must give way
            // to music on and a saved yes.
            Host.Start(true);
            Assert.False(Get<AudioSource>("Main Camera").mute);
            Assert.Equal("yes", PlayerPrefs.GetString("PLAYMUSIC"));
        }
    }
}
