/*
 * Plays whole two- and four-player games through the host's typed commands and checks turns,
 * scores, the full-board winning panel and the reset back to the menu. Each test starts from the
 * menu scene that Play's constructor loads. Run sends commands with a frame after each, and the
 * checks read the names, texts and sprite names of the objects the host builds.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace GridConnect.Tests
{
    public class GameTests : Play
    {
        // Every slot not named, in order: the rest of the board.
        static string Rest(string clicks) => string.Join(" ", Enumerable.Range(0, 49).Select(i => i.ToString()).Except(clicks.Split(' ')));

        /// <summary>
        /// Checks the state both games share after a reset: every slot's sprite is named trans,
        /// every score is 0 and blue moves first. Then the manager's MenuBtn runs, and Single
        /// checks that only one GameManager is left, though the menu scene builds one each time it
        /// loads.
        /// </summary>
        static void AssertBoardClearedAndBackToMenu(string manager, params string[] scoreTexts)
        {
            Assert.False(Shows("winningPanel"));
            Assert.All(scoreTexts, score => Assert.Equal("0", TextOf(score)));
            Assert.All(Enumerable.Range(0, 49), i => Assert.Equal("trans", SpriteOf(i.ToString())));
            Assert.Equal("Blue", TextOf("messageText"));

            Run(manager + ".MenuBtn");
            Assert.True(Shows("menuPanel"));
            Assert.Single(Object.FindObjectsOfType<GameManager>());
        }

        [Fact]
        public void TwoPlayerGameTakesTurnsScoresFillsResetsAndReturns()
        {
            // Slot 0 is clicked before any waiting, while the grid is still loading, so the click
            // is expected to leave the slot empty.
            Run("MenuManager.PlayBtn", "MenuManager.TwoPlayers", "click 0");
            Assert.Equal("Loading...", TextOf("messageText"));
            Assert.Equal("trans", SpriteOf("0"));

            // wait 7 runs 7 / 0.02 = 350 frames, then one more, which takes the game past the grid
            // animation; blue plays first.
            Run("wait 7", "click 0");
            Assert.Equal("blue", SpriteOf("0"));
            Assert.Equal("Green", TextOf("messageText"));
            // A slot that is already taken keeps its owner's sprite.
            Run("click 0");
            Assert.Equal("blue", SpriteOf("0"));
            Run("click 7", "click 1", "click 14", "click 2");
            Assert.Equal("green", SpriteOf("7"));
            Assert.Equal("2", TextOf("blueScoreText"));
            Assert.False(Shows("winningPanel"));

            // The other 44 slots, clicked in ascending order, fill the board and open the winning
            // panel.
            Run(Clicks(Rest("0 7 1 14 2")));
            Assert.True(Shows("winningPanel"));
            Assert.Equal("Blue", TextOf("winningPlayerText"));
            Assert.Equal("24", TextOf("wBluePointsText"));
            Assert.Equal("7", TextOf("wGreenPointsText"));

            Run("GameManager.TwoPlayersResetBtn");
            AssertBoardClearedAndBackToMenu("TwoPlayersManager", "blueScoreText", "greenScoreText");
        }

        [Fact]
        public void FourPlayerGameTakesTurnsScoresFillsResetsAndReturns()
        {
            PlayGame("FourPlayers", "0");
            Assert.Equal("Green", TextOf("messageText"));
            Run("click 0");
            Assert.Equal("Green", TextOf("messageText"));
            Run("click 4");
            Assert.Equal("Pink", TextOf("messageText"));
            Run("click 28");
            Assert.Equal("Red", TextOf("messageText"));
            Run("click 32");
            Assert.Equal("Blue", TextOf("messageText"));
            Assert.Equal(new[] { "blue", "green", "pink", "red" }, new[] { "0", "4", "28", "32" }.Select(SpriteOf));
            Run("click 1", "click 5", "click 29", "click 33", "click 2");
            Assert.Equal("2", TextOf("blueText"));

            Run(Clicks(Rest("0 4 28 32 1 5 29 33 2")));
            Assert.True(Shows("winningPanel"));
            Assert.Equal("Blue", TextOf("winningPlayerText"));
            Assert.Equal(new[] { "4", "0", "0", "0" }, new[] { "wBluePointsText", "wGreenPointsText", "wPinkPointsText", "wRedPointsText" }.Select(TextOf));

            Run("GameManager.FourPlayersResetBtn");
            AssertBoardClearedAndBackToMenu("FourPlayersManager", "blueText", "greenText", "pinkText", "redText");
        }
    }
}
