/*
 * Scores poker hands laid out in straight lines on a card grid. analyzeGrid walks a 9 by 6 grid of
 * GridCard objects row by row. At each cell it tests five-, four-, three- and two-card windows
 * running down and to the right, from royal flush through pair. The first window that forms a hand
 * has its cells replaced by freshly loaded GridCard objects, its points are added to the caller's
 * score, and a feedback code plus the window's start cell are handed back through ref parameters.
 * The straight and flush helpers tally ranks into booCards and suits into intSuits, which persist
 * between calls, so they need those arrays cleared on entry; analyzeGrid clears them after each
 * use.
 */
using System;

namespace Poker
{
    #region COMMENTARY
    /* Struct: Analyzer
     * 
     * Analyzer: Contains methods for analyzing the 
     * grid(2d array) of playing cards on the table.
     *
     * METHODS:
     * public Analyzer(); // constructor
     * 
     * public bool analyzeGrid(); // analyses objCardGrid,
     *                            // determines if cards lead to a
     *                            // poker hand
     * 
     * public hand check methods: used to find straights and flushes.
     * 
    */
    #endregion
    public class Analyzer
    {
    #region MEMBER VARIABLES/CONSTANTS
        #region CLASS CONSTANT VARIABLES
        // Class variables
        public const int INTMAXCARDS = 13;
        /// <summary>
        /// INTMAXCARDS is the number of ranks and INTMAXSUITS the number of suits. Both size the
        /// lookup and tally arrays below and bound the loops that walk them, so an index into
        /// booCards runs 0 to 12 and an index into intSuits runs 0 to 3.
        /// </summary>
        public const int INTMAXSUITS = 4;
        // Class variables
        #endregion
        #region CLASS STATIC VARIABLES
        // String Collections for assessing cards.
        static string[] strCards = new string[INTMAXCARDS];
        /// <summary>
        /// These lookup tables are static, so every Analyzer shares them, and each constructor call
        /// writes the same values again; until the first Analyzer is built every entry is null. A
        /// card's rank index is its position in strCards, so index 0 is "2" and index 12 is "A".
        /// </summary>
        static string[] strSuits = new string[INTMAXSUITS];
        #endregion
        #region NON - CLASS VARIABLES
        // Instantiate objects.
        file_writer objWriter = new file_writer();
        xml_reader objXMLReader = new xml_reader();
        /// <summary>
        /// booCards holds one flag per rank for the five cards under test, set by the straight and
        /// royal tests. Duplicate ranks set the same flag, so five cards with a repeated rank leave
        /// fewer than five flags and cannot make a straight. The checks only ever set flags, so the
        /// array must be all false on entry and is reset with zeroStraightArray.
        /// </summary>
        private bool[] booCards = new bool[INTMAXCARDS];
        /// <summary>
        /// intSuits counts how many of the five cards under test carry each suit, in strSuits
        /// order. The flush checks only add to it, so it must be zero on entry and is reset with
        /// zeroFlushArray.
        /// </summary>
        private int[] intSuits = new int[INTMAXSUITS];
        #endregion
        public bool BOODEBUGAPP = false, BOOTRACEAPP = false;
    #endregion

    #region CONSTRUCTOR DEFAULTS
        /// <summary>
        /// Fills the shared rank and suit tables and starts this instance's rank flags and suit
        /// counts empty, the starting state the straight and flush checks depend on because they
        /// only add to these arrays.
        /// </summary>
        public Analyzer()
        {
        
        // Valid card names.
        strCards[0] = "2";
        // Ranks run from lowest to highest, so consecutive indexes are consecutive ranks; the
        // straight checks depend on this order to find five flags in a row. Card strings are
        // matched with ordinal, case-sensitive string equality, so a card must carry exactly one
        // of these strings, for example "J" and not a lowercase "j".
        strCards[1] = "3";
        strCards[2] = "4";
        strCards[3] = "5";
        strCards[4] = "6";
        strCards[5] = "7";
        strCards[6] = "8";
        strCards[7] = "9";
        strCards[8] = "10";
        strCards[9] = "J";
        strCards[10] = "Q";
        strCards[11] = "K";
        // Ace sits last at index 12, so in the five-in-a-row test it only counts as high; the
        // straights that run through the ace into the low ranks are found by separate patterns
        // that pair index 12 with the low indexes.
        strCards[12] = "A";

        // Clear card flags at start.
        booCards[0] = false;
        booCards[1] = false;
        booCards[2] = false;
        booCards[3] = false;
        booCards[4] = false;
        booCards[5] = false;
        booCards[6] = false;
        booCards[7] = false;
        booCards[8] = false;
        booCards[9] = false;
        booCards[10] = false;
        booCards[11] = false;
        booCards[12] = false;

        // Valid card suits.
        strSuits[0] = "H";
        // This order fixes which slot of intSuits counts which suit: slot 0 counts "H", 1 "D", 2
        // "C" and 3 "S".
        strSuits[1] = "D";
        strSuits[2] = "C";
        strSuits[3] = "S";
        // All four suit counts start at zero so the first flush check sees only its own five
        // cards.
        intSuits[0] = 0;
        intSuits[1] = 0;
        intSuits[2] = 0;
        intSuits[3] = 0;
        }
    #endregion
    #region SCORE VARIABLES
        // Scores.
        // Pair 2 points.
        private int INTPAIRPOINTS = 2;
        // two pair 21 points.
        private int INTTWOPAIRPOINTS = 21;
        // three of a kind 47 points.
        private int INTTHREEOFAKINDPOINTS = 47;
        // straight 255 points
        private int INTSTRAIGHTPOINTS = 255;
        // flush 509 points
        private int INTFLUSHPOINTS = 509;
        // fullhouse 694 points.
        private int INTFULLHOUSE = 694;
        // 4 of a kind 4164 points.
        private int INTFOUROFAKINDPOINTS = 4164;
        // Straight Flushes 
        private int INTSTRAIGHTFLUSH = 72193;
        // Royal Flush 649,740 points.
        private int INTROYALFLUSH = 649740;
        // end scores
    #endregion
    #region grid size
        // grid width,height for now
        private int INTWIDTH = 9;
        /// <summary>
        /// INTWIDTH and INTHEIGHT bound the scan in analyzeGrid. The grid passed in is indexed [x,
        /// y] and must be at least 9 wide and 6 high, or some reads throw IndexOutOfRangeException.
        /// Each window test compares its start against these: a horizontal five-card window may
        /// start only at x 0 to 4 (9 - 5) and a vertical one only at y 0 or 1 (6 - 5), so the last
        /// cell read is at x 8 or y 5.
        /// </summary>
        private int INTHEIGHT = 6;
    #endregion

