/*
 * Title screen that, on each update, turns an A, B or X press on any of four gamepads into the
 * next game state. When drawn during the Started state, it also lists the nonzero high scores over
 * the base screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Poker {
	public class TitleScreen : Screen {

		public TitleScreen(Game game, String backgroundImage) : base(game, backgroundImage) {
		}

		SpriteFont font;

		public override void Update(GameTime gameTime) {
			base.Update(gameTime);

			// Reset to None each frame, so with no press the next state is None; because the
			// checks run in order, X overrides B and B overrides A when pressed together.
			GameState nextState = GameState.None;
			// Check if any player wants to start playing
			if (InputHelper.GamePads[PlayerIndex.One].APressed ||
			InputHelper.GamePads[PlayerIndex.Two].APressed ||
			InputHelper.GamePads[PlayerIndex.Three].APressed ||
			InputHelper.GamePads[PlayerIndex.Four].APressed) {
				nextState = GameState.Play;
			}

			// Check for help
			if (InputHelper.GamePads[PlayerIndex.One].BPressed ||
			InputHelper.GamePads[PlayerIndex.Two].BPressed ||
			InputHelper.GamePads[PlayerIndex.Three].BPressed ||
			InputHelper.GamePads[PlayerIndex.Four].BPressed) {
				nextState = GameState.Help;
			}

			if (InputHelper.GamePads[PlayerIndex.One].XPressed ||
			InputHelper.GamePads[PlayerIndex.Two].XPressed ||
			InputHelper.GamePads[PlayerIndex.Three].XPressed ||
			InputHelper.GamePads[PlayerIndex.Four].XPressed) {
				nextState = GameState.Credits;
			}

			PokerGame.NextGameState = nextState;
		}

		public override void Draw(GameTime gameTime) {
			base.Draw(gameTime);
			// The font is loaded on the first draw and reused afterwards.
			if (font == null)
				font = PokerGame.Content.Load<SpriteFont>("SpriteFont1");

			if (PokerGame.HighScores == null || PokerGame.GameState != GameState.Started)
				return;

			SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
			SpriteBatch.DrawString(font, "Highest Earners:", new Vector2(510, 406),
				Color.White);

			for (int i=0;i<5;i++) {
				if (PokerGame.HighScores[i] == 0)
					continue;
				// Zero entries are skipped but keep their slot, so each score sits 24 pixels below
				// the previous index; index 2, for example, is drawn at y 478.
				SpriteBatch.DrawString(font, "$" + PokerGame.HighScores[i], new Vector2(580, 430 + (i*24)),
					Color.White);
			}

			SpriteBatch.End();
		}
	}
}
