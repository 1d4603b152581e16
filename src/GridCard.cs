/*
 * Represents one cell of the play grid as a drawable tile, with a pulsing highlight when selected,
 * a timed break animation, and a separate helper that plays a frame-by-frame animation.
 * UpdateStatic sets one static pulse value per tick, and every instance's Draw reads that value,
 * so it should run before the cells draw. The tile must be assigned, by LoadContent or the
 * getTexture setter, before Draw or the texture accessors run. Break records a start time and
 * switches the state, and later Update calls advance the break frame until it ends. From the
 * moment breaking begins, the card draws nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace Poker
{
    public class GridCard
    {
        public const int Width = 70;
        public const int Height = 94;

        /// <summary>
        /// Seconds a break lasts; Update spreads the breakFrameCount frames evenly across this
        /// span.
        /// </summary>
        public const double BreakTime = 0.5;

        private const int breakFrameCount = 12;
        private static Random random = new Random();

        public string strCardName = "";
        public string strCardSuit = "";
        public string strCardNum = "";
        public long lngMovementSpeed = 3;
        public const int MAXFRAMES = 20;
        public Texture2D[] texFrames = new Texture2D[MAXFRAMES];
        public int intCurFrame = 0;
        /// <summary>
        /// Seconds accumulated since DrawAnimation last advanced intCurFrame; reset to zero on each
        /// advance.
        /// </summary>
        private float floTotalFrameTime = 0;
        public Animation Animation { get { return animation; } }
        /// <summary>
        /// Shared by all cards and kept between -1 and 1 by UpdateStatic, so every selected card
        /// pulses in step.
        /// </summary>
        private static float pulseFactor;

        private Animation animation = Animation.None;
        private double animationStart;
        private int frame;

        public Texture2D tile;
        private Color color;
        public Color Color { get { return color; } }
        private bool booUsed = false;

        private Vector2 position2D;
        public bool Selected;

        public Vector2 Position { get { return position2D; } set { position2D = value; } }

        //construct card
        public GridCard()
        {
            color = Color.White;
            booUsed = false;
        }

        public static void Initialize()
        {
        }

        public void Update(GameTime time)
        {
            if (time != null)
            {
                // Only a breaking card progresses, and Gone and None are left as they are.
                // Example: 0.25 s after Break, frame = 0.25 / 0.5 * 12 = 6; past 0.5 s the state
                // becomes Gone and frame is pinned at 12.
                if (Animation == Animation.Breaking)
                {
                    if (time.TotalGameTime.TotalSeconds - animationStart > BreakTime)
                    {
                        animation = Animation.Gone;
                        frame = breakFrameCount;
                    }
                    else
                    {
                        frame = (int)((time.TotalGameTime.TotalSeconds - animationStart) / BreakTime * breakFrameCount);
                    }
                }
            }
        }

        //update time
        public static void UpdateStatic(GameTime time)
        {
            // sin(t * 6) repeats about every 1.05 s, and Draw uses its absolute value, so the
            // highlight brightens twice per cycle.
            if (time != null)
                pulseFactor = (float)Math.Sin(time.TotalGameTime.TotalSeconds * 6);
        }

        public void Draw(RelativeSpriteBatch spriteBatch)
        {
            Draw2DCard(spriteBatch);
        }

        private void Draw2DCard(RelativeSpriteBatch spriteBatch)
        {
            Color color;
            // Breaking and Gone cards are skipped entirely, so the base tile vanishes as soon as
            // Break is called.
            if (Animation == Animation.Breaking || Animation == Animation.Gone) { return; }

            spriteBatch.Draw(tile, Position, Color.White);
            // Selected cards get a second copy of the tile on top, with alpha |pulseFactor| * 255;
            // a pulseFactor of -0.5 gives alpha 127 after truncation.
            if (Selected)
            {
                if (pulseFactor < 0)
                {
                    color = new Color(255, 255, 255, (int)(-pulseFactor * 255));
                }
                else
                {
                    color = new Color(255, 255, 255, (int)(pulseFactor * 255));
                }
                spriteBatch.Draw(tile, Position, color);
            }
        }

        public void Break(GameTime time)
        {
            if (time != null)
            {
                animationStart = time.TotalGameTime.TotalSeconds;
                animation = Animation.Breaking;
            }
        }

        public void LoadContent()
        {
            tile = PokerGame.Content.Load<Texture2D>("Textures/empty_cell");
            tile.Name = "";
        }

        public void LoadAnimationContent(ref Texture2D[] texFrames, int intFrames, string strContent)
        {
            // Loads intFrames + 1 textures, named strContent followed by 0 through intFrames, so
            // the array needs at least that many slots; MAXFRAMES is 20.
            for (int i = 0; i <= intFrames; i++)
            {
                texFrames[i] = PokerGame.Content.Load<Texture2D>(strContent + i);
            }
        }

        public void DrawAnimation(SpriteBatch theSpriteBatch, Vector2 spritePosition, GameTime gameTime, ref Texture2D[] texFrames, int intFrames, float floFrameDisplayTime)
        {
            if (intCurFrame >= intFrames)
            {
                intCurFrame = 0;
            }

            float totalSeconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
            floTotalFrameTime += totalSeconds;

            // Begins and ends its own batch, so it cannot be called while theSpriteBatch is
            // already between Begin and End.
            theSpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            theSpriteBatch.Draw(texFrames[intCurFrame], spritePosition, Color.White);
            theSpriteBatch.End();

            // The frame advances once the accumulated time exceeds floFrameDisplayTime; leftover
            // time is dropped, not carried into the next frame.
            if (floTotalFrameTime > floFrameDisplayTime)
            {
                this.intCurFrame = this.intCurFrame + 1;
                floTotalFrameTime = 0;
            }

            // A null slot after the advance means the loaded sequence is shorter than the array,
            // so playback restarts at frame 0.
            if (texFrames[intCurFrame] == null)
            {
                intCurFrame = 0;
            }
        }

        public string getTextureName
        {
            get
            {
                return tile.Name;
            }
        }

        public int getTextureWidth
        {
            get
            {
                return tile.Width;
            }
        }

        public int getTextureHeight
        {
            get
            {
                return tile.Height;
            }
        }

        public Texture2D getTexture
        {
            set
            {
                tile = value;
            }
            get
            {
                return tile;
            }
        }

        public Texture2D[] getTextures
        {
            set
            {
                texFrames = value;
            }
            get
            {
                return texFrames;
            }
        }

        public bool isUsed
        {
            get
            {
                return booUsed;
            }
            set
            {
                booUsed = value;
            }
        }
    }
}
