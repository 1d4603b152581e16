/*
 * Hosts the game loop and holds the static state other classes read: content, settings, score,
 * high scores, and the current and requested game state. The constructor registers five screen
 * components with only the title screen active, plus input and gamer-services components. Each
 * update handles the exit and full-screen keys, turns a Start press on any pad into a request, and
 * hands a pending request to ChangeGameState. ChangeGameState switches which screen is enabled and
 * visible. Initialize fills default high scores, then loads them from or saves them to an XNA
 * storage container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System.IO;
using System.Xml.Serialization;

using Microsoft.Xna.Framework.Storage;

namespace Poker
{
    internal class PokerGame : Game
    {
        /// <summary>
        /// Exposes the game's ContentManager statically so screens can load assets without a
        /// reference to the game, as GameScreen.LoadContent does.
        /// </summary>
        public static ContentManager Content;

        public static Settings Settings = new Settings();

        /// <summary>
        /// The current state; ChangeGameState picks its branch from this value together with
        /// NextGameState and then updates it.
        /// </summary>
        public static GameState GameState = GameState.Started;
        /// <summary>
        /// StorageDevice where we get our saved data from
        /// </summary>
        public static StorageDevice StorageDevice = null;
        /// <summary>
        /// Next state after the current state is done.
        /// </summary>
        public static GameState NextGameState = GameState.None;
        /// <summary>
        /// Previous state before the current state
        /// </summary>
        public static GameState PrevGameState = GameState.None;

        /// <summary>
        /// The player score of the current game
        /// </summary>
        public static int Score;
        /// <summary>
        /// A list with all the highscores
        /// </summary>
        public static List<int> HighScores;        

        GraphicsDeviceManager graphics;

        /// <summary>
        /// Each screen is a component, so Game updates and draws it only while its Enabled and
        /// Visible flags are set; every branch of ChangeGameState that touches the screens turns
        /// one on and the rest off.
        /// </summary>
        GameScreen mainGame;
        TitleScreen splashScreen;
        TitleScreen helpScreen;
        TitleScreen help2Screen;
        TitleScreen creditsScreen;

        InputHelper inputHelper;

        KeyboardState keyState;

        Cue cueGameMusic = null;

        /// <summary>
        /// Window size restored when leaving full screen; starts at the 1280x720 back buffer
        /// requested in the constructor and is overwritten each time full screen is entered.
        /// </summary>
        int previousWindowWidth = 1280;
        int previousWindowHeight = 720;
        
        /// <summary>
        /// Notifies the game that we just went fullscreen, to prevent repeated toggling of fullscreen mode
        /// </summary>
        bool justWentFullScreen;

        /// <summary>
        /// Default constructor
        /// </summary>
        public PokerGame()
        {
            // Must be set before any Load call, since asset names such as "Textures/play_frame"
            // are resolved under this root.
            base.Content.RootDirectory = "Content";
            Content = base.Content;

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            Window.AllowUserResizing = true;

            mainGame = new GameScreen(this, "Textures/play_frame");
            mainGame.Enabled = false;
            mainGame.Visible = false;
            Components.Add(mainGame);

            splashScreen = new TitleScreen(this, "Textures/title_frame");
            splashScreen.Enabled = true;
            splashScreen.Visible = true;
            Components.Add(splashScreen);

            helpScreen = new TitleScreen(this, "Textures/help_frame");
            helpScreen.Enabled = false;
            helpScreen.Visible = false;
            Components.Add(helpScreen);

            help2Screen = new TitleScreen(this, "Textures/help2_frame");
            help2Screen.Enabled = false;
            help2Screen.Visible = false;
            Components.Add(help2Screen);

            creditsScreen = new TitleScreen(this, "Textures/credits_frame");
            creditsScreen.Enabled = false;
            creditsScreen.Visible = false;
            Components.Add(creditsScreen);

            inputHelper = new InputHelper(this);
            // Components update in ascending UpdateOrder, so the minimum value makes input state
            // fresh before any screen reads it in the same frame.
            inputHelper.UpdateOrder = int.MinValue;
            Components.Add(inputHelper);

            // The Guide and StorageDevice selector calls used for high scores depend on the gamer
            // services this component runs.
            Components.Add(new GamerServicesComponent(this));
        }

        /// <summary>
        /// Initializes the game
        /// </summary>
        protected override void Initialize()
        {
            Window.Title = Settings.WindowTitle;

            // Set up before base.Initialize, which initializes the components and triggers content
            // loading.
            Sound.Initialize();
            base.Initialize();

            HighScores = new List<int>();

            // Defaults descend by 100: i = 0..4 gives 500, 400, 300, 200, 100. They remain if no
            // stored file is read, and are what gets written when none exists yet.
            for (int i = 0; i < 5; ++i)
                HighScores.Add(500 - i * 100);

            LoadHighScores();
        }

        #region Highscore

        /// <summary>
        /// Loads preset high scores into the system
        /// </summary>
        private static void LoadHighScores()
        {
            // With a connected device already chosen, the scores load at once on this thread;
            // otherwise the player is asked to pick a device and loading continues in the
            // callback.
            if (StorageDevice != null && StorageDevice.IsConnected == true)
            {
                LoadHighScoresCallback(null);
            }
            else
            {
                // The selector is only shown while the guide overlay is closed; if it is open,
                // nothing happens and the default scores stay.
                if (Guide.IsVisible == false)
                {
                    try
                    {
                        StorageDevice.BeginShowSelector(LoadHighScoresCallback, null);
                    }
                    catch
                    {
                        // A failed selector call leaves no device, so a later call to this method
                        // asks again.
                        StorageDevice = null;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the asynchronous open into a blocking one: the calling thread waits on the handle
        /// until the container is ready, then ends the call and closes the handle.
        /// </summary>
        private static StorageContainer OpenContainer(StorageDevice storageDevice, string saveGameName)
        {
            IAsyncResult c = storageDevice.BeginOpenContainer(saveGameName, null, null);
            c.AsyncWaitHandle.WaitOne();
            StorageContainer Container = storageDevice.EndOpenContainer(c);
            c.AsyncWaitHandle.Close();

            return Container;
        }

        /// <summary>
        /// Serves both paths: called directly with null when a device is already known, or by the
        /// selector with its result, from which the chosen device is taken.
        /// </summary>
        private static void LoadHighScoresCallback(IAsyncResult result)
        {
            if (result != null && result.IsCompleted == true)
            {
                StorageDevice = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
            }
            // Guards both paths, so a missing or disconnected device leaves HighScores as they
            // were.
            if (StorageDevice != null && StorageDevice.IsConnected == true)
            {
                // Loading and first-time creation use the same container and file name; changing
                // either leaves existing saves unread.
                // Disposed at the block's end, freeing the device's container for the next open.
                using StorageContainer Container = OpenContainer(StorageDevice, "RedHotPoker");
                // An existing file replaces the in-memory list; otherwise the current list,
                // normally the defaults, is saved so the file is there next time.
                if (Container.FileExists("highscores.xml") == true)
                {
                    StreamReader fileStream = new StreamReader(Container.OpenFile("highscores.xml", System.IO.FileMode.Open));

                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<int>));
                        // The finally block disposes the reader even when the XML can't be
                        // deserialized, but that exception still leaves the method and HighScores
                        // keeps its previous value.
                        HighScores = (List<int>)serializer.Deserialize(fileStream);
                    }
                    finally
                    {
                        if (fileStream != null)
                            fileStream.Dispose();
                    }
                }
                else
                {
                    Stream fileStream = Container.OpenFile("highscores.xml", System.IO.FileMode.Create);

                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<int>));
                        serializer.Serialize(fileStream, HighScores);
                    }
                    finally
                    {
                        if (fileStream != null)
                            fileStream.Dispose();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Loads the contents of the game
        /// </summary>
        protected override void LoadContent()
        {
            // Look up the graphics device, and also preload it with useful settings
            IGraphicsDeviceService graphicsDeviceService = (IGraphicsDeviceService)Services.GetService(typeof(IGraphicsDeviceService));
            GraphicsDevice.BlendState = BlendState.AlphaBlend;
            GraphicsDevice.BlendState = BlendState.AlphaBlend;
        }

        /// <summary>
        /// Updates the game
        /// </summary>
        /// <param name="gameTime"></param>
        protected override void Update(GameTime gameTime)
        {
            // base.Update runs the components first, input included, so the pad flags read below
            // reflect this frame.
            base.Update(gameTime);
            keyState = Keyboard.GetState();

            // Back on any of the four pads, Alt+F4 or Escape ends the game.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed ||
                GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Pressed ||
                GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Pressed ||
                GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Pressed ||
                AltComboPressed(keyState, Keys.F4) || keyState.IsKeyDown(Keys.Escape))
            {
                Exit();
            }

            // justWentFullScreen latches after a toggle, so holding Alt+Enter across many frames
            // toggles once; releasing Enter clears it and allows the next toggle.
            if ((keyState.IsKeyDown(Keys.LeftAlt) || keyState.IsKeyDown(Keys.RightAlt)) &&
                 keyState.IsKeyDown(Keys.Enter) && justWentFullScreen == false)
            {
                ToggleFullScreen();
                justWentFullScreen = true;
            }

            if (keyState.IsKeyUp(Keys.Enter))
                justWentFullScreen = false;

            // Start on any pad requests the Started state; the request is handled by
            // ChangeGameState below.
            if (InputHelper.GamePads[PlayerIndex.One].StartPressed ||
                InputHelper.GamePads[PlayerIndex.Two].StartPressed ||
                InputHelper.GamePads[PlayerIndex.Three].StartPressed ||
                InputHelper.GamePads[PlayerIndex.Four].StartPressed)
            {

                NextGameState = GameState.Started;
            }

            // None means no request is pending; ChangeGameState clears the request only in the
            // branch that starts play.
            if (NextGameState != GameState.None)
            {
                ChangeGameState();
            }
        }

        /// <summary>
        /// Draw the game screen
        /// </summary>
        /// <param name="gameTime"></param>
        protected override void Draw(GameTime gameTime)
        {
            // Clearing first leaves black wherever the visible screen component drawn by base.Draw
            // doesn't cover.
            graphics.GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }

        /// <summary>
        /// Changes the gameState to the given newGameState
        /// also makes sure there is no old action usable or old textures shown
        /// </summary>
        private void ChangeGameState()
        {
            // Branches are tested in order and the first match wins; some test the current state,
            // some the request, some both. Example: GameState Started with request Play takes the
            // second branch, resets the score, shows only the main game and deals a new game.
            if (GameState == GameState.Menu)
            {
                splashScreen.Enabled = true;
                splashScreen.Visible = true;
                helpScreen.Enabled = false;
                helpScreen.Visible = false;
                help2Screen.Enabled = false;
                help2Screen.Visible = false;
                mainGame.Enabled = false;
                mainGame.Visible = false;
                creditsScreen.Enabled = false;
                creditsScreen.Visible = false;

                GameState = GameState.Started;
            }
            else if (GameState == GameState.Started && NextGameState == GameState.Play)
            {
                Score = 0;

                splashScreen.Enabled = false;
                splashScreen.Visible = false;
                helpScreen.Enabled = false;
                helpScreen.Visible = false;
                help2Screen.Enabled = false;
                help2Screen.Visible = false;
                mainGame.Enabled = true;
                mainGame.Visible = true;
                creditsScreen.Enabled = false;
                creditsScreen.Visible = false;

                // Music starts with the first game only; the stored cue keeps later games from
                // starting it again.
                if (cueGameMusic == null)
                {
                    cueGameMusic = Sound.Play(SoundEntry.GameMusic);
                }

                // A new board is dealt before the state becomes Play.
                mainGame.NewGame();

                GameState = NextGameState;
                NextGameState = GameState.None;
            }
            else if (NextGameState == GameState.Credits)
            {
                splashScreen.Enabled = false;
                splashScreen.Visible = false;
                helpScreen.Enabled = false;
                helpScreen.Visible = false;
                help2Screen.Enabled = false;
                help2Screen.Visible = false;
                mainGame.Enabled = false;
                mainGame.Visible = false;
                creditsScreen.Enabled = true;
                creditsScreen.Visible = true;

                // Credits leaves GameState at Menu, the value the first branch tests.
                GameState = GameState.Menu;
            }
            else if (NextGameState == GameState.Help)
            {
                splashScreen.Enabled = false;
                splashScreen.Visible = false;
                helpScreen.Enabled = true;
                helpScreen.Visible = true;
                help2Screen.Enabled = false;
                help2Screen.Visible = false;
                mainGame.Enabled = false;
                mainGame.Visible = false;
                creditsScreen.Enabled = false;
                creditsScreen.Visible = false;

                // Help shows the first help page and stores Help2, which the following branch
                // tests to show the second page.
                GameState = GameState.Help2;
            }
            else if (GameState == GameState.Help2)
            {
                splashScreen.Enabled = false;
                splashScreen.Visible = false;
                helpScreen.Enabled = false;
                helpScreen.Visible = false;
                help2Screen.Enabled = true;
                help2Screen.Visible = true;
                mainGame.Enabled = false;
                mainGame.Visible = false;
                creditsScreen.Enabled = false;
                creditsScreen.Visible = false;

                // After the second page GameState is Menu, which the first branch tests to bring
                // back the title screen.
                GameState = GameState.Menu;
            }
            else if (GameState == GameState.GameOver && NextGameState == GameState.Started)
            {
                // A Started request from the game-over state only sets Menu here; the screens are
                // switched by the first branch on a later call, since the request is still
                // pending.
                GameState = GameState.Menu;
            }
            else if (GameState == GameState.GameOver)
            {
                GameState = GameState.GameOver;
            }
        }

        /// <summary>
        /// Handles any events caused by the game exiting
        /// </summary>
        /// <param name="sender">The object causing the event</param>
        /// <param name="args">Any custom arguments associated with the event</param>
        protected override void OnExiting(object sender, EventArgs args)
        {
            // Screens and sound shut down before base.OnExiting lets the framework finish exiting.
            splashScreen.Shutdown();
            helpScreen.Shutdown();
            mainGame.Shutdown();
            Sound.Shutdown();

            base.OnExiting(sender, args);
        }

        /// <summary>
        /// Toggles full-screen mode on and off 
        /// </summary>
        private void ToggleFullScreen()
        {
            PresentationParameters pp = graphics.GraphicsDevice.PresentationParameters;

            if (pp.IsFullScreen == true)
            {
                graphics.PreferredBackBufferWidth = previousWindowWidth;
                graphics.PreferredBackBufferHeight = previousWindowHeight;
            }
            else
            {
                // Entering full screen saves the current viewport size and requests the adapter's
                // desktop resolution. Leaving restores the saved size, so a 1024x600 window
                // returns to 1024x600 rather than the desktop size.
                previousWindowWidth = graphics.GraphicsDevice.Viewport.Width;
                previousWindowHeight = graphics.GraphicsDevice.Viewport.Height;
                GraphicsAdapter adapter = graphics.GraphicsDevice.Adapter;
                graphics.PreferredBackBufferWidth = adapter.CurrentDisplayMode.Width;
                graphics.PreferredBackBufferHeight = adapter.CurrentDisplayMode.Height;
            }
            // The preferred sizes are set before toggling so the switch uses them.
            graphics.ToggleFullScreen();
        }

        /// <summary>
        /// True only while the key and either Alt key are held together; used for Alt+F4.
        /// </summary>
        private static bool AltComboPressed(KeyboardState state, Keys key)
        {
            return state.IsKeyDown(key) && (state.IsKeyDown(Keys.LeftAlt) || state.IsKeyDown(Keys.RightAlt));
        }
    }
}
