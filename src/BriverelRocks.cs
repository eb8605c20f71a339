using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace ZalleDor
{
    public static class LoTWUsers
    {
        // Just a stub since its missing
        public static bool CheckIfInList(string call)
        {
            // Always false, so every call is treated as not an online user.
            return false;
        }
    }

    public static class WatchList
    {
        /// <summary>
        /// Rebuilds the shared list from WatchList.txt; it is cleared first, so a missing file
        /// leaves it empty, while a missing folder or null path leaves it untouched.
        /// </summary>
        public static void OpenWatchListFile()
        {
            // out put string for directory where we need to open the file
            string PathSettings = MainWorker.userPathSettings;

            // check for directory..  null pointer protection.  when run in debugger, this
            // has been seen to be a null string, simply ignore and return, as well as the
            // error message box etc..
            if (PathSettings == null)
                return;
            // The settings path is built for this program's own folder; the watch list lives in
            // the ACLog folder, so the name is swapped before the existence check.
            PathSettings = PathSettings.Replace("AL-QSO-Party", "ACLog");   // fixup directory for use with ACLog
            if (!ApplicationPath.DirectoryExists(PathSettings))
                return;

            // now append the small bit to get to the correct directory where we 
            // should look for the watch list file...
            PathSettings += "\\WatchList.txt";

            // if we are here, then try and open the file...
            try
            {
                // First, clear out the list..    No longer working with "Expire" date
                WatchListRecords.WatchlistRecords.Clear();

                // first check to see if the file exists and if so, then read it...
                if (ApplicationPath.FileExists(PathSettings))
                {
                    // read the file into a list of strings...(delimited by carridge returns)
                    List<string> LocalList = FileFunctions.ReadAsciiFile(PathSettings, true);

                    // and recast that into our watch list records...
                    foreach (string str in LocalList)
                    {
                        // Local Variable...
                        VariablesWatchListRecords TempWatchlistRecords = new VariablesWatchListRecords();

                        // Split the string along its commas..
                        List<string> SplitString = StringFunctions.ParseCommaDelimitedData(str);

                        // and slot it in the proper spot, removed the expiry date section
                        TempWatchlistRecords.Call = SplitString[0];
                        // A line with no comma gives a one-item split, so this index throws; the
                        // catch below then shows the error and the list keeps only the rows read
                        // before it.
                        TempWatchlistRecords.Description = SplitString[1];

                        // and add in on at a time..
                        WatchListRecords.WatchlistRecords.Add(TempWatchlistRecords);
                    }
                }
            }
            catch (System.Exception ExceptionMsg)
            {
                // Shown as information, not an error; loading stops at the failing line.
                System.Windows.Forms.MessageBox.Show(ExceptionMsg.Message, "Error Opening Watch List",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Match is exact and case-sensitive on the call; the first matching row wins when a call
        /// is listed twice. Returns an empty string when the call is not listed.
        /// </summary>
        public static string SearchWatchList(string Callsign)
        {
            // Find the record...
            VariablesWatchListRecords Record = WatchListRecords.WatchlistRecords.Find(delegate (VariablesWatchListRecords wl)
            { return wl.Call == Callsign; });

            // and do something with it..
            if (Record != null)
                return Record.Description;
            else
                return "";
        }

        public static bool SearchWatchListBool(string Callsign)
        {
            // Any exception from the lookup is swallowed here and reported as not listed, unlike
            // SearchWatchList, which lets it through.
            try
            {
                // Find the record...
                VariablesWatchListRecords Record = WatchListRecords.WatchlistRecords.Find(delegate (VariablesWatchListRecords wl)
                { return wl.Call == Callsign; });

                // and do something with it..
                if (Record != null)
                    return true;
                else
                    return false;
            }
            catch // dont do anything
            {
                return false;
            }
        }

    }

    public class WatchListRecords
    {
        // Watch List Records for Sorting etc...
        public static List<VariablesWatchListRecords> WatchlistRecords = new List<VariablesWatchListRecords>();
    }

    public class VariablesWatchListRecords
    {
        // One row
        public string Call;
        public string Description;
    }

    /// <summary>
    /// Holds rows of the same shape as the watch list, so both can use the same record type.
    /// </summary>
    public class DXSpotsListACLog
    {
        // DX Spots List Records 
        // NOTE :So Watch list and DX spot list can both be handled from the same structures...

        public static List<VariablesWatchListRecords> DXSpotslist = new List<VariablesWatchListRecords>();


        
    }
}
