using System;


namespace ZalleDor
{
    class Program
    {
        static void Main(string[] args)
        {
            // the calling program's own settings folder comes first..
            MainWorker.userPathSettings = args[0];
            WatchList.OpenWatchListFile();

            // and then one line for each call asked about...
            for (int i = 1; i < args.Length; i++)
                Console.WriteLine(args[i] + " " + WatchList.SearchWatchListBool(args[i]) + " " + WatchList.SearchWatchList(args[i]));
        }
    }
}
