namespace Poker
{
    /// <summary>
    /// State of the board, a card or a message: playing, a message waiting for a button, or
    /// breaking and gone.
    /// </summary>
    public enum Animation
    {
        None,
        NewLevel,
        Paused,
        Breaking,
        Gone
    }
}
