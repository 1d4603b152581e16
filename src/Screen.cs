using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Poker
{
    /// <summary>
    /// Base of every screen: draws its background in the 1280x720 design space, which
    /// RelativeSpriteBatch scales to the window's height and centres, before the subclass draws on
    /// top.
    /// </summary>
    public class Screen : DrawableGameComponent
    {
        private string backgroundImage;
        private Texture2D background;

        public RelativeSpriteBatch SpriteBatch { get; private set; }

        public Screen(Game game, string backgroundImage) : base(game)
        {
            this.backgroundImage = backgroundImage;
        }

        protected override void LoadContent()
        {
            background = PokerGame.Content.Load<Texture2D>(backgroundImage);
            SpriteBatch = new RelativeSpriteBatch(GraphicsDevice);
            // The window is resizable, and Alt+Enter changes its size too.
            Game.Window.ClientSizeChanged += WindowSizeChanged;
            base.LoadContent();
        }

        private void WindowSizeChanged(object sender, EventArgs e)
        {
            SpriteBatch.Resize();
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch.Begin();
            SpriteBatch.Draw(background, Vector2.Zero, null, Color.White);
            SpriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Releases what LoadContent made.
        /// </summary>
        public void Shutdown()
        {
            Game.Window.ClientSizeChanged -= WindowSizeChanged;
            if (SpriteBatch != null)
                SpriteBatch.Dispose();
        }
    }
}
