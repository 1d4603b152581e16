/*
 * Maps a score to a level from 1 to 20 and to the score needed for the next level, using a fixed
 * table of thresholds. Both methods test the thresholds from highest to lowest and return at the
 * first one the score reaches, so the tests must stay in descending order. INTLEVEL21CAP is used
 * only as the target once level 20 is reached, and no score yields level 21.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace Poker
{
    public class Levels
    {
        /// <summary>
        /// Each INTLEVELnCAP is the lowest score at level n. Level 1 has no constant and covers
        /// every score below 10, including negative ones.
        /// </summary>
        public const int INTLEVEL21CAP =  2100000;
        public const int INTLEVEL20CAP =  1100000;
        public const int INTLEVEL19CAP =  1000000;
        public const int INTLEVEL18CAP =   900000;
        public const int INTLEVEL17CAP =   800000;
        public const int INTLEVEL16CAP =   700000;
        public const int INTLEVEL15CAP =   600000;
        public const int INTLEVEL14CAP =   500000;
        public const int INTLEVEL13CAP =   250000;
        public const int INTLEVEL12CAP =   120000;
        public const int INTLEVEL11CAP =    60000;
        public const int INTLEVEL10CAP =    40000;
        public const int INTLEVEL9CAP =     20000;
        public const int INTLEVEL8CAP =     10000;
        public const int INTLEVEL7CAP =      7500;
        public const int INTLEVEL6CAP =      5000;
        public const int INTLEVEL5CAP =      2500;
        public const int INTLEVEL4CAP =      1000;
        public const int INTLEVEL3CAP =       100;
        public const int INTLEVEL2CAP =        10;
    

        public Levels()
        {
        }

        public int getLevels(int intScore)
        {
            // Example: 2499 fails every test down to INTLEVEL4CAP (1000) and returns 4, while 2500
            // stops at INTLEVEL5CAP and returns 5.
            if( intScore >= INTLEVEL20CAP ) { return 20; }
            else
            if( intScore >= INTLEVEL19CAP ) { return 19; }
            else
            if( intScore >= INTLEVEL18CAP ) { return 18; }
            else
            if( intScore >= INTLEVEL17CAP ) { return 17; }
            else
            if( intScore >= INTLEVEL16CAP ) { return 16; }
            else
            if( intScore >= INTLEVEL15CAP ) { return 15; }
            else
            if( intScore >= INTLEVEL14CAP ) { return 14; }
            else
            if( intScore >= INTLEVEL13CAP ) { return 13; }
            else
            if( intScore >= INTLEVEL12CAP ) { return 12; }
            else
            if( intScore >= INTLEVEL11CAP ) { return 11; }
            else
            if( intScore >= INTLEVEL10CAP ) { return 10; }
            else
            if( intScore >= INTLEVEL9CAP ) { return 9; }
            else
            if( intScore >= INTLEVEL8CAP ) { return 8; }
            else
            if( intScore >= INTLEVEL7CAP ) { return 7; }
            else
            if( intScore >= INTLEVEL6CAP ) { return 6; }
            else
            if( intScore >= INTLEVEL5CAP ) { return 5; }
            else
            if( intScore >= INTLEVEL4CAP ) { return 4; }
            else
            if( intScore >= INTLEVEL3CAP ) { return 3; }
            else
            if( intScore >= INTLEVEL2CAP ) { return 2; }
            else
            return 1;
        }

        /// <summary>
        /// Returns the threshold of the level above the one getLevels gives for the same score, so
        /// the two chains must keep identical tests to stay in step.
        /// </summary>
        public int getNextLevelScore(int intScore)
        {
            // Example: 2500 is level 5 and returns 5000. Every score from 1,100,000 up returns
            // 2,100,000, which stays the target however high the score goes.
            if (intScore >= INTLEVEL20CAP) { return INTLEVEL21CAP; }
            else
            if (intScore >= INTLEVEL19CAP) { return INTLEVEL20CAP; }
            else
            if (intScore >= INTLEVEL18CAP) { return INTLEVEL19CAP; }
            else
            if (intScore >= INTLEVEL17CAP) { return INTLEVEL18CAP; }
            else
            if (intScore >= INTLEVEL16CAP) { return INTLEVEL17CAP; }
            else
            if (intScore >= INTLEVEL15CAP) { return INTLEVEL16CAP; }
            else
            if (intScore >= INTLEVEL14CAP) { return INTLEVEL15CAP; }
            else
            if (intScore >= INTLEVEL13CAP) { return INTLEVEL14CAP; }
            else
            if (intScore >= INTLEVEL12CAP) { return INTLEVEL13CAP; }
            else
            if (intScore >= INTLEVEL11CAP) { return INTLEVEL12CAP; }
            else
            if (intScore >= INTLEVEL10CAP) { return INTLEVEL11CAP; }
            else
            if (intScore >= INTLEVEL9CAP) { return INTLEVEL10CAP; }
            else
            if (intScore >= INTLEVEL8CAP) { return INTLEVEL9CAP; }
            else
            if (intScore >= INTLEVEL7CAP) { return INTLEVEL8CAP; }
            else
            if (intScore >= INTLEVEL6CAP) { return INTLEVEL7CAP; }
            else
            if (intScore >= INTLEVEL5CAP) { return INTLEVEL6CAP; }
            else
            if (intScore >= INTLEVEL4CAP) { return INTLEVEL5CAP; }
            else
            if (intScore >= INTLEVEL3CAP) { return INTLEVEL4CAP; }
            else
            if (intScore >= INTLEVEL2CAP) { return INTLEVEL3CAP; }
            else
            return INTLEVEL2CAP;
        }
    }
}