        // BEGIN: analyzeGrid()
        // param1:  GridCard object 2d array. ( - by reference
        // param2:  int score holder, the hand's points are added.
        //                             ( - by reference
        // param3:  int indicates type of hand feedback
        // param4:  int indicates x grid coordinate
        // param5:  int indicates y grid coordinate. 
        // returns true.
        public bool analyzeGrid(GridCard[,] objCardGrid, ref int intScore, // return pass by reference
                                ref int intFeedback, ref int intGridX, ref int intGridY) // return pass by reference
        {
            // Handle a candidate royal flush.
            bool booCandidateFlush = false;
           
            // calc return values.
            intFeedback = 0;
            // Scans the grid for the first hand and reports it through the ref parameters.
            // intScore is added to, never reset, so the caller keeps a running total. When no hand
            // is found intFeedback stays 0 and the coordinates stay 0, 0; otherwise intFeedback
            // names the hand and its direction, and intGridX, intGridY give the window's top or
            // left cell. Every path returns true, so the caller must read intFeedback, not the
            // return value, to know whether a hand was found.
            intGridX = 0;
            // Feedback codes set below are even for vertical windows and odd for horizontal ones:
            // pair 2/1, two pair 4/3, three of a kind 6/5, four of a kind 8/7, straight 10/9,
            // flush 12/11, full house 14/13, straight flush 16/15, royal flush 18/17.
            intGridY = 0;
            
           
            // loops through grid size. 
            for (int inty = 0; inty < INTHEIGHT; inty++)
            {
                // Rows are scanned top to bottom and, within a row, columns left to right. At each
                // cell every hand is tried from royal flush down to pair, vertical before
                // horizontal. The first match anywhere ends the call, so a lower hand at an
                // earlier cell wins over a higher one later; a pair found in row 0 can be taken
                // before a royal flush that starts in row 1.
                for (int intx = 0; intx < INTWIDTH; intx++)
                {
                    // Vertical check royal flush...
                    // skips first 5 rows, best return values...
                    if (inty <= INTHEIGHT - 5 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx, inty + 1].isUsed == true &&
                        objCardGrid[intx, inty + 2].isUsed == true &&
                        objCardGrid[intx, inty + 3].isUsed == true &&
                        objCardGrid[intx, inty + 4].isUsed == true)
                    {
                        // Set Candidate Royal Flush
                        // this if so we can look through the entire array
                        // for a royal flush..

                        for (int intz = 0; intz < INTMAXCARDS; intz++)
                        {
                            // Each window test runs its bound check first, and && stops at the
                            // first false operand, so cells past the grid edge are never read;
                            // every cell must also have isUsed set, so an unused cell blocks the
                            // hand. Here each of the 13 ranks is flagged when any of the five
                            // cards carries it; the else-if chain only stops comparing once one
                            // card has matched.
                            if (objCardGrid[intx, inty].strCardNum == strCards[intz])
                            {
                                booCards[intz] = true;
                            }
                            else if (objCardGrid[intx, inty + 1].strCardNum == strCards[intz])
                            {
                                booCards[intz] = true;
                            }
                            else if (objCardGrid[intx, inty + 2].strCardNum == strCards[intz])
                            {
                                booCards[intz] = true;
                            }
                            else if (objCardGrid[intx, inty + 3].strCardNum == strCards[intz])
                            {
                                booCards[intz] = true;
                            }
                            else if (objCardGrid[intx, inty + 4].strCardNum == strCards[intz])
                            {
                                booCards[intz] = true;
                            }
                        }

                        // The loop bounds allow only intz = 8 (INTMAXCARDS - 4 is 9), so this
                        // tests exactly the flags for 10, J, Q, K and A.
                        for (int intz = 8; intz < INTMAXCARDS - 4; intz++)
                        {
                            // Only five cards were flagged, so when all five of these flags are
                            // set no other rank and no duplicate can be present.
                            if (booCards[intz] == true && booCards[intz + 1] == true &&
                                booCards[intz + 2] == true && booCards[intz + 3] == true &&
                                booCards[intz + 4] == true)
                            {
                                // The candidate flag lives only for this cell's royal tests and is
                                // reset to false on every path after it is read.
                                booCandidateFlush = true;
                            }                    
                        }

                        // booVertFlushCheck is the left operand, so it runs and adds to intSuits
                        // even when the rank test failed; both branches then clear the tallies. A
                        // royal flush needs both results: the five ranks 10 through A and all five
                        // cards in one suit.
                        if (booVertFlushCheck(objCardGrid, intx, inty) == true &&
                            booCandidateFlush == true)
                        {
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            // Every matched cell is replaced with a newly constructed GridCard and
                            // LoadContent is called on it. The array is shared with the caller, so
                            // the caller's grid sees the new cards; cells outside the window are
                            // left as they are.
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx, inty + 1] = new GridCard();
                            objCardGrid[intx, inty + 1].LoadContent();
                            objCardGrid[intx, inty + 2] = new GridCard();
                            objCardGrid[intx, inty + 2].LoadContent();
                            objCardGrid[intx, inty + 3] = new GridCard();
                            objCardGrid[intx, inty + 3].LoadContent();
                            objCardGrid[intx, inty + 4] = new GridCard();
                            objCardGrid[intx, inty + 4].LoadContent();
                            // Adds the royal flush value, 649740, to the caller's running total.
                            intScore += INTROYALFLUSH;
                            intFeedback = 18;
                            intGridX = intx;
                            intGridY = inty;
                            // Clearing both tallies before returning leaves them empty for the
                            // next call to analyzeGrid, whose checks assume a clean start.
                            zeroFlushArray();
                            zeroStraightArray();
                            booCandidateFlush = false;
                            return true;
                        }
                        else
                        {
                            // For security assure we have no old data.
                            zeroFlushArray();
                            // Clearing on a miss keeps this window's flags and counts from leaking
                            // into the next check, which adds to the same arrays.
                            zeroStraightArray();
                            // Reset so the horizontal royal test at this same cell must earn the
                            // flag from its own ranks rather than the column's.
                            booCandidateFlush = false;
                        }
                    }
                    // Horizontal check.
                    if (intx <= INTWIDTH - 5 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx + 1, inty].isUsed == true &&
                        objCardGrid[intx + 2, inty].isUsed == true &&
                        objCardGrid[intx + 3, inty].isUsed == true &&
                        objCardGrid[intx + 4, inty].isUsed == true)
                    {
                        // Same rank flagging as the vertical royal test, reading along the row
                        // from x to x + 4; the window test already limits x to 0 to 4, so x + 4
                        // stays inside the 9 columns.
                        for (int intz = 0; intz < INTMAXCARDS; intz++)
                        {
                            if (objCardGrid[intx, inty].strCardNum == strCards[intz])
                            {
                                booCards[intz] = true;
                            }
                            else if (objCardGrid[intx + 1, inty].strCardNum == strCards[intz])
                            {
                                booCards[intz] = true;
                            }
                            else if (objCardGrid[intx + 2, inty].strCardNum == strCards[intz])
                            {
                                booCards[intz] = true;
                            }
                            else if (objCardGrid[intx + 3, inty].strCardNum == strCards[intz])
                            {
                                booCards[intz] = true;
                            }
                            else if (objCardGrid[intx + 4, inty].strCardNum == strCards[intz])
                            {
                                booCards[intz] = true;
                            }
                        }

                        // Straight check for candidate royal flush.
                        for (int intz = 8; intz < INTMAXCARDS - 4; intz++)
                        {
                            // Again only intz = 8 runs, testing the flags for 10 through A.
                            if (booCards[intz] == true && booCards[intz + 1] == true &&
                                booCards[intz + 2] == true && booCards[intz + 3] == true &&
                                booCards[intz + 4] == true)
                            {
                                booCandidateFlush = true;
                            }
                        }

                        // The row's suit tally and the candidate flag must both hold; as in the
                        // vertical case, the tallies are cleared on either outcome.
                        if (booHorFlushCheck(objCardGrid, intx, inty) == true &&
                            booCandidateFlush == true)
                        {
                            intScore += INTROYALFLUSH;
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx + 1, inty] = new GridCard();
                            objCardGrid[intx + 1, inty].LoadContent();
                            objCardGrid[intx + 2, inty] = new GridCard();
                            objCardGrid[intx + 2, inty].LoadContent();
                            objCardGrid[intx + 3, inty] = new GridCard();
                            objCardGrid[intx + 3, inty].LoadContent();
                            objCardGrid[intx + 4, inty] = new GridCard();
                            objCardGrid[intx + 4, inty].LoadContent();
                            // 17 marks a horizontal royal flush, one below the vertical code 18.
                            intFeedback = 17;
                            intGridX = intx;
                            intGridY = inty;
                            zeroFlushArray();
                            zeroStraightArray();
                            booCandidateFlush = false;
                            return true;
                        }
                        else
                        {
                            // For security assure we have no old data.
                            zeroFlushArray();
                            zeroStraightArray();
                            // Reset so the flag never carries over to the next cell.
                            booCandidateFlush = false;
                        }
                    }



