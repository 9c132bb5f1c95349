// Stand-in for the OpenSubtitles REST server, which can't be reached here: serves its own small
// catalogue. Usage: OsdbServer [prefix], for instance http://127.0.0.1:8089/
using System;
using System.Threading;

namespace OsdbServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8089/";
            using (var server = new SubtitleServer(prefix))
            {
                server.Start();
                Console.WriteLine("Stand-in OpenSubtitles server listening on " + prefix + " (search at " + prefix + "search/)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
