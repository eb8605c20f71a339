/*
 * Tests the watch list loader and its two lookups through shared static state. Each test points
 * the settings path at a fresh temporary folder, writes WatchList.txt there and loads it, with a
 * timer closing any message box the load shows. It then checks the loaded records or what the
 * lookups return. The records and the settings path are static, so each test reloads before it
 * asserts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;


namespace ZalleDor
{
    public class WatchListTests
    {
        // Makes a settings folder and the folder the loader swaps in beside it, writes the watch
        // list there when lines are given, and points the library at the settings folder.
        static string Settings(params string[] Lines)
        {
            // A new GUID folder for each call keeps one test from reading a file that another test
            // wrote.
            string Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(Root, "ACLog"));
            if (Lines.Length > 0)
                File.WriteAllLines(Path.Combine(Root, "ACLog", "WatchList.txt"), Lines);
            // The settings path names a sibling folder that is never created, while the file sits
            // in the ACLog folder beside it.
            MainWorker.userPathSettings = Path.Combine(Root, "AL-QSO-Party");
            // A test can delete the returned ACLog folder to check the case where the folder is
            // missing.
            return Path.Combine(Root, "ACLog");
        }

        // Caption of the message box the last load showed, null when it showed none
        static string Caption;

        static void Load(params string[] Lines)
        {
            Settings(Lines);

            // close any message box from its own modal loop, noting its caption
            Caption = null;
            Timer CloseTimer = new Timer();
            // A message box is looked for every 200 ms.
            CloseTimer.Interval = 200;
            CloseTimer.Tick += delegate
            {
                if (Application.OpenForms.Count > 0)
                {
                    Caption = Application.OpenForms[0].Text;
                    Application.OpenForms[0].Close();
                }
            };
            CloseTimer.Start();
            WatchList.OpenWatchListFile();
            // Stopping the timer after the load keeps it from closing forms that are opened later.
            CloseTimer.Stop();
        }

        [Fact]
        public void LoadReadsEveryRow()
        {
            Load("K1ABC,club pal", "W2XYZ,contest op");

            Assert.Equal(2, WatchListRecords.WatchlistRecords.Count);
            Assert.Equal("W2XYZ", WatchListRecords.WatchlistRecords[1].Call);
            Assert.Equal("contest op", WatchListRecords.WatchlistRecords[1].Description);
        }

        [Fact]
        public void SearchWatchListReturnsTheNote()
        {
            Load("K1ABC,club pal", "W2XYZ,contest op");

            Assert.Equal("contest op", WatchList.SearchWatchList("W2XYZ"));
            Assert.Equal("", WatchList.SearchWatchList("N0NE"));
        }

        [Fact]
        public void SearchWatchListBoolTellsIfListed()
        {
            Load("K1ABC,club pal");

            Assert.True(WatchList.SearchWatchListBool("K1ABC"));
            Assert.False(WatchList.SearchWatchListBool("N0NE"));
        }

        [Fact]
        public void MatchIsExactAndCaseSensitiveAndFirstRowWins()
        {
            Load("K1ABC,first", "K1ABC,second");

            Assert.Equal("first", WatchList.SearchWatchList("K1ABC"));
            Assert.Equal("", WatchList.SearchWatchList("k1abc"));
            Assert.Equal("", WatchList.SearchWatchList("K1AB"));
        }

        [Fact]
        public void MissingFileClearsWhileMissingFolderOrNullPathKeeps()
        {
            Load("K1ABC,club pal");
            // With a null settings path, the load is expected to keep the rows loaded earlier.
            MainWorker.userPathSettings = null;
            WatchList.OpenWatchListFile();
            Assert.True(WatchList.SearchWatchListBool("K1ABC"));

            // Settings() writes no file here, and deleting the folder it returns leaves the folder
            // missing, which is also expected to keep the rows.
            Directory.Delete(Settings());
            WatchList.OpenWatchListFile();
            Assert.True(WatchList.SearchWatchListBool("K1ABC"));

            // Here the folder exists but the file does not, so the list is expected to empty
            // without showing a message box.
            Load();
            Assert.Empty(WatchListRecords.WatchlistRecords);
            Assert.Null(Caption);
        }

        [Fact]
        public void LineWithNoCommaShowsErrorAndKeepsRowsBefore()
        {
            // The middle row has no comma and stops the load, so the first row stays and the third
            // is never added.
            Load("K1ABC,club pal", "NOCOMMA", "W2XYZ,contest op");

            Assert.Equal("Error Opening Watch List", Caption);
            Assert.True(WatchList.SearchWatchListBool("K1ABC"));
            Assert.False(WatchList.SearchWatchListBool("W2XYZ"));
        }

        [Fact]
        public void BlankLinesAreSkipped()
        {
            Load("K1ABC,club pal", "", "W2XYZ,contest op");

            Assert.Equal(2, WatchListRecords.WatchlistRecords.Count);
        }

        [Fact]
        public void SearchWatchListBoolSwallowsWhatSearchWatchListLetsThrough()
        {
            Load("K1ABC,club pal");
            // With a null record at the front, SearchWatchList throws, while SearchWatchListBool
            // is expected to return false.
            WatchListRecords.WatchlistRecords.Insert(0, null);

            Assert.False(WatchList.SearchWatchListBool("K1ABC"));
            Assert.Throws<NullReferenceException>(() => WatchList.SearchWatchList("K1ABC"));
        }
    }
}
