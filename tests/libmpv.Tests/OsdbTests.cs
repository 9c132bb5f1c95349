using libmpv.OpenSubtitlesApi.Helper;
using libmpv.OpenSubtitlesApi.Models;
using libmpv.OSDB;
using libmpv.OSDB.Backend;
using libmpv.OSDB.Models;
using OsdbServer;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace libmpv.Tests
{
    /// <summary>
    /// The stand-in OpenSubtitles server, on a free loopback port.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        public readonly string Prefix;
        private readonly SubtitleServer _server;

        public StandInServer()
        {
            // Port 0 lets the OS pick a free loopback port; the probe is stopped so the server can
            // bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _server = new SubtitleServer(Prefix);
            _server.Start();
        }

        public void Dispose() => _server.Dispose();
    }

    public class OsdbTests : IClassFixture<StandInServer>
    {
        private readonly string _prefix;
        /// <summary>
        /// xUnit builds a new instance per test, so each test downloads into its own directory.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public OsdbTests(StandInServer server)
        {
            _prefix = server.Prefix;
            Directory.CreateDirectory(_dir);
        }

        private async Task<Subtitle[]> Search(SearchSubtitlesRequest request)
        {
            using (var client = new OsdbClient(_prefix + "search/"))
                return await client.SearchSubtitlesAsync(request);
        }

        [Fact]
        public async Task SearchesByQueryAndLanguage()
        {
            // Matching ignores case and matches the words separately within the title.
            var found = await Search(new SearchSubtitlesRequest { Query = "Night LIVING", SubLanguageId = "fre" });

            var subtitle = Assert.Single(found);
            Assert.Equal(("1002", "Night of the Living Dead", "1968", "fre", "French", "fulltext"),
                (subtitle.IDSubtitleFile, subtitle.MovieName, subtitle.MovieYear, subtitle.SubLanguageId, subtitle.LanguageName, subtitle.MatchedBy));
            // The link is built on the same prefix, so downloads reach this server.
            Assert.Equal(_prefix + "download/1002.gz", subtitle.SubDownloadLink);
            Assert.True(subtitle.Score > 0);
        }

        [Fact]
        public async Task SearchesByHashAndSizeOfAFile()
        {
            var file = Path.Combine(_dir, "zeros.bin");
            // 131072 zero bytes; the size sent alongside the hash must equal the file's length.
            File.WriteAllBytes(file, new byte[131072]);

            var found = await Search(new SearchSubtitlesRequest { MovieHash = MovieHasher.GetHash(file), MovieByteSize = "131072" });

            // Sorted first, since the server's result order is not fixed here.
            Assert.Equal(new[] { "eng", "fre" }, found.Select(s => s.SubLanguageId).OrderBy(l => l));
            Assert.All(found, s => Assert.Equal(("Night of the Living Dead", "moviehash"), (s.MovieName, s.MatchedBy)));
        }

        [Fact]
        public async Task SearchesByEpisodeAndFindsNothingWhenNothingMatches()
        {
            var episode = Assert.Single(await Search(new SearchSubtitlesRequest { Season = 1, Episode = 1 }));
            Assert.Equal("Bonanza", episode.MovieName);

            // No match gives an empty array, not null.
            Assert.Empty(await Search(new SearchSubtitlesRequest { Season = 1, Episode = 2 }));
            Assert.Empty(await Search(new SearchSubtitlesRequest { Query = "nosferatu", SubLanguageId = "ger" }));
        }

        [Fact]
        public async Task DownloadsSaveTheDecompressedText()
        {
            var subtitle = (await Search(new SearchSubtitlesRequest { Query = "nosferatu" }))[0];
            // An explicit name decides the saved file name, and the returned path points at it.
            var path = await subtitle.DownloadAsync(_dir, "named.srt");
            Assert.Equal(Path.Combine(_dir, "named.srt"), path);
            Assert.Contains("bird of death", File.ReadAllText(path));

            var unnamed = new OSDB.Models.Subtitle { SubDownloadLink = _prefix + "download/1004.gz" };
            // With neither a given name nor a server file name, the file is saved as subtitle.srt.
            Assert.Contains("Ponderosa", File.ReadAllText(await unnamed.DownloadAsync(_dir, null)));
            Assert.True(File.Exists(Path.Combine(_dir, "subtitle.srt")));

            // A link the server does not know yields null rather than an exception.
            Assert.Null(await new OSDB.Models.Subtitle { SubDownloadLink = _prefix + "download/999.gz" }.DownloadAsync(_dir, null));
        }

        [Fact]
        public async Task OpenSubtitlesApiResultsDownloadTheSameWay()
        {
            var result = new Subtitles { SubDownloadLink = _prefix + "download/1001.gz", SubFileName = "server-name.srt" };

            // With no name given, SubFileName supplies the saved file name.
            var path = await result.DownloadAsync(_dir, null);

            Assert.Equal(Path.Combine(_dir, "server-name.srt"), path);
            Assert.Contains("Barbara", File.ReadAllText(path));
        }
    }
}
