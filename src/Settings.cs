/*
 * Holds default settings: a content folder path, the window title and five marble colours given as
 * RGB values.
 */
using Microsoft.Xna.Framework;

namespace Poker
{
    public class Settings
    {
        public string MediaPath = "Content\\";
        public string WindowTitle = "RedHotPoker";
        public Color[] MarbleColors = new Color[]
        {
            new Color(255,0,0),//Red
            new Color(40,175,255),//Blue
            new Color(40,255,20),//Green
            new Color(255,255,0),//Yellow
            new Color(255,20,230)//Magenta
        };
    }
}
