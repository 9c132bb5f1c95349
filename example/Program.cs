using libmpv.CommandLineArgs;
using libmpv.Extensions;
using libmpv.OpenSubtitlesApi.Helper;
using libmpv.OSDB;
using libmpv.OSDB.Backend;
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace Example
{
    /// <summary>
    /// Finds subtitles for a media file or a title and downloads the first one, as a player would.
    /// </summary>
    public static class Program
    {
        public class Options
        {
            [Option("query", "q")]
            public string Query { get; set; }

            [Option("language", "l", DefaultValue = "eng")]
            public string Language { get; set; }

            /// <summary>
            /// The search address; the OpenSubtitles server when none is given.
            /// </summary>
            [Option("endpoint", "e")]
            public string Endpoint { get; set; }

            [Option("output", "o", DefaultValue = ".")]
            public string Output { get; set; }

            /// <summary>
            /// The media file, which the parser stores under "f".
            /// </summary>
            [Option("file", "f")]
            public string File { get; set; }
        }

        public static async Task Main(string[] args)
        {
            var options = CommandLineParser.Instance.Parse<Options>(args);
            var request = new SearchSubtitlesRequest { SubLanguageId = options.Language };
            if (options.Query.IsNotEmpty())
                request.Query = options.Query;
            if (options.File.IsNotEmpty())
            {
                request.MovieHash = MovieHasher.GetHash(options.File);
                request.MovieByteSize = new FileInfo(options.File).Length.ToString(CultureInfo.InvariantCulture);
            }

            using var client = options.Endpoint.IsEmpty() ? new OsdbClient() : new OsdbClient(options.Endpoint);
            var subtitles = await client.SearchSubtitlesAsync(request);
            if (subtitles.Length == 0)
            {
                Console.WriteLine("no subtitles found");
                return;
            }
            foreach (var subtitle in subtitles)
                Console.WriteLine(subtitle.MovieName + " (" + subtitle.MovieYear + ") [" + subtitle.SubLanguageId + "] "
                    + subtitle.SubFileName + ", matched by " + subtitle.MatchedBy + ", score " + subtitle.Score);

            var path = await subtitles[0].DownloadAsync(options.Output, null);
            Console.WriteLine(path is null ? "download failed" : "saved to " + path);
        }
    }
}
