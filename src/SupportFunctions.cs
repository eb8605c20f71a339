using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace ZalleDor
{
    public static class MainWorker
    {
        // the calling program's own settings folder, stays null until it sets it
        public static string userPathSettings;
    }

    public static class ApplicationPath
    {
        public static bool DirectoryExists(string PathName)
        {
            return Directory.Exists(PathName);
        }

        public static bool FileExists(string FileName)
        {
            return File.Exists(FileName);
        }
    }

    public static class FileFunctions
    {
        /// <summary>
        /// Returns the file's lines in order, leaving blank lines out when asked. Read errors go up
        /// to the caller.
        /// </summary>
        public static List<string> ReadAsciiFile(string FileName, bool SkipBlankLines)
        {
            // read the whole file, one string per line..
            List<string> Lines = File.ReadAllLines(FileName).ToList();

            if (SkipBlankLines)
                Lines.RemoveAll(delegate (string str) { return str.Trim().Length == 0; });

            return Lines;
        }
    }

    public static class StringFunctions
    {
        /// <summary>
        /// The fields between the commas, in order, each as it stands.
        /// </summary>
        public static List<string> ParseCommaDelimitedData(string str)
        {
            return str.Split(',').ToList();
        }
    }
}
