using Microsoft.Xna.Framework;

namespace Poker
{
    /// <summary>
    /// All gamepad connected
    /// </summary>
    public class GamePads
    {
        /// <summary>
        /// Array order must match PlayerIndex One to Four (0 to 3), since the indexer casts the
        /// player straight to int.
        /// </summary>
        readonly GamePadHelper[] gamePads = new GamePadHelper[]
        {
            new GamePadHelper(PlayerIndex.One), new GamePadHelper(PlayerIndex.Two),
            new GamePadHelper(PlayerIndex.Three), new GamePadHelper(PlayerIndex.Four)
        };

        public GamePadHelper this[PlayerIndex player]
        {
            get
            {
                return gamePads[(int)player]; ;
            }
        }

        /// <summary>
        /// Updates the gamePads using the given game
        /// </summary>
        /// <param name="game">The game needed to update</param>
        public void Update(Game game)
        {
            // Updates all four pads on every call, whichever are in use.
            foreach (GamePadHelper g in gamePads)
            {
                g.Update(game);
            }
        }
    }
}
