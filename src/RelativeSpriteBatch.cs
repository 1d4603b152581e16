/*
 * Draws sprites laid out for a 1280 by 720 screen, scaled to fit the viewport height and centred
 * horizontally.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Poker
{
    public class RelativeSpriteBatch : SpriteBatch
    {
        private const int fullHeight = 720;
        private const int fullWidth = 1280;

        /// <summary>
        /// Static, so every instance shares the values from the latest Resize; Resize must run
        /// again after the viewport changes.
        /// </summary>
        private static float scale;
        private static int offset;

        public RelativeSpriteBatch(GraphicsDevice graphicsDevice)
            : base(graphicsDevice)
        {
            Resize();

            return;
        }

        public void Resize()
        {
            // Example: a 1024 by 768 viewport gives scale 768 / 720 ≈ 1.067 and offset (1024 -
            // 1365.3) / 2, truncated to -170, which crops both sides.
            scale = GraphicsDevice.Viewport.Height / (float)fullHeight;
            offset = (int)((GraphicsDevice.Viewport.Width - fullWidth * scale) / 2.0f);
        }

        /// <summary>
        /// Draws the whole texture tinted with color, scaled and centred as the overload below.
        /// </summary>
        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            Draw(texture, position, null, color);

            return;
        }

        public void Draw(Texture2D texture, Vector2 position, Nullable<Rectangle> source, Color color)
        {
            // Positions are scaled, shifted by offset and truncated to whole pixels, and the
            // texture is scaled by the same factor.
            Draw(texture, new Vector2((int)(position.X * scale + offset), (int)(position.Y * scale)), source, color, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

            return;
        }
    }
}
