// Stand-in for the OpenSubtitles REST server: the small catalogue it serves.
using System.Collections.Generic;

namespace OsdbServer
{
    internal static class Catalogue
    {
        /// <summary>
        /// Two films, one of them in two languages, and one series episode. The first film's hash
        /// and size are those of a file of 131072 zero bytes.
        /// </summary>
        internal static readonly List<Dictionary<string, string>> Entries = new List<Dictionary<string, string>>
        {
            Entry("1001", "Night of the Living Dead", "1968", "63350", "0000000000020000", "131072", "0", "0", "eng", "English", "en",
                "Night.of.the.Living.Dead.1968.en.srt",
                "1\r\n00:00:01,000 --> 00:00:04,000\r\nThey're coming to get you, Barbara.\r\n"),
            Entry("1002", "Night of the Living Dead", "1968", "63350", "0000000000020000", "131072", "0", "0", "fre", "French", "fr",
                "Night.of.the.Living.Dead.1968.fr.srt",
                "1\r\n00:00:01,000 --> 00:00:04,000\r\nIls viennent te chercher, Barbara.\r\n"),
            Entry("1003", "Nosferatu", "1922", "13442", "8e245d9679d31e12", "734003200", "0", "0", "eng", "English", "en",
                "Nosferatu.1922.en.srt",
                "1\r\n00:00:02,000 --> 00:00:05,000\r\nNosferatu. Does this word not sound like the call of the bird of death?\r\n"),
            Entry("1004", "Bonanza", "1959", "52451", "5a1b2c3d4e5f6071", "367001600", "1", "1", "eng", "English", "en",
                "Bonanza.S01E01.en.srt",
                "1\r\n00:00:03,000 --> 00:00:06,000\r\nWelcome to the Ponderosa.\r\n"),
        };

        private static Dictionary<string, string> Entry(string id, string movie, string year, string imdb, string hash, string size,
            string season, string episode, string language, string languageName, string iso639, string fileName, string text)
            => new Dictionary<string, string>
            {
                { "IDSubtitleFile", id }, { "MovieName", movie }, { "MovieYear", year }, { "IDMovieImdb", imdb },
                { "MovieHash", hash }, { "MovieByteSize", size }, { "SeriesSeason", season }, { "SeriesEpisode", episode },
                { "SubLanguageID", language }, { "LanguageName", languageName }, { "ISO639", iso639 },
                { "SubFileName", fileName }, { "SubFormat", "srt" }, { "Text", text },
            };
    }
}
