/*
 * Runs the poker table as a screen component. Each update advances the board, and each draw
 * renders it inside one alpha-blended sprite batch. Once the board reports the game finished, a
 * game-over frame is drawn over it. While the game is over, an A press on any of the four pads
 * sets PokerGame.NextGameState to Started. NewGame resets the board for the graphics device.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Poker
{
    class GameScreen : Screen
    {
        GameBoard board;

        Texture2D gameOver;

        public GameScreen(Game game, string backgroundImage) : base(game, backgroundImage)
        {
            // Built in the constructor so it exists before Initialize, which forwards to it only
            // after the base screen has initialized.
            board = new GameBoard(Game);
        }

        public override void Initialize()
        {
            base.Initialize();
            board.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            board.Update(gameTime);

            // All four pads are checked, so any player can dismiss the game-over frame.
            if (board.GameOver && (InputHelper.GamePads[PlayerIndex.One].APressed ||
                InputHelper.GamePads[PlayerIndex.Two].APressed ||InputHelper.GamePads[PlayerIndex.Three].APressed ||
                InputHelper.GamePads[PlayerIndex.Four].APressed))
            {
                PokerGame.NextGameState = GameState.Started;
            }
        }

        protected override void LoadContent()
        {
            gameOver = PokerGame.Content.Load<Texture2D>("Textures/game_over_frame");
            base.LoadContent();
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            board.Draw(SpriteBatch);
            if (board.GameOver)
            {
                // Drawn after the board in a deferred batch, so it lands on top; the position is
                // in the 1280x720 design space.
                SpriteBatch.Draw(gameOver, new Vector2(323, 264), Color.White);
            }
            SpriteBatch.End();
        }

        public void NewGame()
        {
            board.NewGame(GraphicsDevice);
        }
    }
}
