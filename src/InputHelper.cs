/*
 * Game component that, on each Update, hands the game to the shared static GamePads so its input
 * state refreshes once per tick.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace Poker
{
    public class InputHelper : GameComponent
    {
        public static GamePads GamePads = new GamePads();

        public InputHelper(Game game) : base(game)
        {
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            GamePads.Update(Game);
        }
    }
}
