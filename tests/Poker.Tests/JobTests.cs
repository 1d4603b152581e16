/*
 * Tests drive the one PokerGame held by GameFixture: most start from the title or a new game, set
 * board state directly with Place, Drop and fields such as intScore, run frames with keys held,
 * and check private fields read by reflection and pixels from screenshots. The game and the static
 * PokerGame.HighScores carry over from test to test, so tests that depend on the scores set them
 * first. Tests run one at a time, as the assembly disables parallelization. One test instead
 * starts the built game as its own process and closes it with a key sent through xdotool.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Poker.Tests
{
    /// <summary>
    /// One test for each job in ../shared/jobs.md, through the running game.
    /// </summary>
    [Collection("Game")]
    public class JobTests
    {
        /// <summary>
        /// Shared by the whole "Game" collection, so state left by one test is what the next one
        /// starts from.
        /// </summary>
        private readonly GameFixture game;

        public JobTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void StartOpensTheTitleScreenWithTheHighScores()
        {
            // The window was set up by the fixture's first frame, and StartScores was copied right
            // after it, in a save folder with no scores file yet.
            Assert.Equal(PokerGame.Settings.WindowTitle, game.Game.Window.Title);
            PresentationParameters window = game.Game.GraphicsDevice.PresentationParameters;
            Assert.Equal((1280, 720), (window.BackBufferWidth, window.BackBufferHeight));
            Assert.Equal(new[] { 500, 400, 300, 200, 100 }, game.StartScores);

            game.ToTitle();
            Color[] shot = game.Screenshot();
            Assert.Equal(game.TextureColor("Textures/title_frame"), game.Pixel(shot, 100, 100));
            // Shows passes on any white pixel in the rectangle; the text is only the assertion's
            // label.
            Assert.True(game.Shows(shot, new Rectangle(510, 406, 180, 20), Color.White), "Highest Earners:");
            Assert.True(game.Shows(shot, new Rectangle(580, 526, 60, 20), Color.White), "the fifth score");
        }

        [Fact]
        public void HighScoresAreSavedAndReadBack()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<int>));
            // ScoreFile throws unless exactly one highscores.xml exists, so a save has already
            // happened by this point.
            Assert.True(File.Exists(game.ScoreFile));

            // 350 goes between 400 and 300 and the 100 drops off, keeping five scores in
            // descending order; ToTitle ends the game, which saves the list.
            PokerGame.HighScores = new List<int> { 500, 400, 300, 200, 100 };
            game.NewGame();
            game.Board.intScore = 350;
            game.ToTitle();
            using (FileStream file = File.OpenRead(game.ScoreFile))
                Assert.Equal(new[] { 500, 400, 350, 300, 200 }, (List<int>)serializer.Deserialize(file));

            // The file is overwritten with other values, so the read that follows can only have
            // taken them from the file.
            using (FileStream file = File.Create(game.ScoreFile))
                serializer.Serialize(file, new List<int> { 50, 40, 30, 20, 10 });
            // What Initialize does at a later start.
            game.Run(() => typeof(PokerGame).GetMethod("LoadHighScores", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            Assert.Equal(new[] { 50, 40, 30, 20, 10 }, PokerGame.HighScores);
        }

        [Fact]
        public void ANewGameStartsOnAnEmptyBoardWithTheMusic()
        {
            game.ToTitle();
            game.Press(Keys.A);

            Assert.Equal(GameState.Play, PokerGame.GameState);
            GameBoard board = game.Board;
            Assert.All(board.objCardGrid.Cast<GridCard>(), cell => Assert.False(cell.isUsed));
            Assert.Equal(599, board.objNewCard.Position.X);
            // X 599 is the spawn column set by AddCard's constructor.
            Assert.Equal(0.5f, board.objNewCard.Position.Y);
            // Score, level and the score needed for the next level are private fields, so they are
            // read by reflection.
            Assert.Equal((0, 1, 10), (board.intScore, (int)GameFixture.Get(board, "intLevel"), (int)GameFixture.Get(board, "intNextLevel")));
            Assert.Equal("GameMusic", ((Cue)GameFixture.Get(game.Game, "cueGameMusic")).Name);

            Color[] shot = game.Screenshot();
            // Placeholder textures are each one colour, so a single pixel tells which texture was
            // drawn there.
            Assert.Equal(game.TextureColor("Textures/play_frame"), game.Pixel(shot, 100, 300));
            Assert.Equal(game.TextureColor("Textures/empty_cell"), game.Pixel(shot, 340, 600));
            Assert.True(game.Shows(shot, new Rectangle(984, 74, 100, 24), Color.White), "Cash: $0");
        }

        [Fact]
        public void LeftAndRightMoveTheCardOneColumnAndDownDropsIt()
        {
            game.NewGame();
            game.Drop(0, 599, 200);
            // A frame with no keys down, so the next key counts as a new press; GamePadHelper
            // flags only the frame in which a button goes down.
            game.Frames(1);

            // Holding Left for five frames moves the card one column only, 599 to 529; the extra
            // frame releases the key.
            game.Frames(5, Keys.Left);
            game.Frames(1);
            Assert.Equal(529, game.Board.objNewCard.Position.X);
            game.Press(Keys.Right);
            game.Press(Keys.Right);
            // Each press moves the card one column of 70: 529, 599, 669.
            Assert.Equal(669, game.Board.objNewCard.Position.X);

            game.Drop(0, 319, 200);
            game.Frames(1);
            game.Press(Keys.Left);
            // 319 is the left edge of the cells, so Left leaves the card where it is.
            Assert.Equal(319, game.Board.objNewCard.Position.X);
            // Row 13 is the 2 of diamonds; the occupied cell to the card's right keeps Right from
            // moving it.
            game.Place(1, 2, 13);
            game.Press(Keys.Right);
            Assert.Equal(319, game.Board.objNewCard.Position.X);

            float y = game.Board.objNewCard.Position.Y;
            game.Press(Keys.Down);
            game.Frames(2);
            // The press and Frames(2) run four frames, so the card must average more than 7 pixels
            // a frame.
            Assert.True(game.Board.objNewCard.Position.Y - y > 4 * 7, "falls faster");
        }

        [Fact]
        public void ACardLandsOnTheFloorAndStacksOnAnother()
        {
            game.NewGame();
            // Dropped just above the floor in the middle column; row 0 of the table is the 2 of
            // hearts.
            game.Drop(0, 599, 540);
            game.Frames(10);
            GridCard floor = game.Board.objCardGrid[4, 5];
            Assert.True(floor.isUsed);
            Assert.Equal(("2", "H"), (floor.strCardNum, floor.strCardSuit));
            // A new falling card starts again near the top once the last one lands.
            Assert.InRange(game.Board.objNewCard.Position.Y, 0, 10);

            // Row 14 is the 3 of diamonds; it lands on the 2 below and fills the cell above.
            game.Drop(14, 599, 440);
            game.Frames(30);
            Assert.True(game.Board.objCardGrid[4, 4].isUsed);
            Assert.Equal("3", game.Board.objCardGrid[4, 4].strCardNum);
        }

        [Fact]
        public void APairIsScoredShownRemovedAndTheCardAboveSettles()
        {
            game.NewGame();
            // The 7 of hearts at the bottom of column 3 and the king of spades (row 50) on top of
            // it.
            game.Place(3, 5, 5);
            game.Place(3, 4, 50);
            // Row 18, the 7 of diamonds, lands beside the 7 of hearts and makes a pair.
            game.Drop(18, 599, 540);
            game.Frames(10);

            GameBoard board = game.Board;
            Assert.Equal(2, board.intScore);
            Assert.Equal(1, board.objNewFeedback.indIndex);
            // The pair scores 2, and its message is placed at the pair's left cell, not the
            // landing cell.
            Assert.Equal(board.BoardToScreen(3, 5), board.objNewFeedback.Position);
            Assert.False(board.objCardGrid[4, 5].isUsed);

            game.Frames(70);
            // After the removal animation the king above falls into the emptied bottom cell.
            Assert.Equal("K", board.objCardGrid[3, 5].strCardNum);
            Assert.True(board.objCardGrid[3, 5].isUsed);
            Assert.False(board.objCardGrid[3, 4].isUsed);
        }

        [Fact]
        public void ReachingTheNextLevelClearsTheBoardAndSpeedsUp()
        {
            game.NewGame();
            // 8 plus the pair's 2 reaches the next-level mark of 10; row 40 is the 3 of spades,
            // not part of the pair.
            game.Board.intScore = 8;
            game.Place(0, 5, 40);
            game.Place(3, 5, 5);
            game.Drop(18, 599, 540);
            game.Frames(10);

            GameBoard board = game.Board;
            Assert.Equal(Animation.NewLevel, board.AnimationState);
            Assert.Equal(19, board.objNewLevel.indIndex);
            Assert.Equal((2, 100, 1.0f), ((int)GameFixture.Get(board, "intLevel"), (int)GameFixture.Get(board, "intNextLevel"), (float)GameFixture.Get(board, "fltFallScalar")));
            // The level change empties the whole board, the 3 of spades included.
            Assert.False(board.objCardGrid[0, 5].isUsed);

            float y = board.objNewCard.Position.Y;
            game.Frames(5);
            // While the level message shows, the falling card does not move.
            Assert.Equal(y, board.objNewCard.Position.Y);
            game.Press(Keys.A);
            Assert.Equal(Animation.None, board.AnimationState);
            Assert.Null(board.objNewLevel);
            Assert.True(board.objNewCard.Position.Y > y);
        }

        [Fact]
        public void StartPausesAndResumes()
        {
            game.NewGame();
            // Enter stands for Start on the keyboard.
            game.Press(Keys.Enter);
            GameBoard board = game.Board;
            Assert.Equal(Animation.Paused, board.AnimationState);
            Assert.Equal(20, board.objPaused.indIndex);

            float y = board.objNewCard.Position.Y;
            game.Frames(5);
            Assert.Equal(y, board.objNewCard.Position.Y);
            game.Press(Keys.Enter);
            Assert.Equal(Animation.None, board.AnimationState);
            Assert.True(board.objNewCard.Position.Y > y);
        }

        [Fact]
        public void AFullColumnEndsTheGameAndAReturnsToTheTitle()
        {
            PokerGame.HighScores = new List<int> { 500, 400, 300, 200, 100 };
            game.NewGame();
            game.Board.intScore = 450;
            for (int y = 0; y < GameBoard.Height; y++)
                game.Place(4, y, y * 9);
            // Card 1 is dropped at the top of the full column.
            game.Drop(1, 599, 0);
            game.Frames(3);

            Assert.True(game.Board.GameOver);
            Assert.Equal(GameState.GameOver, PokerGame.GameState);
            // 450 enters between 500 and 400 and the 100 drops off.
            Assert.Equal(new[] { 500, 450, 400, 300, 200 }, PokerGame.HighScores);
            Color[] shot = game.Screenshot();
            Assert.Equal(game.TextureColor("Textures/game_over_frame"), game.Pixel(shot, 640, 360));

            game.Press(Keys.A);
            game.Frames(1);
            // Started is the state the title screen is shown in, after A on the game-over screen.
            Assert.Equal(GameState.Started, PokerGame.GameState);
            shot = game.Screenshot();
            Assert.Equal(game.TextureColor("Textures/title_frame"), game.Pixel(shot, 100, 100));
            Assert.True(game.Shows(shot, new Rectangle(580, 454, 60, 20), Color.White), "$450");
        }

        [Fact]
        public void BShowsTheTwoHelpPagesThenTheTitle()
        {
            game.ToTitle();
            game.Press(Keys.B);
            game.AssertBackground("Textures/help_frame");
            game.Press(Keys.A);
            game.AssertBackground("Textures/help2_frame");
            game.Press(Keys.X);
            game.AssertBackground("Textures/title_frame");
            Assert.Equal(GameState.Started, PokerGame.GameState);
        }

        [Fact]
        public void XShowsTheCreditsThenTheTitle()
        {
            game.ToTitle();
            game.Press(Keys.X);
            game.AssertBackground("Textures/credits_frame");
            game.Press(Keys.B);
            game.AssertBackground("Textures/title_frame");
        }

        /// <summary>
        /// The game as a player starts it, in a window of its own, closed with Escape.
        /// </summary>
        [Fact]
        public void EscapeClosesTheGame()
        {
            // The built game runs with a save folder of its own, apart from the fixture's.
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "Poker")) { RedirectStandardError = true };
            start.Environment["XDG_DATA_HOME"] = Directory.CreateTempSubdirectory().FullName;
            using (Process poker = Process.Start(start))
            {
                // --sync waits until a visible window with the game's title exists.
                string window = Xdotool("search --sync --onlyvisible --name " + PokerGame.Settings.WindowTitle).Trim();
                // Again until the game reads it: the window can show before its first frame.
                for (int i = 0; i < 40 && !poker.HasExited; i++)
                {
                    Xdotool("keydown --window " + window + " Escape");
                    poker.WaitForExit(500);
                }

                Assert.True(poker.HasExited, "the game closes");
                poker.WaitForExit();
                Assert.Equal(0, poker.ExitCode);
                // A clean exit: code 0 and nothing written to standard error.
                Assert.Equal("", poker.StandardError.ReadToEnd());
            }
        }

        private static string Xdotool(string arguments)
        {
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { RedirectStandardOutput = true }))
            {
                // Standard output is read to its end before the wait, so a full pipe cannot block
                // xdotool.
                string output = xdotool.StandardOutput.ReadToEnd();
                Assert.True(xdotool.WaitForExit(30000));
                return output;
            }
        }

        [Fact]
        public void AltEnterTogglesFullScreenOnceAndTheBackgroundFollowsTheWindow()
        {
            game.ToTitle();
            GraphicsDeviceManager graphics = (GraphicsDeviceManager)GameFixture.Get(game.Game, "graphics");
            // Alt+Enter held for three frames must toggle only once; the frame between releases
            // the keys.
            game.Frames(3, Keys.LeftAlt, Keys.Enter);
            Assert.True(graphics.IsFullScreen);
            game.Frames(1);
            game.Frames(3, Keys.LeftAlt, Keys.Enter);
            Assert.False(graphics.IsFullScreen);

            Resize(graphics, 1200, 600);
            Color[] shot = game.Screenshot();
            Color title = game.TextureColor("Textures/title_frame");
            // 720 high scaled to 600 is 1067 wide, centred in 1200: from x 67 to 1133.
            Assert.Equal(Color.Black, game.Pixel(shot, 30, 300));
            Assert.Equal(title, game.Pixel(shot, 100, 595));
            Assert.Equal(Color.Black, game.Pixel(shot, 1170, 300));

            // The board is scaled and centred with it: its cells, 319 to 949 by 74 to 638, now
            // span 331 to 857 by 61 to 532.
            game.NewGame();
            shot = game.Screenshot();
            // Inside the scaled cells, near their top edge.
            Assert.Equal(game.TextureColor("Textures/empty_cell"), game.Pixel(shot, 400, 66));
            // Below the scaled cells but still inside the frame.
            Assert.Equal(game.TextureColor("Textures/play_frame"), game.Pixel(shot, 900, 560));
            game.ToTitle();
            // Back to 1280x720, so pixel positions in later tests hold.
            Resize(graphics, 1280, 720);
        }

        /// <summary>
        /// Sizes the window as a player's drag does: the device first, then the window's event.
        /// </summary>
        private void Resize(GraphicsDeviceManager graphics, int width, int height)
        {
            game.Run(() =>
            {
                graphics.PreferredBackBufferWidth = width;
                graphics.PreferredBackBufferHeight = height;
                // The device's size changes first, as Resize on the sprite batch reads it.
                graphics.ApplyChanges();
                // Raises ClientSizeChanged through the window's private method, which Screen's
                // handler answers with SpriteBatch.Resize.
                typeof(GameWindow).GetMethod("OnClientSizeChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(game.Game.Window, null);
            });
        }
    }
}
