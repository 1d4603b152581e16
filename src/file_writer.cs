using System;
using System.IO;

namespace Poker
{
    class file_writer
    {
        /// <summary>
        /// Appends the text plus a line break, creating the file if missing. Always returns 0, so
        /// errors surface only as exceptions.
        /// </summary>
        public int appendFile(string strFileAndPath, String strText)
        {

            StreamWriter swFileHandle;

            // If the file exists, open it for appending, otherwise create it first then open it.

            if (File.Exists(strFileAndPath)) // Ok the file exists
            // Lets append to it.
            {
                swFileHandle = new StreamWriter(strFileAndPath, true); ;
                swFileHandle.WriteLine(strText);
            }
            else
            {
                swFileHandle = File.CreateText(strFileAndPath);
                swFileHandle.WriteLine(strText);
            }
            swFileHandle.Close();
            return 0;

        }// end appendFile

        /// <summary>
        /// Overwrites any existing file with the text and a line break; always returns 0.
        /// </summary>
        public int writeFile(string strFileAndPath, String strText)
        {

            StreamWriter swFileHandle = File.CreateText(strFileAndPath);
            swFileHandle.WriteLine(strText);
            swFileHandle.Close();

            return 0;

        }// end writeFile


    }
}
