namespace Poker
{
    /// <summary>
    /// The screen that PokerGame shows, and the requests that screens make through
    /// PokerGame.NextGameState.
    /// </summary>
    public enum GameState
    {
        Started,
        None,
        Menu,
        Play,
        Credits,
        Help,
        Help2,
        GameOver
    }
}
