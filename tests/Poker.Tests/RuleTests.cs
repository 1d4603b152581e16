/*
 * xUnit tests sharing one GameFixture through the "Game" collection, so each test drives the same
 * game and the static PokerGame state it changes. The hand tests build a grid with Grid and Put,
 * then run Analyzer through Analyze inside the fixture and compare the returned cash, feedback
 * code and cell. The other tests drive the fixture through NewGame, Place, Drop, Frames, Press and
 * ToTitle, then check the board, PokerGame.GameState, the high-score list, the background or a
 * cue.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Poker.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: Analyzer's hands, Levels' caps, the board's and the
    /// high-score table's branches, the title menu and the cues.
    /// </summary>
    [Collection("Game")]
    public class RuleTests
    {
        private readonly GameFixture game;

        public RuleTests(GameFixture game)
        {
            this.game = game;
        }

        [Theory]
        [InlineData("7H 7D", 2, 1)]
        [InlineData("7H 7D 9C 9S", 21, 3)]
        [InlineData("7H 7D 7C", 47, 5)]
        [InlineData("7H 7D 7C 7S", 4164, 7)]
        [InlineData("5H 6D 7C 8S 9H", 255, 9)]
        [InlineData("AH 2D 3C 4S 5H", 255, 9)]
        [InlineData("2H 5H 9H JH KH", 509, 11)]
        [InlineData("7H 7D 7C 9S 9H", 694, 13)]
        [InlineData("5H 6H 7H 8H 9H", 72193, 15)]
        [InlineData("10S JS QS KS AS", 649740, 17)]
        public void AHandScoresInARowAndInAColumnAndIsRemoved(string cards, int points, int rowFeedback)
        {
            // Each hand is checked twice, first along a row and then down a column, on a fresh
            // grid each pass.
            foreach (bool column in new[] { false, true })
            {
                GridCard[,] grid = Grid();
                string[] hand = cards.Split(' ');
                for (int i = 0; i < hand.Length; i++)
                    Put(grid, column ? 0 : i, column ? 6 - hand.Length + i : 5, hand[i]);

                (int score, int feedback, int x, int y) = Analyze(grid);

                // Analyze starts the cash at 100, so a pair worth 2 yields 102.
                Assert.Equal(100 + points, score);
                // The column case expects one more than the row case: a pair gives 1 in a row and
                // 2 in a column.
                Assert.Equal(column ? rowFeedback + 1 : rowFeedback, feedback);
                // The cell reported is the hand's first card: (0, 5) in a row, or (0, 4) for a
                // pair in a column.
                Assert.Equal((0, column ? 6 - hand.Length : 5), (x, y));
                // Scoring must clear every card of the hand, leaving the whole grid unused.
                Assert.All(grid.Cast<GridCard>(), cell => Assert.False(cell.isUsed));
            }
        }

        [Fact]
        public void TheScanTakesTheFirstCellsHandAndLeavesNoHandAlone()
        {
            GridCard[,] grid = Grid();
            Put(grid, 0, 4, "7H");
            Put(grid, 1, 4, "7D");
            string[] flush = { "2C", "5C", "9C", "JC", "KC" };
            for (int i = 0; i < flush.Length; i++)
                Put(grid, i, 5, flush[i]);
            // The pair in row 4 is reported at (0, 4) for 102, ahead of the flush below it.
            Assert.Equal((102, 1, 0, 4), Analyze(grid));
            // The flush's last card stays in place, so one call scores one hand.
            Assert.True(grid[4, 5].isUsed);

            grid = Grid();
            Put(grid, 0, 5, "2H");
            Put(grid, 1, 5, "5D");
            Put(grid, 2, 5, "9C");
            // Three unmatched cards leave the cash at 100, set feedback to 0 and the cell to (0,
            // 0).
            Assert.Equal((100, 0, 0, 0), Analyze(grid));
            // The unmatched cards are not removed.
            Assert.True(grid[2, 5].isUsed);
        }

        [Theory]
        [InlineData(9, 1, 10)]
        [InlineData(10, 2, 100)]
        [InlineData(7499, 6, 7500)]
        [InlineData(1099999, 19, 1100000)]
        [InlineData(1100000, 20, 2100000)]
        public void LevelsFollowTheirCaps(int score, int level, int next)
        {
            Levels levels = new Levels();
            // A score of 9 is level 1 with 10 next, and 1100000 is level 20 with 2100000 next.
            Assert.Equal((level, next), (levels.getLevels(score), levels.getNextLevelScore(score)));
        }

        [Fact]
        public void LevelTwentyEndsTheGameAndTheNextStartsInPlay()
        {
            game.NewGame();
            // Per the Levels cases, 1099998 sits just under 1100000, where level 20 begins.
            game.Board.intScore = 1099998;
            game.Place(3, 5, 5);
            game.Drop(18, 599, 540);
            game.Frames(10);
            Assert.True(game.Board.GameOver);
            Assert.Equal(GameState.GameOver, PokerGame.GameState);

            // A new game after that end must start with no animation and no pending new-level
            // object.
            game.NewGame();
            Assert.Equal(Animation.None, game.Board.AnimationState);
            Assert.Null(game.Board.objNewLevel);
        }

        [Fact]
        public void APauseDuringPlayLeavesTheGameOverScreenUpUntilStart()
        {
            game.NewGame();
            game.Press(Keys.Enter);
            game.Press(Keys.Enter);
            // One card goes into column 4 on every row.
            for (int y = 0; y < GameBoard.Height; y++)
                game.Place(4, y, y * 9);
            game.Frames(3);
            Assert.Equal(GameState.GameOver, PokerGame.GameState);

            game.Press(Keys.Enter);
            game.Frames(1);
            Assert.Equal(GameState.Started, PokerGame.GameState);
        }

        [Theory]
        [InlineData(400, new[] { 500, 400, 400, 300, 200 })]
        [InlineData(50, new[] { 500, 400, 300, 200, 100 })]
        public void AScoreGoesBelowEqualScoresAndOffTheTableBelowAll(int score, int[] table)
        {
            // The table is reset because it is static and shared across tests.
            PokerGame.HighScores = new List<int> { 500, 400, 300, 200, 100 };
            game.NewGame();
            game.Board.intScore = score;
            game.ToTitle();
            // 400 lands after the existing 400s and pushes 100 off; 50 enters nowhere.
            Assert.Equal(table, PokerGame.HighScores);
        }

        [Fact]
        public void TheTitleMenuTakesCreditsOverHelpOverPlay()
        {
            game.ToTitle();
            game.Press(Keys.A, Keys.B, Keys.X);
            game.AssertBackground("Textures/credits_frame");

            game.ToTitle();
            game.Press(Keys.A, Keys.B);
            game.AssertBackground("Textures/help_frame");
            // Returning to the title leaves the fixture on the title screen.
            game.ToTitle();
        }

        [Fact]
        public void EachSoundEntryPlaysTheCueOfItsName()
        {
            foreach (SoundEntry entry in System.Enum.GetValues<SoundEntry>())
            {
                Cue cue = null;
                // The cue is captured through the closure, since Play runs inside the fixture.
                game.Run(() => cue = Sound.Play(entry));
                Assert.Equal(entry.ToString(), cue.Name);
                Assert.True(cue.IsPlaying);
            }
        }

        private GridCard[,] Grid()
        {
            // Every cell gets its own GridCard, so no cell starts out used.
            GridCard[,] grid = new GridCard[GameBoard.Width, GameBoard.Height];
            for (int x = 0; x < GameBoard.Width; x++)
                for (int y = 0; y < GameBoard.Height; y++)
                    grid[x, y] = new GridCard();
            return grid;
        }

        /// <summary>
        /// A card such as "10S" (number, then suit) in Analyzer's notation.
        /// </summary>
        private static void Put(GridCard[,] grid, int x, int y, string card)
        {
            grid[x, y].isUsed = true;
            // All but the last character is the number, and the last is the suit: "10S" gives "10"
            // and "S".
            grid[x, y].strCardNum = card.Substring(0, card.Length - 1);
            grid[x, y].strCardSuit = card.Substring(card.Length - 1);
        }

        /// <summary>
        /// The cash after analyzing a board holding 100, the hand's feedback code and its cell.
        /// </summary>
        private (int, int, int, int) Analyze(GridCard[,] grid)
        {
            // The -1 values show whether Analyzer wrote feedback and the cell.
            int score = 100, feedback = -1, x = -1, y = -1;
            game.Run(() => new Analyzer().analyzeGrid(grid, ref score, ref feedback, ref x, ref y));
            return (score, feedback, x, y);
        }
    }
}
