/*
 * Wraps one audio engine and its wave and sound banks, which Initialize loads from the media path.
 * Cues are played from them by name or by SoundEntry.
 */
using Microsoft.Xna.Framework.Audio;

namespace Poker
{
    public static class Sound
    {
        private static AudioEngine engine;
        private static WaveBank wavebank;
        private static SoundBank soundbank;

        /// <summary>
        /// Indexed by the numeric value of SoundEntry, so this order must match that enum's order.
        /// </summary>
        private static string[] cueNames = 
        {
            "GameMusic",
            "GameOver",
            "NewLevel",
            "Flush",
            "FourofaKind",
            "FullHouse",
            "Pair",
            "RoyalFlush",
            "Straight",
            "StraightFlush",
            "ThreeofaKind",
            "TwoPair"
        };

        /// <summary>
        /// Requires Initialize to have run first; the returned cue can later be passed to Stop.
        /// </summary>
        public static Cue Play(string cueName)
        {
            Cue cue = soundbank.GetCue(cueName);
            cue.Play();
            return cue;
        }

        public static Cue Play(SoundEntry sound)
        {
            return Sound.Play(cueNames[(int)sound]);
        }

        public static void Stop(Cue cue)
        {
            if (cue != null) cue.Stop(AudioStopOptions.Immediate);
        }

        public static void Initialize()
        {
            engine = new AudioEngine(PokerGame.Settings.MediaPath + @"audio\redhotpoker.xgs");
            wavebank = new WaveBank(engine, PokerGame.Settings.MediaPath + @"audio\redhotpoker.xwb");
            soundbank = new SoundBank(engine, PokerGame.Settings.MediaPath + @"audio\redhotpoker.xsb");
        }

        public static void Shutdown()
        {
            // Disposes in the reverse order of creation and skips any object that was never
            // created.
            if (soundbank != null) soundbank.Dispose();
            if (wavebank != null) wavebank.Dispose();
            if (engine != null) engine.Dispose();
        }
    }
}
