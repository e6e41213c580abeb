/*
 * Reads a whole text file or writes one from a string, with reading returning null rather than
 * throwing when the file is missing or cannot be opened.
 */
using System;
using System.IO;


namespace Utils
{
    public class FileUtils
    {
        public FileUtils() { }

        public static string ReadTextFile(string sFileName)
        {
            string fileToUse = string.Empty;

            // The exact name wins; for "notes" with only "notes.txt" present, the second branch
            // reads "notes.txt".
            if (File.Exists(sFileName))
            {
                fileToUse = sFileName;
            }
            else if (File.Exists(sFileName + ".txt"))
            {
                fileToUse = sFileName + ".txt";
            }
            else
            {
                return null;
            }

            StreamReader reader;
            try
            {
                reader = new StreamReader(fileToUse);
            }
            catch (Exception)
            {
                return null;
            }

            string sFileContents = reader.ReadToEnd();
            reader.Close();
            return sFileContents;
        }


        public static void WriteTextFile(string sFilePathAndName, string sTextContents)
        {
            StreamWriter writer = new StreamWriter(sFilePathAndName);
            // WriteLine adds a line terminator after the text, and this writer replaces any
            // existing file.
            writer.WriteLine(sTextContents);
            writer.Flush();
            writer.Close();
        }
    }
}
