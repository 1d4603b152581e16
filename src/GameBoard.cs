/*
 * Runs the board of a falling-card poker game: a 9 by 6 grid of GridCard cells, one falling
 * AddCard steered by any of four gamepads, and the score, level and message overlays. Update
 * dispatches on AnimationState. In play, moveFallingCard shifts the card sideways using the cell
 * that fallingCard computed on the previous frame, and then fallingCard drops the card, slides
 * floating cards down and lands the card in the grid. Every landing passes the grid to Analyzer,
 * which updates the score and a feedback code by ref. levelCheck then picks messages, sounds and
 * fall speed, and may clear the board or end the game. IsGameOver records high scores through XNA
 * storage, and NewGame resets the board for another round.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Text;
using System.IO;
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace Poker
{
    /// <summary>
    /// A grid of cards in the game world
    /// </summary>
    public class GameBoard : DrawableGameComponent
    {
        // Dimensions of grid
        public const int Width = 9;
        /// <summary>
        /// These match the 9 by 6 size of objCardGrid, but the loops below use the literals 9 and
        /// 6, and the edges 8 and 5, rather than these constants.
        /// </summary>
        public const int Height = 6;

        /// <summary>
        /// When true, debugGrid runs after each card lands and after a level change.
        /// </summary>
        public bool BOODEBUGAPP = false;
        public bool BOOTRACEAPP = false;

        /// <summary>
        /// Indexed [column, row]. Column 0 to 8 runs left to right and row 0 (top) to 5 (bottom),
        /// as BoardToScreen places them. After LoadContent each cell holds a GridCard, and an empty
        /// cell is one whose isUsed is false.
        /// </summary>
        public GridCard[,] objCardGrid = new GridCard[9, 6];
        
        // Current state of the board
        internal Animation AnimationState = Animation.None;
        // score text offsets
        private Vector2 scoreOffset = new Vector2(575 + 90, -0);
        /// <summary>
        /// Draw adds these offsets to the screen position of the cursor cell to place the cash,
        /// next-level and level text.
        /// </summary>
        private Vector2 nextscoreOffset = new Vector2(575 + 90, 470);
        private Vector2 nextscoreOffset2 = new Vector2(575 + 90, 517);
        private Vector2 levelOffset = new Vector2(-175, -0);


        // total score
        public int intScore = 0;
        /// <summary>
        /// Feedback code that Analyzer sets by ref. 0 shows nothing, and levelCheck maps codes 1 to
        /// 18, in pairs, to hand sounds. The codes 19 and 20 are passed straight to AddFeedback for
        /// the level and pause messages.
        /// </summary>
        private int intFeedback = 0;
        /// <summary>
        /// Cell, set by Analyzer alongside intFeedback, whose screen position anchors the feedback
        /// message.
        /// </summary>
        private int intGridX = 0;
        private int intGridY = 0;
        /// <summary>
        /// intLevel and intNextLevel are refreshed from Levels by levelCheck and reset to 1 and 10
        /// by IsGameOver. Draw shows both.
        /// </summary>
        private int intLevel = 1;
        private int intNextLevel = 10;
        // Level 1's speed, intLevel * 0.5f, as levelCheck and IsGameOver set it.
        private float fltFallScalar = 0.5f;
        /// <summary>
        /// Set by Down and held until the card lands or snaps. While set, each frame adds
        /// intDropSpeed pixels on top of the normal fall, and cards sliding down in the settle loop
        /// get the same extra speed.
        /// </summary>
        private bool booDropCard = false;
        private int intDropSpeed = 7;
        /// <summary>
        /// objAnalyzer scores the grid after each landing, and objLevel maps a score to a level and
        /// a next-level threshold.
        /// </summary>
        private Analyzer objAnalyzer = new Analyzer();
        private Levels objLevel = new Levels();
        /// <summary>
        /// Cell of the falling card as fallingCard last computed it, with GRIDX as the column and
        /// GRIDY as the row. moveFallingCard reads them on the following frame. GRIDY is -1 while
        /// the card is above the top row.
        /// </summary>
        private int GRIDY = 0;
        private int GRIDX = 0;
        /// <summary>
        /// LeftEdge is the left edge used to turn a card's X into a column; TopEdge is the Y of row
        /// 0 in BoardToScreen.
        /// </summary>
        private const int LeftEdge = 319;
        private const int TopEdge = 74;

        /// <summary>
        /// Set by IsGameOver and cleared only by NewGame. While set, Update does nothing and Draw
        /// hides the score text.
        /// </summary>
        private bool gameOver;
        // x cursor location on grid
        private int cursorX;
        // y cursor location on grid
        private int cursorY;
        // When the score fade has started (to ensure scores don't feed while one is still fading)
        private GameTime scoreFadeStart;
        // How faded score should be, 0.0f being just created
        private float scoreFadeFactor;
        // Total movement of score since it started fading
        private const float scoreFadeDistance = 188;
        // total number of tiles currently selected
        private int totalSelected;
        /// <summary>
        /// The card currently falling. It is replaced by a fresh random card each time one lands in
        /// the grid.
        /// </summary>
        public AddCard objNewCard;
        public AddFeedback objNewFeedback;
        public AddFeedback objNewLevel;
        public AddFeedback objPaused;
		/// <summary>
		/// Loaded in LoadContent; Draw needs it for all score text.
		/// </summary>
		SpriteFont font;
        
        //more gameboard declarations
        private const float FLOBOUNDARY_Y = 543;
        /// <summary>
        /// Both X limits equal the BoardToScreen X of columns 0 and 8 (319 + 8 * 70 = 879).
        /// fallingCard pins the card to them at the edge columns. FLOBOUNDARY_Y above is the lowest
        /// Y a card may reach.
        /// </summary>
        private const float FLOBOUNDARY_X_LEFT = 319;
        private const float FLOBOUNDARY_X_RIGHT = 879;
        /// <summary>
        /// First and last column indices, compared with the falling card's column when pinning it
        /// to the edges.
        /// </summary>
        private const int INTGRIDLEFTBOUNDARY = 0;
        private const int INTGRIDRIGHTBOUNDARY = 8;
        /// <summary>
        /// A feedback message stays on screen until the falling card's Y reaches this value.
        /// </summary>
        private const float FLOFLASHMSG_Y = 20;

        /// <summary>
        /// Constructs a new board
        /// </summary>
        /// <param name="game"></param>
        public GameBoard(Game game)
            : base(game)
        {
            // Runs GridCard's static setup once per board, ahead of LoadContent, which creates the
            // grid cards.
            GridCard.Initialize();
        }


        // loading a new game
        protected override void LoadContent()
        {
            // The font and the first falling card are created before the grid, so Draw has
            // everything it uses once loading finishes.
            font = PokerGame.Content.Load<SpriteFont>("SpriteFont1");
			objNewCard = new AddCard(RandomCard());
            objNewCard.LoadContent();

            // Fills all 54 cells with empty GridCards at their home positions; the falling and
            // settling code assumes every cell is non-null.
            for (int intX = 0; intX < 9; intX++)
            {
                for (int intY = 0; intY < 6; intY++)
                {
                    objCardGrid[intX, intY] = new GridCard();
                    objCardGrid[intX, intY].LoadContent();

                    objCardGrid[intX, intY].Position = BoardToScreen(intX, intY);
                }
            }

            base.LoadContent();
        }


        /// <summary>
        /// Reports the flag that IsGameOver sets and NewGame clears; reading it changes nothing.
        /// </summary>
        public bool GameOver
        {
            get
            {
                if (!gameOver)
                {
                    gameOver = false;
                }
                return gameOver;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // With no time there is nothing to advance, so the frame is skipped, base update
            // included.
            if (gameTime == null)
                return;

            base.Update(gameTime);

            if (!GameOver)
            {
                // update statics once per frame
                // this is used to make all cards animate the same
                // instead of having their own animation count
                GridCard.UpdateStatic(gameTime);

                // The shared animation counters are advanced first, so every card updates against
                // the same frame values.
                foreach (GridCard objCard in objCardGrid)
                {
                    if (objCard != null)
                    {
                        objCard.Update(gameTime);
                    }
                }

                // Only Animation.None moves cards. The NewLevel and Paused states freeze the board
                // until their message is dismissed, and other states fall through unchanged.
                switch (AnimationState)
                {

                    // once level message is cleared, set state to play
                    case Animation.NewLevel:
                        // A on any of the four pads dismisses the level message. The board was
                        // already cleared in levelCheck, so play resumes on an empty grid.
                        if (InputHelper.GamePads[PlayerIndex.One].APressed || InputHelper.GamePads[PlayerIndex.Two].APressed ||
                            InputHelper.GamePads[PlayerIndex.Three].APressed || InputHelper.GamePads[PlayerIndex.Four].APressed)
                        {
                            AnimationState = Animation.None;
                            objNewLevel = null;
                        }
                        break;

                    // once paused message is cleared, set state to play
                    case Animation.Paused:
                        // Start on any pad resumes play; the same button that paused in
                        // fallingCard also unpauses.
                        if (InputHelper.GamePads[PlayerIndex.One].StartPressed || InputHelper.GamePads[PlayerIndex.Two].StartPressed ||
                                   InputHelper.GamePads[PlayerIndex.Three].StartPressed || InputHelper.GamePads[PlayerIndex.Four].StartPressed)
                        {
                            AnimationState = Animation.None;
                            objPaused = null;
                        }
                        break;

                    // Default case, state of game is playing
                    case Animation.None:
                        // Sideways movement runs first and uses the GRIDX and GRIDY stored by the
                        // previous fallingCard call, then fallingCard recomputes them after the
                        // fall.
                        moveFallingCard(objCardGrid, objNewCard);
                        fallingCard();
                        break;

                }

            }

        }

        private void clearBoard()
        {
            // Replaces every cell with a new empty GridCard at its home position, which discards
            // all placed cards. This is used on a level change and on a new game.
            for (int intX = 0; intX < 9; intX++)
            {
                for (int intY = 0; intY < 6; intY++)
                {
                    objCardGrid[intX, intY] = null;
                    objCardGrid[intX, intY] = new GridCard();
                    objCardGrid[intX, intY].LoadContent();
                    objCardGrid[intX, intY].Position = BoardToScreen(intX, intY);
                }
            }
        }

        /// <summary>
        /// Advances the falling card one frame and resolves collisions. When the card's cell is
        /// taken, it snaps to the cell above and lands there. When it reaches the floor, it lands
        /// in the bottom band. Otherwise the settle loop slides floating grid cards down and the
        /// card keeps falling.
        /// </summary>
        private void fallingCard()
        {
            if (InputHelper.GamePads[PlayerIndex.One].StartPressed || InputHelper.GamePads[PlayerIndex.Two].StartPressed ||
                        InputHelper.GamePads[PlayerIndex.Three].StartPressed || InputHelper.GamePads[PlayerIndex.Four].StartPressed)
            {

                // The pause message is created and the state changed, but the rest of this frame
                // still runs, so the card moves once more before Update stops calling this method.
                objPaused = new AddFeedback(20, 323, 264);
                objPaused.LoadContent();

                AnimationState = Animation.Paused;

            }

            // The names are swapped here: intRow holds the column index and intCol the row index
            // (-1 to 5).
            int intRow = getNewCardColumn(objNewCard);
            int intCol = getNewCardRow(objNewCard);

            // A card left of the grid gives a negative column, so it is clamped to 0. For example,
            // an X of 300 gives (300 - 319) / width, which is 0 or less.
            if (intRow < 0)
            {
                intRow = 0;
            }

            if (intRow > 8)
            {
                intRow = 8;
            } 

            // Stored for the next frame's moveFallingCard. GRIDY keeps -1 when the card is above
            // the grid.
            GRIDX = intRow;
            GRIDY = intCol;

            // Keeps the card from drifting past the outer columns; it is pinned only when its
            // column is already the edge one.
            if ((objNewCard.Position.X <= FLOBOUNDARY_X_LEFT) && (intRow == INTGRIDLEFTBOUNDARY))
            {
                objNewCard.Position = new Vector2(FLOBOUNDARY_X_LEFT, objNewCard.Position.Y);
            }

            if ((objNewCard.Position.X >= FLOBOUNDARY_X_RIGHT) && (intRow == INTGRIDRIGHTBOUNDARY))
            {
                objNewCard.Position = new Vector2(FLOBOUNDARY_X_RIGHT, objNewCard.Position.Y);
            }

            // Crude card dropping. Not best way.
            if (InputHelper.GamePads[PlayerIndex.One].DownPressed || InputHelper.GamePads[PlayerIndex.Two].DownPressed ||
                        InputHelper.GamePads[PlayerIndex.Three].DownPressed || InputHelper.GamePads[PlayerIndex.Four].DownPressed)
            {
                booDropCard = true;
            }

            // The drop adds 7 pixels a frame on top of the normal fall. With fltFallScalar at 0.5
            // and a movement speed of 2, a dropping card moves 8 pixels a frame instead of 1.
            if (booDropCard)
            {
                objNewCard.Position = new Vector2(objNewCard.Position.X, objNewCard.Position.Y + intDropSpeed);
            }

            // Move the card
            objNewCard.Position = new Vector2(objNewCard.Position.X, objNewCard.Position.Y + objNewCard.lngMovementSpeed * fltFallScalar);

            // Feedback from the previous landing disappears once the new card falls to Y 20.
            if ((objNewCard.Position.Y >= FLOFLASHMSG_Y) && (objNewFeedback != null))
            {
                objNewFeedback = null;
            }

            // Above the top row there is no cell to collide with, so the card simply keeps
            // falling.
            if (GRIDY == -1)
            {
                
            }
            else
            {
                // The card has entered a cell that is already filled, so it must land one cell
                // higher.
                if (objCardGrid[intRow, intCol].isUsed)
                {
                    // The game ends only when the column's top cell is filled and the card is in
                    // row 0, so there is no room above it.
                    if ((objCardGrid[intRow, 0].isUsed) && (GRIDY == 0))
                    {
                        // Determine GameOver
                        IsGameOver();
                        return;
                    }
                    else
                    {
                        // Row 0 with a filled cell is handled above, so intCol - 1 is at least 0
                        // here. For example, a card in column 2 that reaches the filled cell [2,4]
                        // is snapped to [2,3]'s position and, after falling through, is stored in
                        // [2,3].
                        objNewCard.Position = new Vector2(objCardGrid[intRow, intCol - 1].Position.X, objCardGrid[intRow, intCol - 1].Position.Y);
                        intCol = intCol - 1;
                        booDropCard = false;
                    }
                }
                else
                {

                    // Hit the floor height
                    if (objNewCard.Position.Y >= FLOBOUNDARY_Y)
                    {
                        // The card is clamped to the floor and falls through to be stored at the
                        // row from getNewCardRow, normally 5.
                        objNewCard.Position = new Vector2(objNewCard.Position.X, FLOBOUNDARY_Y);
                        booDropCard = false;
                    }
                    else
                    {
                        // Test for stop on existing cards


                        for (int intY = 5; intY > 0; intY--)
                        {
                            // Scans rows 5 up to 1, and in each row every column. Each empty cell
                            // with a filled cell above it pulls that upper card down a little this
                            // frame, so cards left floating, for example after Analyzer empties
                            // cells, sink one step at a time.
                            for (int intX = 0; intX < 9; intX++)
                            {
                                // If no card underneath AND
                                // there is a card above me THEN
                                if ((!objCardGrid[intX, intY].isUsed) && (objCardGrid[intX, intY - 1].isUsed))
                                {

                                    // Settle card at same rate as the falling speed (for timing)
                                    if (!booDropCard)
                                    {
                                        // Settling cards move at the same per-frame rate as the
                                        // falling card.
                                        objCardGrid[intX, intY - 1].Position = new Vector2(objCardGrid[intX, intY - 1].Position.X,
                                                                                                                       objCardGrid[intX, intY - 1].Position.Y + objCardGrid[intX, intY - 1].lngMovementSpeed * fltFallScalar);
                                    }
                                    else
                                    {
                                        // While Down is held, settling cards also get the extra
                                        // drop speed.
                                        objCardGrid[intX, intY - 1].Position = new Vector2(objCardGrid[intX, intY - 1].Position.X,
                                                                                                                      objCardGrid[intX, intY - 1].Position.Y + objCardGrid[intX, intY - 1].lngMovementSpeed * fltFallScalar + intDropSpeed);
                                    }

                                    // The upper card has reached the lower cell's home Y, so its
                                    // card data moves into the lower cell. Row 5's home Y is 74 +
                                    // 5 * 94 = 544, which is below the 543 floor, so cards sliding
                                    // into the bottom row land through the floor branch instead.
                                    if (objCardGrid[intX, intY - 1].Position.Y >= objCardGrid[intX, intY].Position.Y)
                                    {
                                        // move the card into the card below
                                        objCardGrid[intX, intY - 1].Position = new Vector2(objCardGrid[intX, intY - 1].Position.X, objCardGrid[intX, intY].Position.Y);
                                        // set it as an active card
                                        objCardGrid[intX, intY].isUsed = true;
                                        // set all its properties from the previous (falling) card (texture, suit, num, name)
                                        objCardGrid[intX, intY].getTexture = objCardGrid[intX, intY - 1].getTexture;
                                        objCardGrid[intX, intY].strCardName = objCardGrid[intX, intY - 1].strCardName;
                                        objCardGrid[intX, intY].strCardNum = objCardGrid[intX, intY - 1].strCardNum;
                                        objCardGrid[intX, intY].strCardSuit = objCardGrid[intX, intY - 1].strCardSuit;

                                        // lets nuke the current card
                                        objCardGrid[intX, intY - 1] = null;

                                        // were going to reset the card to it's befor falling position
                                        objCardGrid[intX, intY - 1] = new GridCard();
                                        // The vacated upper cell becomes a fresh empty card back
                                        // at its own home position.
                                        objCardGrid[intX, intY - 1].LoadContent();
                                        objCardGrid[intX, intY - 1].Position = BoardToScreen(intX, intY - 1);

                                        // After placing new card on board, analyze grid
                                        objAnalyzer.analyzeGrid(objCardGrid, ref intScore, ref intFeedback, ref intGridX, ref intGridY);

                                        // Check to see if win and level
                                        levelCheck();

                                        if (this.BOODEBUGAPP)
                                        {
                                            debugGrid();
                                        }

                                    }
                                    else
                                    {

                                        // Hit the floor height
                                        if (objCardGrid[intX, intY - 1].Position.Y >= FLOBOUNDARY_Y)
                                        {
                                            // move the card into the card below
                                            objCardGrid[intX, intY - 1].Position = new Vector2(objCardGrid[intX, intY - 1].Position.X, FLOBOUNDARY_Y);
                                            // set it as an active card
                                            objCardGrid[intX, intY].isUsed = true;
                                            // set all its properties from the previous (falling) card (texture, suit, num, name)
                                            objCardGrid[intX, intY].getTexture = objCardGrid[intX, intY - 1].getTexture;
                                            objCardGrid[intX, intY].strCardName = objCardGrid[intX, intY - 1].strCardName;
                                            objCardGrid[intX, intY].strCardNum = objCardGrid[intX, intY - 1].strCardNum;
                                            objCardGrid[intX, intY].strCardSuit = objCardGrid[intX, intY - 1].strCardSuit;

                                            // lets nuke the current card
                                            objCardGrid[intX, intY - 1] = null;

                                            // were going to reset the card to it's befor falling position
                                            objCardGrid[intX, intY - 1] = new GridCard();
                                            objCardGrid[intX, intY - 1].LoadContent();
                                            objCardGrid[intX, intY - 1].Position = BoardToScreen(intX, intY - 1);

                                            // After placing new card on board, analyze grid
                                            objAnalyzer.analyzeGrid(objCardGrid, ref intScore, ref intFeedback, ref intGridX, ref intGridY);

                                            // Check to see if win and level
                                            levelCheck();

                                            if (this.BOODEBUGAPP)
                                            {
                                                debugGrid();
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        // During the settle pass the falling card is still in the air, so it is
                        // not stored this frame.
                        return;
                    }
                }
                
                // Landing: the target cell takes the falling card's texture and identity and is
                // marked used.
                objCardGrid[intRow, intCol].isUsed = true;

                // grab the properties from falling card
                objCardGrid[intRow, intCol].getTexture = objNewCard.getTexture;
                objCardGrid[intRow, intCol].strCardName = objNewCard.getCardName;
                objCardGrid[intRow, intCol].strCardNum = objNewCard.getCardNum;
                objCardGrid[intRow, intCol].strCardSuit = objNewCard.getCardSuit;

                if (this.BOODEBUGAPP)
                {
                    debugGrid();
                }

                // The old card is dropped before scoring. A new random card is created only after
                // Analyzer and levelCheck have run, so a level change clears the board before the
                // next card appears.
                objNewCard = null;

                // After placing new card on board, analyze grid
                objAnalyzer.analyzeGrid(objCardGrid, ref intScore, ref intFeedback, ref intGridX, ref intGridY);

                // Check to see if win and level
                levelCheck();

                // create a new card
                objNewCard = new AddCard(RandomCard());
                // The new card's start position is set by AddCard and LoadContent.
                objNewCard.LoadContent();
            }
        }

        private void levelCheck()
        {

            // The threshold is refreshed after every landing, even when the level stays the same.
            intNextLevel = objLevel.getNextLevelScore(intScore);

            // A level change shows the message, speeds up the fall and clears the board. The
            // NewLevel state then holds play until A is pressed.
            if (intLevel != objLevel.getLevels(intScore))
            {
                AnimationState = Animation.NewLevel;


                intLevel = objLevel.getLevels(intScore);
                intNextLevel = objLevel.getNextLevelScore(intScore);

                objNewLevel = new AddFeedback(19, 323, 264);
                objNewLevel.LoadContent();

                Sound.Play(SoundEntry.NewLevel);

                // The fall speed grows by 0.5 per level; level 4 gives a scalar of 2.0.
                fltFallScalar = intLevel * 0.5f;

                // After New Level, clear board
                clearBoard();

                // Check to see if game over. 
                // If the level is >= 20, the game will auto end because of the space shrinking any further
                if (intLevel >= 20)
                {
                    // At level 20 or above, the game ends right after the level change.
                    IsGameOver();
                }

                if (this.BOODEBUGAPP)
                {
                    debugGrid();
                }

            }

            // Every cell is snapped back to its home position, which undoes any partial sliding of
            // the settle loop.
            for (int intY = 0; intY < 6; intY++)
            {
                for (int intX = 0; intX < 9; intX++)
                {
                    objCardGrid[intX, intY].Position = BoardToScreen(intX, intY);
                }
            }

            if (intFeedback != 0)
            {
                // The message is placed at the screen position of the cell that Analyzer reported.
                objNewFeedback = new AddFeedback(intFeedback, objCardGrid[intGridX, intGridY].Position.X, objCardGrid[intGridX, intGridY].Position.Y);
                objNewFeedback.LoadContent();

                // Codes come in pairs for each hand, from pair (1, 2) up to royal flush (17, 18).
                // Codes outside 1 to 18 show a message but play no sound.
                if ((intFeedback == 1) || (intFeedback == 2))
                {
                    Sound.Play(SoundEntry.Pair);
                }
                else if ((intFeedback == 3) || (intFeedback == 4))
                {
                    Sound.Play(SoundEntry.TwoPair);
                }
                else if ((intFeedback == 5) || (intFeedback == 6))
                {
                    Sound.Play(SoundEntry.ThreeofaKind);
                }
                else if ((intFeedback == 7) || (intFeedback == 8))
                {
                    Sound.Play(SoundEntry.FourofaKind);
                }
                else if ((intFeedback == 9) || (intFeedback == 10))
                {
                    Sound.Play(SoundEntry.Straight);
                }
                else if ((intFeedback == 11) || (intFeedback == 12))
                {
                    Sound.Play(SoundEntry.Flush);
                }
                else if ((intFeedback == 13) || (intFeedback == 14))
                {
                    Sound.Play(SoundEntry.FullHouse);
                }
                else if ((intFeedback == 15) || (intFeedback == 16))
                {
                    Sound.Play(SoundEntry.StraightFlush);
                }
                else if ((intFeedback == 17) || (intFeedback == 18))
                {
                    Sound.Play(SoundEntry.RoyalFlush);
                } 

                
            }


        }


        // Convert grid coords to screen coords
        public Vector2 BoardToScreen(int x, int y)
        {
            // Columns are 70 pixels apart and rows 94. For example, cell (2, 3) maps to (319 +
            // 140, 74 + 282) = (459, 356).
            return new Vector2(FLOBOUNDARY_X_LEFT + x * 70f, TopEdge + y * 94f);
        }



        // Moves card left and right
        private void moveFallingCard(GridCard[,] objCardGrid, AddCard objNewCard)
        {
            // Has the tile moved this frame.  This is used for tile control.
            bool moved = false;

            // Left on any pad moves the card one step.
            if ((InputHelper.GamePads[PlayerIndex.One].LeftPressed || InputHelper.GamePads[PlayerIndex.Two].LeftPressed ||
                       InputHelper.GamePads[PlayerIndex.Three].LeftPressed || InputHelper.GamePads[PlayerIndex.Four].LeftPressed))
            {

                // Inside the grid, the move is refused at column 0 or when the cell to the left in
                // the same row is filled.
                if (GRIDY >= 0)
                {
                    if ((GRIDX <= 0) || (objCardGrid[GRIDX - 1, GRIDY].isUsed))
                    {
                        // Don't Move
                    }
                    else
                    {
                        moved = MoveTileX(-1);
                    }
                }
                else
                {
                    // Above the grid (GRIDY -1) nothing blocks the move; fallingCard later pins
                    // the card to the outer columns.
                    moved = MoveTileX(-1);
                }

            }

            

            if ((InputHelper.GamePads[PlayerIndex.One].RightPressed || InputHelper.GamePads[PlayerIndex.Two].RightPressed ||
                        InputHelper.GamePads[PlayerIndex.Three].RightPressed || InputHelper.GamePads[PlayerIndex.Four].RightPressed))
            {

                if (GRIDY >= 0)
                {
                    // The right-hand check mirrors the left one, with column 8 as the edge.
                    if ((GRIDX >= 8) || (objCardGrid[GRIDX + 1, GRIDY].isUsed))
                    {
                        // Don't Move
                    }
                    else
                    {
                        moved = MoveTileX(1);
                    }
                }
                else
                {
                    moved = MoveTileX(1);
                }

            }
        }

        /// <summary>
        /// Finds and selects or deselects marbles
        /// </summary>
        private void moveCursor()
        {
            bool xpressed = false;
            bool ypressed = false;

            if ((InputHelper.GamePads[PlayerIndex.One].LeftPressed))
            {
               
            }
            if ((InputHelper.GamePads[PlayerIndex.One].RightPressed))
            {
               
            }
            if ((InputHelper.GamePads[PlayerIndex.One].UpPressed))
            {
               
            }
            if ((InputHelper.GamePads[PlayerIndex.One].DownPressed))
            {
                
            }


            if (xpressed || ypressed)
            {
                FindSelectedMarbles();
            }

        }

        private bool MoveTileX(int direction)
        {
            bool moved = false;
            int intConstantSpace = 1;

            // Shifts the card one texture width plus 1 pixel per step. With a texture 69 pixels
            // wide that step is 70, one column in BoardToScreen. Directions other than -1 and 1
            // leave the card in place.
            if (direction == -1)
            {
                // Move left
                objNewCard.Position = new Vector2(objNewCard.Position.X - objNewCard.getTextureWidth - intConstantSpace, objNewCard.Position.Y);
            }
            else if (direction == 1)
            {
                // Move right
                objNewCard.Position = new Vector2(objNewCard.Position.X + objNewCard.getTextureWidth + intConstantSpace, objNewCard.Position.Y);
            }

            return moved;
        }

        private bool MoveTileY(int direction)
        {
            bool moved = false;
            int intConstantSpace = 1;

            // Direction 1 moves down and -1 moves up; any other value leaves the position
            // unchanged.
            if (direction == 1)
            {
                // Move down
                objNewCard.Position = new Vector2(objNewCard.Position.X, objNewCard.Position.Y + objNewCard.getTextureWidth + intConstantSpace);
            }

            if (direction == -1)
            {
                // Move up
                objNewCard.Position = new Vector2(objNewCard.Position.X, objNewCard.Position.Y - objNewCard.getTextureWidth - intConstantSpace);
            }

            return moved;
        }

        /// <summary>
        /// Finds and selects or deselects marbles
        /// </summary>
        private void FindSelectedMarbles()
        {
            // Every selection is cleared and the count reset before the flood fill starts again
            // from the cursor cell.
            foreach (GridCard card in objCardGrid)
            {
                if (card != null)
                {
                    card.Selected = false;
                }
            }

            totalSelected = 0;

            // Try to find a group of matching marbles starting at the cursor
            SelectMarble(cursorX, cursorY);

        }


        /// <summary>
        /// updates score
        /// </summary>
        /// <param name="intPoints"></param>
        private int Score(int intPoints)
        {

            // Adds the points to the running total and returns the new total.
            intScore = intScore + intPoints;

            return intScore;
        }


        private void SelectMarble(int x, int y)
        {
            // The start cell is selected first and then grown through matching neighbours. A group
            // of only that one cell is undone, so any selection left has at least 2 cards.
            if (objCardGrid[x, y] != null)
            {
                objCardGrid[x, y].Selected = true;
                totalSelected++;
                SelectSurrounding(objCardGrid[x, y].Color, x, y);

                // if you only have 1 card selected undo it
                // 2 is the lowest
                if (totalSelected == 1)
                {
                    objCardGrid[x, y].Selected = false;
                    totalSelected--;
                }
                            }
        }


        private void SelectSurrounding(Color color, int x, int y)
        {
            // Visits the four neighbours that lie inside the 9 by 6 grid.
            if (x < 8) MatchColor(color, x + 1, y);
            if (x > 0) MatchColor(color, x - 1, y);
            if (y < 5) MatchColor(color, x, y + 1);
            if (y > 0) MatchColor(color, x, y - 1);
        }


        private void MatchColor(Color color, int x, int y)
        {
            // Already selected cells are skipped, which stops the recursion from revisiting cells
            // and looping forever. Only cells of exactly the same Color join the group and spread
            // further.
            if ((objCardGrid[x, y] != null) && (!objCardGrid[x, y].Selected))
            {
                if (objCardGrid[x, y].Color == color)
                {
                    totalSelected++;
                    objCardGrid[x, y].Selected = true;
                    SelectSurrounding(color, x, y);
                }
            }
        }

        /// <summary>
        /// Draws the game board and the marbles on it.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void Draw(RelativeSpriteBatch spriteBatch)
        {
            // Without a batch nothing is drawn.
            if (spriteBatch == null)
                return;

            // Empty placeholders are drawn first and used cards second, so placed cards always
            // appear on top.
            foreach (GridCard objCard in objCardGrid)
            {
                if (objCard != null)
                {
                    if (!objCard.isUsed)
                    {
                        objCard.Draw(spriteBatch);
                    }
                }
            }

            foreach (GridCard objCard in objCardGrid)
            {
                if (objCard != null)
                {
                    if (objCard.isUsed)
                    {
                        objCard.Draw(spriteBatch);
                    }
                }
            }



            // The falling card and then the overlays are drawn after the grid, so they sit above
            // it.
            objNewCard.Draw(spriteBatch);

            if (objNewFeedback != null)
            {
                objNewFeedback.Draw(spriteBatch);
            }

            if (objNewLevel != null)
            {
                objNewLevel.Draw(spriteBatch);
            }

            if (objPaused != null)
            {
                objPaused.Draw(spriteBatch);
            }


            if (!GameOver)
            {
                    // All four texts are positioned from the cursor cell. With the cursor at (0,
                    // 0), cash is at (984, 74), the next-level label at (984, 544), its value at
                    // (984, 591) and the level at (144, 74).
                    Vector2 scorePosition = this.BoardToScreen(cursorX, cursorY) + this.scoreOffset;
                    Vector2 nextscorePosition = this.BoardToScreen(cursorX, cursorY) + this.nextscoreOffset;
                    Vector2 nextscorePosition2 = this.BoardToScreen(cursorX, cursorY) + this.nextscoreOffset2;
                    Vector2 levelPosition = this.BoardToScreen(cursorX, cursorY) + this.levelOffset;
                    Color scoreColor = Color.White;
                    // While Breaking, the cash text rises and fades. A scoreFadeFactor of 0.5
                    // lifts it by 94 pixels and sets its alpha to (int)127.5 = 127.
                    if (this.AnimationState == Animation.Breaking)
                    {
                        scorePosition -= new Vector2(0, (scoreFadeFactor * scoreFadeDistance));
                        scoreColor = new Color(255, 255, 255, (int)(255 * (1 - scoreFadeFactor)));
                    }
                    

					spriteBatch.DrawString(font, "Cash: $" + intScore.ToString(), scorePosition, scoreColor);
                    spriteBatch.DrawString(font, "New Level At:", nextscorePosition, scoreColor);
                    spriteBatch.DrawString(font, "$" + intNextLevel.ToString(), nextscorePosition2, scoreColor);
                    spriteBatch.DrawString(font, "Level: " + intLevel.ToString(), levelPosition, scoreColor);

            }
        }

        /// <summary>
        /// Returns a string representing the color of the marbles at each location
        /// on the board.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Builds one line per row, top to bottom, with nine space-separated Color values each,
            // "--null--" for a missing cell and a blank line at the end.
            System.Text.StringBuilder builder = new StringBuilder();

            for (int y = 0; y < 6; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    if (objCardGrid[x, y] == null)
                        builder.Append("--null-- ");
                    else
                        builder.Append(objCardGrid[x, y].Color.ToString() + " ");
                }
                builder.AppendLine();
            }
            builder.AppendLine();
            return builder.ToString();
        }





        // on game over, play the sound, write the high score and reset the level
        private bool IsGameOver()
        {

            // The flag is set at once, so from the next frame Update stops moving cards and Draw
            // hides the score text.
            Sound.Play(SoundEntry.GameOver);
            gameOver = true;

            // High scores are saved only when a storage device has already been chosen.
            if (PokerGame.StorageDevice != null)
            {
                SaveHighScores();
            }

            // A Start pressed during play (the pause) is still pending in NextGameState. Cleared,
            // it no longer ends the game-over screen at once: that waits for a new A or Start.
            PokerGame.NextGameState = GameState.None;
            PokerGame.GameState = GameState.GameOver;

            // The level, threshold and speed go back to level 1 here; the score stays until
            // NewGame resets it.
            intLevel = 1;
            intNextLevel = 10;

            // The reset speed for level 1 is 0.5, as the field starts.
            fltFallScalar = intLevel * 0.5f;

            return true;
        }

        private void SaveHighScores()
        {
            // The score is inserted before the first entry it strictly beats, and the sixth entry
            // is dropped. For example, [50, 40, 30, 20, 10] with a score of 35 becomes [50, 40,
            // 35, 30, 20]. A score equal to an entry goes in after it, and a score that beats none
            // of the 5 is not recorded.
            for (int intHighScore = 0; intHighScore < 5; intHighScore++)
            {
                if (intScore > PokerGame.HighScores[intHighScore])
                {
                    PokerGame.HighScores.Insert(intHighScore, intScore);
                    PokerGame.HighScores.RemoveAt(5);

                    break;
                }
            }


            // With a connected device the file is written right away; the callback accepts a null
            // result and skips the selector step.
            if ((PokerGame.StorageDevice != null) && (PokerGame.StorageDevice.IsConnected))
            {
                SaveHighScoresCallback(null);
            }
            else
            {

                // The selector can only be shown while the Guide is closed, and it then writes the
                // file in its callback.
                if (!Guide.IsVisible)
                {
                    try
                    {
                        StorageDevice.BeginShowSelector(new AsyncCallback(SaveHighScoresCallback), null);
                    }
                    catch
                    {
                        // If the selector cannot be shown, the device is forgotten, so later game
                        // overs skip saving until a device is chosen again.
                        PokerGame.StorageDevice = null;
                    }
                }
            }
        }

        private static StorageContainer OpenContainer(StorageDevice storageDevice, string saveGameName)
        {
            // Blocks until the container is open, then releases the wait handle and returns the
            // container for the caller to dispose.
            IAsyncResult result = storageDevice.BeginOpenContainer(saveGameName, null, null);
            result.AsyncWaitHandle.WaitOne();

            StorageContainer container = storageDevice.EndOpenContainer(result);
            result.AsyncWaitHandle.Close();

            return container;
        }

        private static void SaveHighScoresCallback(IAsyncResult result)
        {
            // Set only when the device selector has completed; a null result keeps the current
            // device.
            if (result != null && result.IsCompleted)
            {
                PokerGame.StorageDevice = StorageDevice.EndShowSelector(result);
            }



            if (PokerGame.StorageDevice != null && PokerGame.StorageDevice.IsConnected)
            {
                using StorageContainer container = OpenContainer(PokerGame.StorageDevice, "RedHotPoker");

                // Reuses the existing high-score file name if one is found, or the default
                // otherwise.
                string[] fileNames = container.GetFileNames("highscores.xml");
                string fileName = fileNames.Length > 0 ? fileNames[0] : "highscores.xml";
                // FileMode.Create truncates any earlier file, so the whole list is written fresh
                // each time.
                Stream highScoreFile = container.OpenFile(fileName, FileMode.Create);
                try
                {
                    XmlSerializer highScoreSerializer =
                        new XmlSerializer(typeof(List<int>));
                    highScoreSerializer.Serialize(highScoreFile, PokerGame.HighScores);
                }
                finally
                {
                    // The stream is disposed even if serialization throws; the using disposes the
                    // container on every path, which commits or releases it.
                    if (highScoreFile != null)
                        highScoreFile.Dispose();
                }
            }
        }



        public void NewGame(GraphicsDevice graphicsDevice)
        {
            // Clears the game-over flag so Update and Draw resume play.
            gameOver = false;
            booDropCard = false;
            // A game ended at level 20 ends under the New Level message; the next starts without.
            AnimationState = Animation.None;
            objNewLevel = null;

            // reset score at the bgin of a new game
            intScore = 0;
            intLevel = 1;
			// Score, level, falling card and board are reset here. The fall speed and next-level
			// score are not; IsGameOver has already set them to level 1's values.
			objNewCard = null;
            

            // create the next falling card
            objNewCard = new AddCard(RandomCard());
            objNewCard.LoadContent();

            // nuke the board
            clearBoard();

			// Runs the base content load again after the reset.
			base.LoadContent();

        }

        // Method picks a random card
        private int RandomCard()
        {
            // A new Random is built on each call. Next(0, 52) returns 0 to 51, every row of
            // AddCard's table, because the upper bound is exclusive.
            Random randNum = new Random();
            int intTemp = randNum.Next(0, 52);
            return intTemp;
        }


        /// <summary>
        /// Integer division gives the column the card's left edge is in. For example, X 459 with a
        /// texture 70 pixels wide gives (459 - 319) / 70 = 2. Values left of the grid can come out
        /// negative, and fallingCard clamps them.
        /// </summary>
        private int getNewCardColumn( AddCard objCard )
        {
            // Locate the column
            return ((int) objCard.Position.X - LeftEdge) / objCard.getTextureWidth;
        }

        /// <summary>
        /// Counts card heights up from the floor at 543: just above the floor is row 5, one more
        /// height up is row 4, and so on. With a height of 94, a Y of 500 is above 449 and gives
        /// row 5. A Y at or above 543 - 6 * height gives -1.
        /// </summary>
        private int getNewCardRow( AddCard objCard )
        {
            if (objCard.Position.Y > (FLOBOUNDARY_Y - objCard.getTextureHeight)) return 5;

            if (objCard.Position.Y > (FLOBOUNDARY_Y - (2 * objCard.getTextureHeight))) return 4;

            if (objCard.Position.Y > (FLOBOUNDARY_Y - (3 * objCard.getTextureHeight))) return 3;

            if (objCard.Position.Y > (FLOBOUNDARY_Y - (4 * objCard.getTextureHeight))) return 2;

            if (objCard.Position.Y > (FLOBOUNDARY_Y - (5 * objCard.getTextureHeight))) return 1;

            if (objCard.Position.Y > (FLOBOUNDARY_Y - (6 * objCard.getTextureHeight))) return 0;

            return -1;

        }

        // DEBUG ONLY
        private void debugGrid()
        {
            for (int intY = 0; intY < 6; intY++)
            {
            }

        }
    }
}
