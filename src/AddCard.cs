using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Poker {
	/// <summary>
	/// The falling card, chosen by indIndex from the shared strDeck table and drawn at Position.
	/// </summary>
	public class AddCard
	{
		// Card List

		private const int LISTSIZE = 52;
		/// <summary>
		/// Column indices into the second dimension of strDeck, which has four columns. The number
		/// and the suit are in Analyzer's notation.
		/// </summary>
		private const int STRCARDNUM = 0;
		private const int STRCARDSUIT = 1;
		private const int STRCARDNAME = 2;
		private const int STRCARDPATH = 3;

		public long lngMovementSpeed = 1;

		public int indIndex = 0;

		/// <summary>
		/// intCard becomes indIndex, so it must name a row of the table, 0 to 51. A new card
		/// starts above the middle column (BoardToScreen(4, 0).X) and above the board's
		/// FLOFLASHMSG_Y, so the last hand's message shows while it falls.
		/// </summary>
		public AddCard(int intCard) {
			Position = new Vector2(599, 0);

			indIndex = intCard;
		}

		#region Public Variables
		private Vector2 position2D;

		public Vector2 Position {
			get { return position2D; }
			set { position2D = value; }
		}

		public Texture2D texCard;
		#endregion

		#region Public Properties
		public int getTextureWidth {
			get { return texCard.Width; }
		}

		public int getTextureHeight {
			get { return texCard.Height; }
		}

		public Texture2D getTexture {
			get { return texCard; }
		}

		public string getCardName {
			get { return strDeck[indIndex, STRCARDNAME]; }
		}

		public string getCardNum {
			get { return strDeck[indIndex, STRCARDNUM]; }
		}

		public string getCardSuit {
			get { return strDeck[indIndex, STRCARDSUIT]; }
		}
		#endregion

		#region Drawing Method
		public void Draw(RelativeSpriteBatch spriteBatch) {
			Draw2DCard(spriteBatch);
		}

		private void Draw2DCard(RelativeSpriteBatch spriteBatch) {
			spriteBatch.Draw(texCard, Position, Color.White);
		}
		#endregion

		/// <summary>
		/// buildList must run before the lookup because strDeck starts out holding only nulls.
		/// </summary>
		public void LoadContent() {

			// First build the list of what to load
			buildList();

			// Next load it!
			texCard = PokerGame.Content.Load<Texture2D>(strDeck[indIndex, STRCARDPATH]);
			// A card's texture carries its name; the empty cell's has a blank one.
			texCard.Name = strDeck[indIndex, STRCARDNAME];
		}

		/// <summary>
		/// Fills the table suit by suit, 13 rows each from 2 up to A: row 0 is the 2 of hearts and
		/// row 51 the ace of spades.
		/// </summary>
		private static void buildList() {
			string[] strNums = { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" };
			string[] strNumNames = { "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Jack", "Queen", "King", "Ace" };
			string[] strSuits = { "H", "D", "C", "S" };
			string[] strSuitNames = { "Hearts", "Diamonds", "Clubs", "Spades" };

			for (int intSuit = 0; intSuit < strSuits.Length; intSuit++) {
				for (int intNum = 0; intNum < strNums.Length; intNum++) {
					int intRow = intSuit * strNums.Length + intNum;
					strDeck[intRow, STRCARDNUM] = strNums[intNum];
					strDeck[intRow, STRCARDSUIT] = strSuits[intSuit];
					strDeck[intRow, STRCARDNAME] = strNumNames[intNum] + " of " + strSuitNames[intSuit];
					strDeck[intRow, STRCARDPATH] = "Textures/card_" + (strNums[intNum] + strSuits[intSuit]).ToLower();
				}
			}
		}

		/// <summary>
		/// The table is static, so every instance reads the same rows, indexed [row, STRCARD
		/// column].
		/// </summary>
		public static string[,] strDeck = new string[LISTSIZE, 4];
	}
}