                    // Vertical check straight flush.
                    // skips first 5 rows, best return values...
                    if (inty <= INTHEIGHT - 5 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx, inty + 1].isUsed == true &&
                        objCardGrid[intx, inty + 2].isUsed == true &&
                        objCardGrid[intx, inty + 3].isUsed == true &&
                        objCardGrid[intx, inty + 4].isUsed == true)
                    {
                        // Should be in range of straight flush.
                        // Test straight flush

                        if (booVertFlushCheck(objCardGrid, intx, inty) == true &&
                            booVertStraightCheck(objCardGrid, intx, inty) == true)
                        {
                            // Reached when both helpers pass on the same five cards: five distinct
                            // consecutive ranks, including the runs through the ace, and a single
                            // suit. A royal flush would also pass both, but at this cell it was
                            // already tested and returned above. Each helper fills its own array
                            // and neither reads the other's.
                            intScore += INTSTRAIGHTFLUSH;
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx, inty + 1] = new GridCard();
                            objCardGrid[intx, inty + 1].LoadContent();
                            objCardGrid[intx, inty + 2] = new GridCard();
                            objCardGrid[intx, inty + 2].LoadContent();
                            objCardGrid[intx, inty + 3] = new GridCard();
                            objCardGrid[intx, inty + 3].LoadContent();
                            objCardGrid[intx, inty + 4] = new GridCard();
                            objCardGrid[intx, inty + 4].LoadContent();
                            // 16 marks a vertical straight flush, which adds 72193.
                            intFeedback = 16;
                            intGridX = intx;
                            intGridY = inty;
                            zeroFlushArray();
                            zeroStraightArray();
                            booCandidateFlush = false;
                            return true;
                        }
                        else
                        {
                            // For security assure we have no old data.
                            zeroFlushArray();
                            // On a miss both tallies are cleared; booCandidateFlush is already
                            // false here because the royal tests reset it on every path.
                            zeroStraightArray();
                        }
                    }

                    // Horizontal check.
                    if (intx <= INTWIDTH - 5 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx + 1, inty].isUsed == true &&
                        objCardGrid[intx + 2, inty].isUsed == true &&
                        objCardGrid[intx + 3, inty].isUsed == true &&
                        objCardGrid[intx + 4, inty].isUsed == true)
                    {
                        // Test straight flush
                        // Only works if we have 5 cards used.
                        if (booHorFlushCheck(objCardGrid, intx, inty) == true &&
                            booHorStraightCheck(objCardGrid, intx, inty) == true)
                        {
                            // Same rule as the vertical straight flush, read along the row; 15
                            // marks the horizontal case.
                            intScore += INTSTRAIGHTFLUSH;
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx + 1, inty] = new GridCard();
                            objCardGrid[intx + 1, inty].LoadContent();
                            objCardGrid[intx + 2, inty] = new GridCard();
                            objCardGrid[intx + 2, inty].LoadContent();
                            objCardGrid[intx + 3, inty] = new GridCard();
                            objCardGrid[intx + 3, inty].LoadContent();
                            objCardGrid[intx + 4, inty] = new GridCard();
                            objCardGrid[intx + 4, inty].LoadContent();
                            intFeedback = 15;
                            intGridX = intx;
                            intGridY = inty;
                            zeroFlushArray();
                            zeroStraightArray();
                            booCandidateFlush = false;
                            return true;
                        }
                        else
                        {
                            // For security assure we have no old data.
                            zeroFlushArray();
                            // Both arrays are cleared on a miss so the flush and straight checks
                            // further down start from empty tallies.
                            zeroStraightArray();
                        }
                    }


                    // Vertical check Four of a kind.
                    if (inty <= INTHEIGHT - 4 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx, inty + 1].isUsed == true &&
                        objCardGrid[intx, inty + 2].isUsed == true &&
                        objCardGrid[intx, inty + 3].isUsed == true)
                    {
                        // Four of a kind needs four adjacent cards of equal rank, starting at rows
                        // 0 to 2 (6 - 4); the pairwise chain makes all four strings equal. This
                        // runs before full house and two pair at the same cell, so a column of
                        // four equal ranks is scored here and never as two pair.
                        if (objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 1].strCardNum &&
                            objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 2].strCardNum &&
                            objCardGrid[intx, inty + 2].strCardNum == objCardGrid[intx, inty + 3].strCardNum)
                        {
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx, inty + 1] = new GridCard();
                            objCardGrid[intx, inty + 1].LoadContent();
                            objCardGrid[intx, inty + 2] = new GridCard();
                            objCardGrid[intx, inty + 2].LoadContent();
                            objCardGrid[intx, inty + 3] = new GridCard();
                            objCardGrid[intx, inty + 3].LoadContent();
                            // Four of a kind adds 4164 with vertical code 8; only the four window
                            // cells are replaced. The tallies are not touched because this test
                            // compares rank strings directly.
                            intScore += INTFOUROFAKINDPOINTS;
                            intFeedback = 8;
                            intGridX = intx;
                            intGridY = inty;
                            return true;
                        }
                    }

                    // Horizontal check.
                    if (intx <= INTWIDTH - 4 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx + 1, inty].isUsed == true &&
                        objCardGrid[intx + 2, inty].isUsed == true &&
                        objCardGrid[intx + 3, inty].isUsed == true)
                    {
                        // Horizontal four-card window, starting at x 0 to 5 (9 - 4), scored with
                        // code 7.
                        if (objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 1, inty].strCardNum &&
                            objCardGrid[intx + 1, inty].strCardNum == objCardGrid[intx + 2, inty].strCardNum &&
                            objCardGrid[intx + 2, inty].strCardNum == objCardGrid[intx + 3, inty].strCardNum)
                        {
                            intScore += INTFOUROFAKINDPOINTS;
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx + 1, inty] = new GridCard();
                            objCardGrid[intx + 1, inty].LoadContent();
                            objCardGrid[intx + 2, inty] = new GridCard();
                            objCardGrid[intx + 2, inty].LoadContent();
                            objCardGrid[intx + 3, inty] = new GridCard();
                            objCardGrid[intx + 3, inty].LoadContent();
                            intFeedback = 7;
                            intGridX = intx;
                            intGridY = inty;
                            return true;
                        }
                    }



                    // Can use fewer scans for the full house.
                    // Vertical check Full House.
                    if (inty <= INTHEIGHT - 5 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx, inty + 1].isUsed == true &&
                        objCardGrid[intx, inty + 2].isUsed == true &&
                        objCardGrid[intx, inty + 3].isUsed == true &&
                        objCardGrid[intx, inty + 4].isUsed == true)
                    {
                        // The ten alternatives cover every way to choose three of the five
                        // positions as the triple, with the other two as the pair: C(5,3) is 10.
                        // For example, ranks K, 4, K, 4, K match the triple at offsets 0, 2, 4
                        // with the pair at 1, 3. The triple's rank is not compared with the
                        // pair's, so five equal ranks would also match, but four of a kind is
                        // tested earlier at this cell and takes such a column first.
                        if ((objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 1].strCardNum &&
                            objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 2].strCardNum &&
                            objCardGrid[intx, inty + 3].strCardNum == objCardGrid[intx, inty + 4].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 1].strCardNum &&
                            objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 3].strCardNum &&
                            objCardGrid[intx, inty + 2].strCardNum == objCardGrid[intx, inty + 4].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 1].strCardNum &&
                            objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 4].strCardNum &&
                            objCardGrid[intx, inty + 2].strCardNum == objCardGrid[intx, inty + 3].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 2].strCardNum &&
                            objCardGrid[intx, inty + 2].strCardNum == objCardGrid[intx, inty + 4].strCardNum &&
                            objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 3].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 3].strCardNum &&
                            objCardGrid[intx, inty + 3].strCardNum == objCardGrid[intx, inty + 4].strCardNum &&
                            objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 2].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 2].strCardNum &&
                            objCardGrid[intx, inty + 2].strCardNum == objCardGrid[intx, inty + 3].strCardNum &&
                            objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 4].strCardNum) ||
                            (objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 2].strCardNum &&
                            objCardGrid[intx, inty + 2].strCardNum == objCardGrid[intx, inty + 3].strCardNum &&
                            objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 4].strCardNum) ||
                            (objCardGrid[intx, inty + 2].strCardNum == objCardGrid[intx, inty + 3].strCardNum &&
                            objCardGrid[intx, inty + 3].strCardNum == objCardGrid[intx, inty + 4].strCardNum &&
                            objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 1].strCardNum) ||
                            (objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 3].strCardNum &&
                            objCardGrid[intx, inty + 3].strCardNum == objCardGrid[intx, inty + 4].strCardNum &&
                            objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 2].strCardNum) ||
                            (objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 2].strCardNum &&
                            objCardGrid[intx, inty + 2].strCardNum == objCardGrid[intx, inty + 4].strCardNum &&
                            objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 3].strCardNum))
                        {
                            // A full house adds 694, and the whole five-card window is replaced.
                            intScore += INTFULLHOUSE;
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx, inty + 1] = new GridCard();
                            objCardGrid[intx, inty + 1].LoadContent();
                            objCardGrid[intx, inty + 2] = new GridCard();
                            objCardGrid[intx, inty + 2].LoadContent();
                            objCardGrid[intx, inty + 3] = new GridCard();
                            objCardGrid[intx, inty + 3].LoadContent();
                            objCardGrid[intx, inty + 4] = new GridCard();
                            objCardGrid[intx, inty + 4].LoadContent();
                            intFeedback = 14;
                            intGridX = intx;
                            intGridY = inty;
                            return true;
                        }
                    }

                    // Horizontal check.
                    if (intx <= INTWIDTH - 5 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx + 1, inty].isUsed == true &&
                        objCardGrid[intx + 2, inty].isUsed == true &&
                        objCardGrid[intx + 3, inty].isUsed == true &&
                        objCardGrid[intx + 4, inty].isUsed == true)
                    {
                        // Same ten triple-and-pair patterns, read along the row from x to x + 4.
                        if ((objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 1, inty].strCardNum &&
                            objCardGrid[intx + 1, inty].strCardNum == objCardGrid[intx + 2, inty].strCardNum &&
                            objCardGrid[intx + 3, inty].strCardNum == objCardGrid[intx + 4, inty].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 1, inty].strCardNum &&
                            objCardGrid[intx + 1, inty].strCardNum == objCardGrid[intx + 3, inty].strCardNum &&
                            objCardGrid[intx + 2, inty].strCardNum == objCardGrid[intx + 4, inty].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 1, inty].strCardNum &&
                            objCardGrid[intx + 1, inty].strCardNum == objCardGrid[intx + 4, inty].strCardNum &&
                            objCardGrid[intx + 2, inty].strCardNum == objCardGrid[intx + 3, inty].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 2, inty].strCardNum &&
                            objCardGrid[intx + 2, inty].strCardNum == objCardGrid[intx + 4, inty].strCardNum &&
                            objCardGrid[intx + 1, inty].strCardNum == objCardGrid[intx + 3, inty].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 3, inty].strCardNum &&
                            objCardGrid[intx + 3, inty].strCardNum == objCardGrid[intx + 4, inty].strCardNum &&
                            objCardGrid[intx + 1, inty].strCardNum == objCardGrid[intx + 2, inty].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 2, inty].strCardNum &&
                            objCardGrid[intx + 2, inty].strCardNum == objCardGrid[intx + 3, inty].strCardNum &&
                            objCardGrid[intx + 1, inty].strCardNum == objCardGrid[intx + 4, inty].strCardNum) ||
                            (objCardGrid[intx + 1, inty].strCardNum == objCardGrid[intx + 2, inty].strCardNum &&
                            objCardGrid[intx + 2, inty].strCardNum == objCardGrid[intx + 3, inty].strCardNum &&
                            objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 4, inty].strCardNum) ||
                            (objCardGrid[intx + 2, inty].strCardNum == objCardGrid[intx + 3, inty].strCardNum &&
                            objCardGrid[intx + 3, inty].strCardNum == objCardGrid[intx + 4, inty].strCardNum &&
                            objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 1, inty].strCardNum) ||
                            (objCardGrid[intx + 1, inty].strCardNum == objCardGrid[intx + 3, inty].strCardNum &&
                            objCardGrid[intx + 3, inty].strCardNum == objCardGrid[intx + 4, inty].strCardNum &&
                            objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 2, inty].strCardNum) ||
                            (objCardGrid[intx + 1, inty].strCardNum == objCardGrid[intx + 2, inty].strCardNum &&
                            objCardGrid[intx + 2, inty].strCardNum == objCardGrid[intx + 4, inty].strCardNum &&
                            objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 3, inty].strCardNum))
                        {
                            intScore += INTFULLHOUSE;
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx + 1, inty] = new GridCard();
                            objCardGrid[intx + 1, inty].LoadContent();
                            objCardGrid[intx + 2, inty] = new GridCard();
                            objCardGrid[intx + 2, inty].LoadContent();
                            objCardGrid[intx + 3, inty] = new GridCard();
                            objCardGrid[intx + 3, inty].LoadContent();
                            objCardGrid[intx + 4, inty] = new GridCard();
                            objCardGrid[intx + 4, inty].LoadContent();
                            // The horizontal full house code is INTMAXCARDS, which is 13, the odd
                            // partner of the vertical code 14.
                            intFeedback = INTMAXCARDS;
                            intGridX = intx;
                            intGridY = inty;
                            return true;
                        }
                    }



                    // Vertical check 5 of a flush...
                    // skips first 5 rows, best return values...
                    if (inty <= INTHEIGHT - 5 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx, inty + 1].isUsed == true &&
                        objCardGrid[intx, inty + 2].isUsed == true &&
                        objCardGrid[intx, inty + 3].isUsed == true &&
                        objCardGrid[intx, inty + 4].isUsed == true)
                    {
                        // still continues if false.
                        if (booVertFlushCheck(objCardGrid, intx, inty) == true)
                        {
                            // Reached when all five cards share a suit; ranks are ignored. A flush
                            // that is also a straight was already scored at this cell as a
                            // straight flush. A flush adds 509.
                            intScore += INTFLUSHPOINTS;
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx, inty + 1] = new GridCard();
                            objCardGrid[intx, inty + 1].LoadContent();
                            objCardGrid[intx, inty + 2] = new GridCard();
                            objCardGrid[intx, inty + 2].LoadContent();
                            objCardGrid[intx, inty + 3] = new GridCard();
                            objCardGrid[intx, inty + 3].LoadContent();
                            objCardGrid[intx, inty + 4] = new GridCard();
                            objCardGrid[intx, inty + 4].LoadContent();
                            intFeedback = 12;
                            intGridX = intx;
                            intGridY = inty;
                            // Only intSuits is cleared here because the flush path never touches
                            // booCards.
                            zeroFlushArray();
                            return true;
                        }
                        else
                        {
                            // For security assure we have no old data.
                            zeroFlushArray();
                        }
                    }

                    // Horizontal check.
                    if (intx <= INTWIDTH - 5 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx + 1, inty].isUsed == true &&
                        objCardGrid[intx + 2, inty].isUsed == true &&
                        objCardGrid[intx + 3, inty].isUsed == true &&
                        objCardGrid[intx + 4, inty].isUsed == true)
                    {
                        // still continues if false.
                        if (booHorFlushCheck(objCardGrid, intx, inty) == true)
                        {
                            // Horizontal flush, code 11; the suit tally is cleared before
                            // returning, as in the vertical case.
                            intScore += INTFLUSHPOINTS;
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx + 1, inty] = new GridCard();
                            objCardGrid[intx + 1, inty].LoadContent();
                            objCardGrid[intx + 2, inty] = new GridCard();
                            objCardGrid[intx + 2, inty].LoadContent();
                            objCardGrid[intx + 3, inty] = new GridCard();
                            objCardGrid[intx + 3, inty].LoadContent();
                            objCardGrid[intx + 4, inty] = new GridCard();
                            objCardGrid[intx + 4, inty].LoadContent();
                            intFeedback = 11;
                            intGridX = intx;
                            intGridY = inty;
                            zeroFlushArray();
                            return true;
                        }
                        else
                        {
                            // For security assure we have no old data.
                            zeroFlushArray();
                        }
                    }


                    // Vertical check 5 of a straight...
                    // skips first 5 rows, best return values...
                    if (inty <= INTHEIGHT - 5 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx, inty + 1].isUsed == true &&
                        objCardGrid[intx, inty + 2].isUsed == true &&
                        objCardGrid[intx, inty + 3].isUsed == true &&
                        objCardGrid[intx, inty + 4].isUsed == true)
                    {
                        // booVertStraightCheck flags the column's ranks in booCards and tests for
                        // a run. The array is cleared on both outcomes so the next straight test
                        // starts empty. A vertical straight adds 255 with code 10.
                        if (booVertStraightCheck(objCardGrid, intx, inty) == true)
                        {
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx, inty + 1] = new GridCard();
                            objCardGrid[intx, inty + 1].LoadContent();
                            objCardGrid[intx, inty + 2] = new GridCard();
                            objCardGrid[intx, inty + 2].LoadContent();
                            objCardGrid[intx, inty + 3] = new GridCard();
                            objCardGrid[intx, inty + 3].LoadContent();
                            objCardGrid[intx, inty + 4] = new GridCard();
                            objCardGrid[intx, inty + 4].LoadContent();
                            intFeedback = 10;
                            intGridX = intx;
                            intGridY = inty;
                            intScore += INTSTRAIGHTPOINTS;
                            zeroStraightArray();
                            return true;
                        }
                        else
                        {
                            // Cleared on a miss too, so the horizontal straight test that follows
                            // starts from empty flags.
                            zeroStraightArray();
                        }
                    }

                    // Horizontal check.
                    if (intx <= INTWIDTH - 5 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx + 1, inty].isUsed == true &&
                        objCardGrid[intx + 2, inty].isUsed == true &&
                        objCardGrid[intx + 3, inty].isUsed == true &&
                        objCardGrid[intx + 4, inty].isUsed == true)
                    {
                        // Same straight test along the row; 9 marks the horizontal case.
                        if (booHorStraightCheck(objCardGrid, intx, inty) == true)
                        {
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx + 1, inty] = new GridCard();
                            objCardGrid[intx + 1, inty].LoadContent();
                            objCardGrid[intx + 2, inty] = new GridCard();
                            objCardGrid[intx + 2, inty].LoadContent();
                            objCardGrid[intx + 3, inty] = new GridCard();
                            objCardGrid[intx + 3, inty].LoadContent();
                            objCardGrid[intx + 4, inty] = new GridCard();
                            objCardGrid[intx + 4, inty].LoadContent();
                            intFeedback = 9;
                            intGridX = intx;
                            intGridY = inty;
                            intScore += INTSTRAIGHTPOINTS;
                            zeroStraightArray();
                            return true;
                        }
                        else
                        {
                            // Cleared so the next cell's straight tests start empty.
                            zeroStraightArray();
                        }
                    }


                    // Vertical check 3 of a kind.
                    if (inty <= INTHEIGHT - 3 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx, inty+1].isUsed == true &&
                        objCardGrid[intx , inty+2].isUsed == true)
                    {
                        // Three of a kind is three adjacent equal ranks in a column, with the
                        // window starting at rows 0 to 3 (6 - 3). Only the three window cells are
                        // replaced; an equal card just outside the window stays on the grid.
                        if (objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty+1].strCardNum &&
                            objCardGrid[intx, inty+1].strCardNum == objCardGrid[intx, inty+2].strCardNum)
                        {
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx, inty + 1] = new GridCard();
                            objCardGrid[intx, inty + 1].LoadContent();
                            objCardGrid[intx, inty + 2] = new GridCard();
                            objCardGrid[intx, inty + 2].LoadContent();
                            intScore += INTTHREEOFAKINDPOINTS;
                            // 6 marks vertical three of a kind, which adds 47.
                            intFeedback = 6;
                            intGridX = intx;
                            intGridY = inty;
                            return true;
                        }
                    }

                    // Horizontal check.
                    if (intx <= INTWIDTH - 3 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx+1, inty].isUsed == true &&
                        objCardGrid[intx+2, inty].isUsed == true)
                    {
                        // Horizontal three-card window, starting at x 0 to 6 (9 - 3), scored with
                        // code 5.
                        if (objCardGrid[intx, inty].strCardNum == objCardGrid[intx+1, inty].strCardNum &&
                            objCardGrid[intx+1, inty].strCardNum == objCardGrid[intx+2, inty].strCardNum)
                        {
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx+1, inty] = new GridCard();
                            objCardGrid[intx+1, inty].LoadContent();
                            objCardGrid[intx+2, inty] = new GridCard();
                            objCardGrid[intx+2, inty].LoadContent();
                            intScore += INTTHREEOFAKINDPOINTS;
                            intFeedback = 5;
                            intGridX = intx;
                            intGridY = inty;
                            return true;
                        }
                    }

                    // 2 Pair check.
                    if (inty <= INTHEIGHT - 4 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx, inty + 1].isUsed == true &&
                        objCardGrid[intx, inty + 2].isUsed == true &&
                        objCardGrid[intx, inty + 3].isUsed == true)
                    {
                        // Four card checks, dropping last 16 possibilities,
                        // by dropping a full house possibility.
                        if ((objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 1].strCardNum &&
                            objCardGrid[intx, inty + 2].strCardNum == objCardGrid[intx, inty + 3].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 2].strCardNum &&
                            objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 3].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx, inty + 3].strCardNum &&
                            objCardGrid[intx, inty + 1].strCardNum == objCardGrid[intx, inty + 2].strCardNum))
                        {
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            // Reached when the four cards split into two equal pairs in one of
                            // three pairings: offsets 0,1 with 2,3; 0,2 with 1,3; or 0,3 with 1,2.
                            // For example 7, 9, 9, 7 matches the third. The two pairs' ranks are
                            // not compared, but four equal ranks were already taken as four of a
                            // kind at this cell, so here the pairs differ.
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx, inty + 1] = new GridCard();
                            objCardGrid[intx, inty + 1].LoadContent();
                            objCardGrid[intx, inty + 2] = new GridCard();
                            objCardGrid[intx, inty + 2].LoadContent();
                            objCardGrid[intx, inty + 3] = new GridCard();
                            objCardGrid[intx, inty + 3].LoadContent();
                            intFeedback = 4;
                            intGridX = intx;
                            intGridY = inty;
                            // Two pair adds 21 with vertical code 4.
                            intScore += INTTWOPAIRPOINTS;
                            return true;
                        }
                    }

                    // Horizontal check.
                    if (intx <= INTWIDTH - 4 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx+1, inty].isUsed == true &&
                        objCardGrid[intx+2, inty].isUsed == true &&
                        objCardGrid[intx+3, inty].isUsed == true)
                    {
                        // Four card checks, dropping last 16 possibilities,
                        // by dropping a full house possibility.
                        if ((objCardGrid[intx, inty].strCardNum == objCardGrid[intx+1, inty].strCardNum &&
                            objCardGrid[intx+2, inty].strCardNum == objCardGrid[intx+3, inty].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx+2, inty].strCardNum &&
                            objCardGrid[intx+1, inty].strCardNum == objCardGrid[intx+3, inty].strCardNum) ||
                            (objCardGrid[intx, inty].strCardNum == objCardGrid[intx+3, inty].strCardNum &&
                            objCardGrid[intx+1, inty].strCardNum == objCardGrid[intx+2, inty].strCardNum))
                        {
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            // Horizontal two pair uses the same three pairings along the row,
                            // starting at x 0 to 5, with code 3.
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx+1, inty] = new GridCard();
                            objCardGrid[intx+1, inty].LoadContent();
                            objCardGrid[intx+2, inty] = new GridCard();
                            objCardGrid[intx+2, inty].LoadContent();
                            objCardGrid[intx+3, inty] = new GridCard();
                            objCardGrid[intx+3, inty].LoadContent();
                            intFeedback = 3;
                            intGridX = intx;
                            intGridY = inty;
                            intScore += INTTWOPAIRPOINTS;
                            return true;
                        }
                    }

                    // check the pair, vertical first
                    if (inty <= INTHEIGHT - 2 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx , inty + 1].isUsed == true)
                    {
                        // check for pair, otherwise move on.
                        if (objCardGrid[intx, inty].strCardNum == objCardGrid[intx , inty + 1].strCardNum)
                        {
                            // A vertical pair is two equal ranks at y and y + 1, with y from 0 to
                            // 4. As the lowest hand it is reached only when nothing above matched
                            // at this cell; it adds 2 points with code 2.
                            intScore += INTPAIRPOINTS;
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx , inty + 1] = new GridCard();
                            objCardGrid[intx , inty + 1].LoadContent();
                            intFeedback = 2;
                            intGridX = intx;
                            intGridY = inty;
                            return true;
                        }
                    }

                    // Horizontal check.
                    if (intx <= INTWIDTH - 2 &&
                        objCardGrid[intx, inty].isUsed == true &&
                        objCardGrid[intx+1, inty].isUsed == true)
                    {
                        // check for pair, otherwise move on.
                        if (objCardGrid[intx, inty].strCardNum == objCardGrid[intx + 1, inty].strCardNum)
                        {
                            // Horizontal pair at x and x + 1, with x from 0 to 7, scored with code
                            // 1. This is the last test at the cell, after which the scan moves on.
                            intScore += INTPAIRPOINTS;
                            // Select our cards and card gameboard.
                            objCardGrid[intx, inty] = new GridCard();
                            objCardGrid[intx, inty].LoadContent();
                            objCardGrid[intx + 1, inty] = new GridCard();
                            objCardGrid[intx + 1, inty].LoadContent();
                            intFeedback = 1;
                            intGridX = intx;
                            intGridY = inty;
                            return true;
                        }
                    }

                } // end INTWIDTH
            } // end INTHEIGHT
            // Falling out of both loops means no window formed a hand: the outputs keep their zero
            // values and intScore is unchanged, yet the method still returns true.
            return true;
        } // END: analyzeGrid()

        #region HAND CHECKS
        // START: booHorStraightCheck()
        public bool booHorStraightCheck(GridCard[,] objCardGrid, int x, int y)
        {
            // Reports whether the five cards from (x, y) to (x + 4, y) hold five consecutive
            // ranks. It flags each card's rank in booCards, then looks for five flags in a row,
            // then checks the four runs that pass through the ace. It only sets flags, so booCards
            // must be all false on entry, and it leaves them set for the caller to clear with
            // zeroStraightArray. The caller must also keep x + 4 inside the grid.
            bool booRetVal = false;
            // For each of the 13 ranks, the flag is set when any of the five cards carries it; a
            // card whose rank string is not in strCards sets no flag.
            for (int intx = 0; intx < INTMAXCARDS; intx++)
            {
                // Horizontal
                if (objCardGrid[x, y].strCardNum == strCards[intx])
                {
                    booCards[intx] = true;
                }
                else if (objCardGrid[x + 1, y].strCardNum == strCards[intx])
                {
                    booCards[intx] = true;
                }
                else if (objCardGrid[x + 2, y].strCardNum == strCards[intx])
                {
                    booCards[intx] = true;
                }
                else if (objCardGrid[x + 3, y].strCardNum == strCards[intx])
                {
                    booCards[intx] = true;
                }
                else if (objCardGrid[x + 4, y].strCardNum == strCards[intx])
                {
                    booCards[intx] = true;
                }
            }

            // Windows start at indexes 0 through 8 (INTMAXCARDS - 4 is 9), so the highest run
            // tested is 10, J, Q, K, A. Example: 6, 7, 8, 9, 10 set flags 4 through 8 and match at
            // intx 4.
            for (int intx = 0; intx < INTMAXCARDS - 4; intx++)
            {
                if (booCards[intx] == true && booCards[intx + 1] == true &&
                    booCards[intx + 2] == true && booCards[intx + 3] == true &&
                    booCards[intx + 4] == true)
                {
                    booRetVal = true;
                }
            }

            // Runs that pass through the ace, with A at index 12 and 2 at index 0: the four
            // patterns are J-Q-K-A-2, Q-K-A-2-3, K-A-2-3-4 and A-2-3-4-5. For example, A, 2, 3, 4,
            // K set flags 0, 1, 2, 11 and 12 and match the third pattern.
            if (booRetVal == false)
            {
                // Possible Ace check 1st card
                if (booCards[0] && booCards[9] && booCards[10] &&
                    booCards[11] && booCards[12] == true)
                {
                    // Each pattern is a plain AND of five flags; the trailing == true applies only
                    // to booCards[12], which is already a bool.
                    booRetVal = true;
                }
                else if (booCards[0] && booCards[1] && booCards[10] &&
                         booCards[11] && booCards[12] == true)
                {
                    booRetVal = true;
                }
                else if (booCards[0] && booCards[1] && booCards[2] &&
                         booCards[11] && booCards[12] == true)
                {
                    booRetVal = true;
                }
                else if (booCards[0] && booCards[1] && booCards[2] &&
                         booCards[3] && booCards[12] == true)
                {
                    booRetVal = true;
                }
                
            }
            
            // booCards comes back still holding this window's flags; analyzeGrid clears it after
            // each call.
            return booRetVal;
        } // END: booHorStraightCheck()
        // START: booVertStraightCheck()
        public bool booVertStraightCheck(GridCard[,] objCardGrid,int x,int y)
        {
            // Same straight test as booHorStraightCheck, but over the column cells (x, y) to (x, y
            // + 4). The same entry and exit rules for booCards apply, and the caller must keep y +
            // 4 inside the grid.
            bool booRetVal = false;
            // Flags each rank that appears anywhere down the column.
            for (int intx = 0; intx < INTMAXCARDS; intx++)
            {
                // Vertical
                if (objCardGrid[x, y].strCardNum == strCards[intx])
                {
                    booCards[intx] = true;
                }
                else if (objCardGrid[x, y + 1].strCardNum == strCards[intx])
                {
                    booCards[intx] = true;
                }
                else if (objCardGrid[x, y + 2].strCardNum == strCards[intx])
                {
                    booCards[intx] = true;
                }
                else if (objCardGrid[x, y + 3].strCardNum == strCards[intx])
                {
                    booCards[intx] = true;
                }
                else if (objCardGrid[x, y + 4].strCardNum == strCards[intx])
                {
                    booCards[intx] = true;
                }
            }
            
            // Five-in-a-row search over start indexes 0 through 8, the same as in the horizontal
            // version.
            for (int intx = 0; intx < INTMAXCARDS - 4; intx++)
            {
                if (booCards[intx] == true && booCards[intx + 1] == true &&
                    booCards[intx + 2] == true && booCards[intx + 3] == true &&
                    booCards[intx + 4] == true)
                {
                    booRetVal = true;
                }
            }
            
            // The four runs through the ace, the same patterns as in the horizontal check.
            if (booRetVal == false)
            {
                // Possible Ace check 1st card
                if (booCards[0] && booCards[9] && booCards[10] &&
                    booCards[11] && booCards[12] == true)
                {
                    booRetVal = true;
                }
                else if (booCards[0] && booCards[1] && booCards[10] &&
                         booCards[11] && booCards[12] == true)
                {
                    booRetVal = true;
                }
                else if (booCards[0] && booCards[1] && booCards[2] &&
                         booCards[11] && booCards[12] == true)
                {
                    booRetVal = true;
                }
                else if (booCards[0] && booCards[1] && booCards[2] &&
                         booCards[3] && booCards[12] == true)
                {
                    booRetVal = true;
                }
                
            }
            
            // booCards is left set; the caller clears it afterwards.
            return booRetVal;
        } 
        // END: booVertStraightCheck()

        // START: booHorFlushCheck()
        // might fail when called without starting object being the first card
        // proceeding as following right to left.
        public bool booHorFlushCheck(GridCard[,] objCardGrid, int x, int y)
        {
            // Reports whether the five cards from (x, y) to (x + 4, y) share one suit. It adds
            // each card's suit to intSuits, then passes when any suit reaches 5. Counts only grow
            // here, so intSuits must be zero on entry; the caller clears it with zeroFlushArray
            // afterwards. Otherwise a later call would add to old counts and could pass with fewer
            // than five matching cards, for example 3 hearts left over plus 2 new ones.
            bool booRetVal = false;
            // Here intx walks the four suits and the inner inty walks the five card offsets, 0 to
            // INTMAXSUITS (4) inclusive. Every branch of the else-if chain tests the same
            // condition, so each card adds at most 1 to each suit's count.
            for (int intx = 0; intx < 4; intx++)
            {
                // Row
                for (int inty = 0; inty <= INTMAXSUITS; inty++)
                {
                    if (objCardGrid[x + inty, y].strCardSuit == strSuits[intx])
                    {
                        intSuits[intx]++;
                    }
                    else if (objCardGrid[x + inty, y].strCardSuit == strSuits[intx])
                    {
                        intSuits[intx]++;
                    }
                    else if (objCardGrid[x + inty, y].strCardSuit == strSuits[intx])
                    {
                        intSuits[intx]++;
                    }
                    else if (objCardGrid[x + inty, y].strCardSuit == strSuits[intx])
                    {
                        intSuits[intx]++;
                    }
                    else if (objCardGrid[x + inty, y].strCardSuit == strSuits[intx])
                    {
                        intSuits[intx]++;
                    }
                }
            }


            // Flush Check
            // Score FlushCheck.
            for (int intx = 0; intx < INTMAXSUITS; intx++)
            {
                // Five of one suit means all five cards match. Example: H, H, H, H, H leave
                // intSuits at {5, 0, 0, 0} and pass; H, H, H, H, D leave {4, 1, 0, 0} and fail.
                if (intSuits[intx] >= 5)
                {
                    booRetVal = true;
                }
            }
            // intSuits comes back still holding this window's counts.
            return booRetVal;
        }    
        // END: booHorFlushCheck()
        // START: booVertFlushCheck()
        public bool booVertFlushCheck(GridCard[,] objCardGrid, int x, int y)
        {
            // Same suit tally as booHorFlushCheck, over the column cells (x, y) to (x, y + 4),
            // with the same need for intSuits to be zero on entry; the caller must keep y + 4
            // inside the grid.
            bool booRetVal = false;
            
            // First Pass
            for (int inty = 0; inty < INTMAXSUITS; inty++)
            {
                // Column
                for (int intx = 0; intx <= 4; intx++)
                {
                    // Here inty walks the four suits and intx the five card offsets, 0 to 4
                    // inclusive; as in the horizontal version, every branch tests the same
                    // condition.
                    if (objCardGrid[x, y + intx].strCardSuit == strSuits[inty])
                    {
                        intSuits[inty]++;
                    }
                    else if (objCardGrid[x, y + intx].strCardSuit == strSuits[inty])
                    {
                        intSuits[inty]++;
                    }
                    else if (objCardGrid[x, y + intx].strCardSuit == strSuits[inty])
                    {
                        intSuits[inty]++;
                    }
                    else if (objCardGrid[x, y + intx].strCardSuit == strSuits[inty])
                    {
                        intSuits[inty]++;
                    }
                    else if (objCardGrid[x, y + intx].strCardSuit == strSuits[inty])
                    {
                        intSuits[inty]++;
                    }
                }
            }
            
            // Flush Check
            // Score FlushCheck.
            for (int intx = 0; intx < INTMAXSUITS; intx++)
            {
                // Passes when a single suit counted all five cards.
                if (intSuits[intx] >= 5)
                {
                    booRetVal = true;
                }
            }

            return booRetVal;
        } // END: booVertFlushCheck()
        #endregion
        #region ZERO STRAIGHT FLUSH CHECK ARRARYS BEGIN
        /// <summary>
        /// Resets the four suit counts that the flush checks add to; analyzeGrid calls it after
        /// every royal, straight flush and flush test, on a hit or a miss. The literal 4 equals
        /// INTMAXSUITS.
        /// </summary>
        public void zeroFlushArray()
        {
            for (int inti = 0; inti < 4; inti++)
            {
                intSuits[inti] = 0;
            }
        }
        /// <summary>
        /// Clears all 13 rank flags set by the straight and royal tests, so the next window starts
        /// with none.
        /// </summary>
        public void zeroStraightArray()
        {
            for (int inti = 0; inti < INTMAXCARDS; inti++)
            {
                booCards[inti] = false;
            }
        }
        #endregion

    } // END: class
} // end namespace
