/*
 * Shows one feedback banner, such as a poker hand name or a new-level or paused notice, as a
 * texture at a chosen position. The constructor records a row of the static strDeck table and a
 * position. LoadContent must run before Draw, since it fills that table and loads the texture
 * whose content path is in that row. Draw then paints the texture untinted unless the animation
 * state is Breaking or Gone. UpdateStatic advances one pulse value that every instance shares.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Poker {
	public class AddFeedback
	{

		public const int Width = 69;
		public const int Height = 93;
		private const int breakFrameCount = 12;

		// Message List

		private const int LISTSIZE = 52;
		/// <summary>
		/// Column indices into the second dimension of strDeck: display name, short ID and content
		/// path.
		/// </summary>
		private const int STRFLASHNAME = 0;
		private const int STRFLASHID = 1;
		private const int STRFLASHPATH = 2;

		/// <summary>
		/// Starts as None; the Animation property exposes it read-only.
		/// </summary>
		private Animation animation = Animation.None;

		/// <summary>
		/// Static, so one value serves every instance; UpdateStatic sets it from game time, keeping
		/// it between -1 and 1.
		/// </summary>
		private static float pulseFactor;

		public long lngMovementSpeed = 1;

		// Timing

		double animationStart = 0;

		int frame = 0;
		/// <summary>
		/// Row of strDeck that LoadContent reads; buildList fills only rows 0 to 20, so any other
		/// row gives a null name and path.
		/// </summary>
		public int indIndex = 0;

		private bool booUsed = false;

		/// <summary>
		/// Sets the colour to white and records the position and table row; no texture exists until
		/// LoadContent runs.
		/// </summary>
		public AddFeedback(int intCard, float fltX, float fltY) {
			color = Color.White;

			Position = new Vector2(fltX, fltY);

			indIndex = intCard;
		}

		#region Public Properties
		public Animation Animation {
			get { return animation; }
		}

		public Color Color {
			get { return color; }
		}
		#endregion

		#region Public Variables
		public bool Selected;

		private Color color;

		private Vector2 position2D;

		public Vector2 Position {
			get { return position2D; }
			set { position2D = value; }
		}


		public Texture2D texFlashMsg;
		#endregion

		#region Public Methods

		public void Initialize() {
		}

		public void Update(GameTime time) {


		}

		public static void UpdateStatic(GameTime time) {
			// A null time leaves the previous pulse value in place.
			if (time == null)
				return;
			// A sine at 6 radians per second completes one cycle about every 1.05 seconds; at 0.5
			// seconds it yields sin(3), about 0.14.
			pulseFactor = (float)Math.Sin(time.TotalGameTime.TotalSeconds * 6);
		}

		#endregion

		#region Drawing Method
		/// <summary>
		/// Draws the feedback message unless it is breaking or gone.
		/// </summary>
		/// <param name="spriteBatch">The sprite batch to draw with.</param>

		public void Draw(RelativeSpriteBatch spriteBatch) {
			Draw2DCard(spriteBatch);
		}

		private void Draw2DCard(RelativeSpriteBatch spriteBatch) {
			// Messages in the Breaking or Gone state are not drawn at all.
			if (Animation == Animation.Breaking || Animation == Animation.Gone)
				return;

			// Drawn untinted at Position; the stored colour field is not used here.
			spriteBatch.Draw(texFlashMsg, Position, Color.White);
		}

		#endregion

		/// <summary>
		/// Rebuilds the static table on every call, rewriting the same strings, then loads the
		/// texture at the path in row indIndex through the shared content manager.
		/// </summary>
		public void LoadContent() {

			// First build the list of what to load
			buildList();

			// Next load it!
			texFlashMsg = PokerGame.Content.Load<Texture2D>(strDeck[indIndex, STRFLASHPATH]);
			// Gives the loaded texture the display name from the same row.
			texFlashMsg.Name = strDeck[indIndex, STRFLASHNAME];
		}

		/// <summary>
		/// Fills rows 0 to 20: row 0 is the no-message entry, rows 1 to 18 give the horizontal
		/// (odd) and vertical (even) form of each hand from pair up to royal flush, and rows 19 and
		/// 20 are the new-level and paused banners.
		/// </summary>
		private static void buildList() {
			strDeck[0, STRFLASHNAME] = "Nothing";
			strDeck[0, STRFLASHID] = "NOTHING";
			strDeck[0, STRFLASHPATH] = "";

			strDeck[1, STRFLASHNAME] = "Horizontal Pair";
			strDeck[1, STRFLASHID] = "HPAIR";
			strDeck[1, STRFLASHPATH] = "Textures/feedback_pair_h";

			strDeck[2, STRFLASHNAME] = "Vertical Pair";
			strDeck[2, STRFLASHID] = "VPAIR";
			strDeck[2, STRFLASHPATH] = "Textures/feedback_pair_v";

			strDeck[3, STRFLASHNAME] = "Horizontal Two Pair";
			strDeck[3, STRFLASHID] = "H2PAIR";
			strDeck[3, STRFLASHPATH] = "Textures/feedback_twopair_h";

			strDeck[4, STRFLASHNAME] = "Vertical Two Pair";
			strDeck[4, STRFLASHID] = "V2PAIR";
			strDeck[4, STRFLASHPATH] = "Textures/feedback_twopair_v";

			strDeck[5, STRFLASHNAME] = "Horizontal Three of a Kind";
			strDeck[5, STRFLASHID] = "H3KIND";
			strDeck[5, STRFLASHPATH] = "Textures/feedback_threeofkind_h";

			strDeck[6, STRFLASHNAME] = "Vertical Three of a Kind";
			strDeck[6, STRFLASHID] = "V3KIND";
			strDeck[6, STRFLASHPATH] = "Textures/feedback_threeofkind_v";

			strDeck[7, STRFLASHNAME] = "Horizontal Four of a Kind";
			strDeck[7, STRFLASHID] = "H4KIND";
			strDeck[7, STRFLASHPATH] = "Textures/feedback_fourofkind_h";

			strDeck[8, STRFLASHNAME] = "Vertical Four of a Kind";
			strDeck[8, STRFLASHID] = "V4KIND";
			strDeck[8, STRFLASHPATH] = "Textures/feedback_fourofkind_v";

			strDeck[9, STRFLASHNAME] = "Horizontal Straight";
			strDeck[9, STRFLASHID] = "HSTRAIGHT";
			strDeck[9, STRFLASHPATH] = "Textures/feedback_straight_h";

			strDeck[10, STRFLASHNAME] = "Vertical Straight";
			strDeck[10, STRFLASHID] = "VSTRAIGHT";
			strDeck[10, STRFLASHPATH] = "Textures/feedback_straight_v";

			strDeck[11, STRFLASHNAME] = "Horizontal Flush";
			strDeck[11, STRFLASHID] = "HFLUSH";
			strDeck[11, STRFLASHPATH] = "Textures/feedback_flush_h";

			strDeck[12, STRFLASHNAME] = "Vertical Flush";
			strDeck[12, STRFLASHID] = "VFLUSH";
			strDeck[12, STRFLASHPATH] = "Textures/feedback_flush_v";

			strDeck[13, STRFLASHNAME] = "Horizontal Full House";
			strDeck[13, STRFLASHID] = "HFHOUSE";
			strDeck[13, STRFLASHPATH] = "Textures/feedback_fullhouse_h";

			strDeck[14, STRFLASHNAME] = "Vertical Full House";
			strDeck[14, STRFLASHID] = "VFHOUSE";
			strDeck[14, STRFLASHPATH] = "Textures/feedback_fullhouse_v";

			strDeck[15, STRFLASHNAME] = "Horizontal Straight Flush";
			strDeck[15, STRFLASHID] = "HSFLUSH";
			strDeck[15, STRFLASHPATH] = "Textures/feedback_straightflush_h";

			strDeck[16, STRFLASHNAME] = "Vertical Straight Flush";
			strDeck[16, STRFLASHID] = "VSFLUSH";
			strDeck[16, STRFLASHPATH] = "Textures/feedback_straightflush_v";

			strDeck[17, STRFLASHNAME] = "Horizontal Royal Flush";
			strDeck[17, STRFLASHID] = "HRFLUSH";
			strDeck[17, STRFLASHPATH] = "Textures/feedback_royalflush_h";

			strDeck[18, STRFLASHNAME] = "Vertical Royal Flush";
			strDeck[18, STRFLASHID] = "VRFLUSH";
			strDeck[18, STRFLASHPATH] = "Textures/feedback_royalflush_v";

			strDeck[19, STRFLASHNAME] = "New Level";
			strDeck[19, STRFLASHID] = "NEWLEVEL";
			strDeck[19, STRFLASHPATH] = "Textures/feedback_newlevel";

			strDeck[20, STRFLASHNAME] = "Paused";
			strDeck[20, STRFLASHID] = "PAUSED";
			strDeck[20, STRFLASHPATH] = "Textures/feedback_paused";

		}

		/// <summary>
		/// Shared by all instances and sized 52 rows by 3 columns; rows past 20 stay null.
		/// </summary>
		public static string[,] strDeck = new string[LISTSIZE, 3];
	}
}
