namespace Poker
{
    /// <summary>
    /// The start: creates the game and runs it.
    /// </summary>
    public static class Program
    {
        static void Main()
        {
            using (PokerGame game = new PokerGame())
            {
                game.Run();
            }
        }
    }
}
