using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Poker
{
    /// <summary>
    /// One player's buttons. Each flag is true only in the frame in which its button goes down.
    /// For player one the keyboard counts too: the A, B and X keys, Enter for Start and the arrow
    /// keys for the D-pad.
    /// </summary>
    public class GamePadHelper
    {
        /// <summary>
        /// The buttons read, each with the key that stands for it at index for index.
        /// </summary>
        private static readonly Buttons[] buttons =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Start,
            Buttons.DPadLeft, Buttons.DPadRight, Buttons.DPadUp, Buttons.DPadDown
        };
        private static readonly Keys[] keys =
        {
            Keys.A, Keys.B, Keys.X, Keys.Enter,
            Keys.Left, Keys.Right, Keys.Up, Keys.Down
        };

        private readonly PlayerIndex player;
        private Buttons held;
        private Buttons pressed;

        public GamePadHelper(PlayerIndex player)
        {
            this.player = player;
        }

        public void Update(Game game)
        {
            GamePadState pad = GamePad.GetState(player);
            KeyboardState keyboard = Keyboard.GetState();
            Buttons down = 0;

            for (int i = 0; i < buttons.Length; i++)
            {
                if (pad.IsButtonDown(buttons[i]) || (player == PlayerIndex.One && keyboard.IsKeyDown(keys[i])))
                    down |= buttons[i];
            }

            pressed = down & ~held;
            held = down;
        }

        public bool APressed { get { return (pressed & Buttons.A) != 0; } }
        public bool BPressed { get { return (pressed & Buttons.B) != 0; } }
        public bool XPressed { get { return (pressed & Buttons.X) != 0; } }
        public bool StartPressed { get { return (pressed & Buttons.Start) != 0; } }
        public bool LeftPressed { get { return (pressed & Buttons.DPadLeft) != 0; } }
        public bool RightPressed { get { return (pressed & Buttons.DPadRight) != 0; } }
        public bool UpPressed { get { return (pressed & Buttons.DPadUp) != 0; } }
        public bool DownPressed { get { return (pressed & Buttons.DPadDown) != 0; } }
    }
}
