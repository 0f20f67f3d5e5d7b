using Xunit;

namespace GridConnect.Tests
{
    // The rules both games rest on; each row's other players place no line of their own.
    public class ScoringTests : Play
    {
        /// <summary>
        /// Clicks go to the players in turn starting with Blue. In "3 0 10 1 17", Blue holds 3, 10
        /// and 17 and Green holds 0 and 1. With four players, every fourth click belongs to the
        /// same player.
        /// </summary>
        [Theory]
        [InlineData("TwoPlayers", "3 0 10 1 17", "blueScoreText", "3")]                                 // yellow cross
        [InlineData("TwoPlayers", "0 17 1 24 3 31", "greenScoreText", "6")]                             // rainbow line
        [InlineData("TwoPlayers", "23 0 24 1 25", "blueScoreText", "6")]                                // rainbow line across
        [InlineData("TwoPlayers", "28 0 29 1 30", "blueScoreText", "4")]                                // in another's area
        [InlineData("TwoPlayers", "0 7 1 14 2 15 4 21 5 22 6", "blueScoreText", "4")]                   // two lines, each once
        [InlineData("FourPlayers", "14 0 28 32 16 1 29 33 20 2", "greenText", "4")]                     // in another's area
        [InlineData("FourPlayers", "0 4 3 32 1 5 10 33 7 11 17", "pinkText", "3")]                      // yellow cross
        [InlineData("FourPlayers", "0 4 28 17 1 5 29 24 7 11 35 31", "redText", "6")]                   // rainbow line
        [InlineData("FourPlayers", "23 0 4 28 24 1 5 29 25", "blueText", "6")]                          // rainbow line across
        [InlineData("FourPlayers", "0 4 28 32 1 5 29 33 2 11 35 39 7 13 37 41 8 19 43 47 9", "blueText", "4")] // two lines, each once
        public void LineScoresByItsArea(string game, string clicks, string scoreText, string score)
        {
            PlayGame(game, clicks);
            Assert.Equal(score, TextOf(scoreText));
        }

        /// <summary>
        /// Each list covers all 49 slots and leaves a shared top score. Two players show "Draw!",
        /// four show "No winner!", and wonText stays hidden.
        /// </summary>
        [Theory]
        [InlineData("TwoPlayers", "2 0 4 1 6 3 7 5 8 9 10 11 12 14 13 16 15 17 19 18 22 20 24 21 26 23 27 25 30 28 32 29 33 31 35 34 36 37 38 39 40 42 41 45 43 47 44 48 46", "Draw!")]
        [InlineData("FourPlayers", "3 2 0 4 8 5 1 13 12 6 7 14 16 19 9 15 24 21 10 17 27 26 11 18 28 32 22 20 31 36 29 23 33 43 30 25 35 44 34 39 37 47 38 42 40 48 41 46 45", "No winner!")]
        public void FullBoardWithoutATopScoreHasNoWinner(string game, string clicks, string result)
        {
            PlayGame(game, clicks);
            Assert.True(Shows("winningPanel"));
            Assert.Equal(result, TextOf("winningPlayerText"));
            Assert.False(Shows("wonText"));
        }
    }
}
