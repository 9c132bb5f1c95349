// Stand-in for the OpenSubtitles REST server: searches its own catalogue and serves the subtitles
// gzip-compressed, as the real server's download links do.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace OsdbServer
{
    public sealed class SubtitleServer : IDisposable
    {
        /// <summary>
        /// What each criterion adds to a result's score when it matches.
        /// </summary>
        private static readonly Dictionary<string, double> Weights = new Dictionary<string, double>
        {
            { "moviehash", 4 }, { "moviebytesize", 1 }, { "imdbid", 3 }, { "query", 2 },
            { "season", 1 }, { "episode", 1 }, { "sublanguageid", 0.5 },
        };

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _prefix;

        public SubtitleServer(string prefix)
        {
            _prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            _listener.Prefixes.Add(_prefix);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var path = context.Request.RawUrl.Split('?')[0];
                var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
                if (segments.Length > 0 && segments[0] == "search")
                {
                    if (string.IsNullOrEmpty(context.Request.Headers["X-User-Agent"]))
                        Reply(response, 403, "text/plain", Encoding.UTF8.GetBytes("X-User-Agent header required"));
                    else
                        Search(response, segments.Skip(1));
                }
                else if (segments.Length == 2 && segments[0] == "download" && segments[1].EndsWith(".gz"))
                    Download(response, segments[1].Substring(0, segments[1].Length - 3));
                else
                    Reply(response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
            }
            finally
            {
                response.Close();
            }
        }

        private void Search(HttpListenerResponse response, IEnumerable<string> segments)
        {
            var criteria = new Dictionary<string, string>();
            foreach (var segment in segments)
            {
                var dash = segment.IndexOf('-');
                if (dash <= 0 || !Weights.ContainsKey(segment.Substring(0, dash)))
                {
                    Reply(response, 400, "text/plain", Encoding.UTF8.GetBytes("bad criterion: " + segment));
                    return;
                }
                criteria[segment.Substring(0, dash)] = segment.Substring(dash + 1);
            }

            var results = new List<Dictionary<string, object>>();
            foreach (var entry in Catalogue.Entries)
            {
                if (!criteria.All(c => Matches(entry, c.Key, c.Value)))
                    continue;

                var result = entry.Where(p => p.Key != "Text").ToDictionary(p => p.Key, p => (object)p.Value);
                result["SubDownloadLink"] = _prefix + "download/" + entry["IDSubtitleFile"] + ".gz";
                result["MatchedBy"] = criteria.ContainsKey("moviehash") ? "moviehash"
                    : criteria.ContainsKey("imdbid") ? "imdbid"
                    : criteria.ContainsKey("query") ? "fulltext" : "";
                result["Score"] = criteria.Keys.Sum(k => Weights[k]);
                results.Add(result);
            }
            Reply(response, 200, "application/json", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(results)));
        }

        private static bool Matches(Dictionary<string, string> entry, string name, string value)
        {
            switch (name)
            {
                case "query":
                    var words = entry["MovieName"].Split(' ');
                    return value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                        .All(w => words.Contains(w, StringComparer.OrdinalIgnoreCase));
                case "sublanguageid":
                    var languages = value.Split(',');
                    return languages.Contains("all") || languages.Contains(entry["SubLanguageID"], StringComparer.OrdinalIgnoreCase);
                case "moviehash": return string.Equals(entry["MovieHash"], value, StringComparison.OrdinalIgnoreCase);
                case "moviebytesize": return entry["MovieByteSize"] == value;
                case "imdbid": return entry["IDMovieImdb"] == value;
                case "season": return entry["SeriesSeason"] == value;
                default: return entry["SeriesEpisode"] == value;
            }
        }

        private static void Download(HttpListenerResponse response, string id)
        {
            var entry = Catalogue.Entries.FirstOrDefault(e => e["IDSubtitleFile"] == id);
            if (entry is null)
            {
                Reply(response, 404, "text/plain", Encoding.UTF8.GetBytes("no subtitle " + id));
                return;
            }
            using (var compressed = new MemoryStream())
            {
                using (var gzip = new GZipStream(compressed, CompressionMode.Compress, true))
                {
                    var text = Encoding.UTF8.GetBytes(entry["Text"]);
                    gzip.Write(text, 0, text.Length);
                }
                Reply(response, 200, "application/x-gzip", compressed.ToArray());
            }
        }

        private static void Reply(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
