using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Poker.Tests
{
    /// <summary>
    /// One PokerGame for all tests, run on a thread of its own, as its GL context belongs to the
    /// thread that made it. The storage stand-in saves into a fresh folder.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public readonly string SaveFolder = Directory.CreateTempSubdirectory().FullName;
        public readonly List<int> StartScores;
        internal PokerGame Game;
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private int shotWidth;

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
            new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
            Run(() =>
            {
                Game = new PokerGame();
                // The game's logic moves per frame, not per second: frames need not wait.
                Game.IsFixedTimeStep = false;
                Game.RunOneFrame();
            });
            StartScores = new List<int>(PokerGame.HighScores);
        }

        /// <summary>
        /// The one highscores.xml in the game's container, under the fresh save folder.
        /// </summary>
        public string ScoreFile
        {
            get { return Directory.GetFiles(Path.Combine(SaveFolder, "SavedGames"), "highscores.xml", SearchOption.AllDirectories).Single(); }
        }

        internal GameBoard Board
        {
            get { return (GameBoard)Get(Get(Game, "mainGame"), "board"); }
        }

        /// <summary>
        /// Runs the action on the game's thread and waits for it.
        /// </summary>
        public void Run(Action action)
        {
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    done.Set();
                });
                done.Wait();
            }
            error?.Throw();
        }

        /// <summary>
        /// Runs frames with the keys held; Keyboard.GetState reads them as a player's.
        /// </summary>
        public void Frames(int count, params Keys[] keys)
        {
            Run(() =>
            {
                SetKeys.Invoke(null, new object[] { new List<Keys>(keys) });
                for (int i = 0; i < count; i++)
                    Game.RunOneFrame();
                SetKeys.Invoke(null, new object[] { new List<Keys>() });
            });
        }

        /// <summary>
        /// One frame with the keys down, then one with them up.
        /// </summary>
        public void Press(params Keys[] keys)
        {
            Frames(1, keys);
            Frames(1);
        }

        /// <summary>
        /// Ends a game in play as a player's ends, with a full middle column, then shows the title.
        /// </summary>
        public void ToTitle()
        {
            if (PokerGame.GameState == GameState.Play)
            {
                Run(() =>
                {
                    Board.AnimationState = Animation.None;
                    for (int y = 0; y < GameBoard.Height; y++)
                        Board.objCardGrid[4, y].isUsed = true;
                    Board.objNewCard.Position = new Vector2(599, 0);
                });
                Frames(1);
            }
            // What a button on the last help page or the credits leads to.
            Run(() =>
            {
                PokerGame.GameState = GameState.Menu;
                typeof(PokerGame).GetMethod("ChangeGameState", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Game, null);
            });
            Frames(1);
        }

        public void NewGame()
        {
            ToTitle();
            Press(Keys.A);
        }

        /// <summary>
        /// Puts the card of AddCard's table row into a cell of the board, as a landing does.
        /// </summary>
        public void Place(int x, int y, int card)
        {
            Run(() =>
            {
                AddCard added = Card(card);
                GridCard cell = Board.objCardGrid[x, y];
                cell.isUsed = true;
                cell.getTexture = added.getTexture;
                cell.strCardNum = added.getCardNum;
                cell.strCardSuit = added.getCardSuit;
            });
        }

        /// <summary>
        /// Makes the card of AddCard's table row the falling one, at the position.
        /// </summary>
        public void Drop(int card, float x, float y)
        {
            Run(() =>
            {
                Board.objNewCard = Card(card);
                Board.objNewCard.Position = new Vector2(x, y);
            });
        }

        private static AddCard Card(int card)
        {
            AddCard added = new AddCard(card);
            added.LoadContent();
            return added;
        }

        /// <summary>
        /// Draws the game into a picture of the window's size, as a frame draws it.
        /// </summary>
        public Color[] Screenshot()
        {
            Color[] pixels = null;
            Run(() =>
            {
                PresentationParameters window = Game.GraphicsDevice.PresentationParameters;
                using (RenderTarget2D target = new RenderTarget2D(Game.GraphicsDevice, window.BackBufferWidth, window.BackBufferHeight))
                {
                    Game.GraphicsDevice.SetRenderTarget(target);
                    typeof(PokerGame).GetMethod("Draw", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Game, new object[] { new GameTime() });
                    Game.GraphicsDevice.SetRenderTarget(null);
                    pixels = new Color[target.Width * target.Height];
                    target.GetData(pixels);
                    shotWidth = target.Width;
                }
            });
            return pixels;
        }

        public Color Pixel(Color[] shot, int x, int y)
        {
            return shot[y * shotWidth + x];
        }

        /// <summary>
        /// True where a pixel of the area has the colour, as text drawn in it has.
        /// </summary>
        public bool Shows(Color[] shot, Rectangle area, Color color)
        {
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (Pixel(shot, x, y) == color)
                        return true;
            return false;
        }

        /// <summary>
        /// Asserts that the screen shown is the one with this background.
        /// </summary>
        public void AssertBackground(string texture)
        {
            Assert.Equal(TextureColor(texture), Pixel(Screenshot(), 100, 100));
        }

        /// <summary>
        /// The colour of a placeholder texture (each is one colour).
        /// </summary>
        public Color TextureColor(string asset)
        {
            Color[] pixel = new Color[1];
            Run(() => PokerGame.Content.Load<Texture2D>(asset).GetData(0, new Rectangle(0, 0, 1, 1), pixel, 0, 1));
            return pixel[0];
        }

        public static object Get(object target, string name)
        {
            return Field(target, name).GetValue(target);
        }

        /// <summary>
        /// A field of the object or of its base classes.
        /// </summary>
        public static FieldInfo Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field;
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        private static readonly MethodInfo SetKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic);

        public void Dispose()
        {
            work.CompleteAdding();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
