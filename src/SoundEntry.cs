namespace Poker
{
    /// <summary>
    /// The game's cues, in the order of Sound.cueNames, which Sound.Play indexes by this value.
    /// </summary>
    public enum SoundEntry
    {
        GameMusic,
        GameOver,
        NewLevel,
        Flush,
        FourofaKind,
        FullHouse,
        Pair,
        RoyalFlush,
        Straight,
        StraightFlush,
        ThreeofaKind,
        TwoPair
    }
}
