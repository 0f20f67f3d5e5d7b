using Xunit;

namespace GridConnect.Tests
{
    public class MenuTests : Play
    {
        [Fact]
        public void MenuStartsOnItsPanelAndPlayOpensTheOptions()
        {
            Assert.True(Shows("menuPanel"));
            Assert.All(new[] { "playOptionPanel", "menuBtn", "helpPanel", "creditsPanel", "termsConditionsPrivacyPolicyPanel", "loadingText" },
                panel => Assert.False(Shows(panel)));

            Run("MenuManager.PlayBtn");
            Assert.True(Shows("playOptionPanel"));
            Assert.True(Shows("menuBtn"));
            Assert.False(Shows("menuPanel"));
        }

        [Fact]
        public void SplashHidesASecondAfterItsFadeEnds()
        {
            Run("wait 20");
            Assert.True(Shows("Splash"));
            Run("wait 7");
            Assert.False(Shows("Splash"));
        }
    }
}
