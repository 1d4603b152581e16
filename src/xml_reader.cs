/*
 * Saves and loads a list of integer high scores as XML in a file named debug.xml, inside a storage
 * container named RedHotPoker. Both private callbacks take the result of a storage device selector
 * and keep the chosen device in PokerGame.StorageDevice. When that result is missing or
 * unfinished, they fall back to the device already stored there. Saving writes
 * PokerGame.HighScores, and loading fills this class's static HighScores.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;

namespace Poker
{
    public class xml_reader
    {
        private const int INTMAXGRIDSIZE = 54;
        public static List<int> HighScores;

        public xml_reader()
        {
            
        }

        /// <summary>
        /// Blocks the calling thread until the container opens, turning the asynchronous open into
        /// a synchronous one. The caller owns the returned container and disposes it.
        /// </summary>
        private static StorageContainer OpenContainer(StorageDevice storageDevice, String saveGameName)
        {
            // Open the requested game save container
            IAsyncResult result = storageDevice.BeginOpenContainer(saveGameName, null, null);

            // Wait for the WaitHandle to become signaled
            result.AsyncWaitHandle.WaitOne();

            StorageContainer container = storageDevice.EndOpenContainer(result);

            // Close the wait handle
            result.AsyncWaitHandle.Close();

            return container;
        }

        private static void SaveHighScoresCallback(IAsyncResult result)
        {
            if (result != null && result.IsCompleted)
            {
                PokerGame.StorageDevice = StorageDevice.EndShowSelector(result);
            }

            // Only write out the save game if we have a valid storage device
            if (PokerGame.StorageDevice != null && PokerGame.StorageDevice.IsConnected)
            {
                using StorageContainer container = OpenContainer(PokerGame.StorageDevice, "RedHotPoker");
                // The name serves as a search pattern: an existing match is reused, otherwise a
                // file is created under that name.
                string[] fileNames = container.GetFileNames("debug.xml");
                // FileMode.Create truncates any existing file, so each save replaces the previous
                // list entirely.
                Stream stream = container.OpenFile(fileNames.Length > 0 ? fileNames[0] : "debug.xml", FileMode.Create);

                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<int>));
                    serializer.Serialize(stream, PokerGame.HighScores);
                }
                finally
                {
                    if (stream != null) stream.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Callback for the storage selector that loads the high scores into HighScores when
        /// debug.xml, the file the save callback writes, exists; otherwise HighScores keeps its
        /// previous value.
        /// </summary>
        private static void getDebugAndTrace(IAsyncResult result)
        {
            if (result != null && result.IsCompleted)
            {
                PokerGame.StorageDevice = StorageDevice.EndShowSelector(result);
            }

            if (PokerGame.StorageDevice != null && PokerGame.StorageDevice.IsConnected)
            {
                using StorageContainer container = OpenContainer(PokerGame.StorageDevice, "RedHotPoker");
                if (container.FileExists("debug.xml"))
                {
                    // The container from the using declaration above is disposed when the
                    // enclosing block ends, after this reader has been disposed.
                    TextReader reader = new StreamReader(container.OpenFile("debug.xml", FileMode.Open));

                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<int>));
                        // A file that does not hold a serialized List<int> makes Deserialize
                        // throw; the finally block still disposes the reader.
                        HighScores = (List<int>)serializer.Deserialize(reader);
                        reader.Close();
                    }
                    finally
                    {
                        if (reader != null) reader.Dispose();
                    }
                }
            }
        }
    }

    
}
