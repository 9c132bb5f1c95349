/*
 * Holds one subtitle search result and can download its file. Each property is tagged with the key
 * string given to XmlRpcProperty. DownloadAsync runs on the thread pool and chooses a file name:
 * the caller's name, then SubFileName, then a fixed default. It passes that name and
 * SubDownloadLink to a short-lived OsdbClient and returns the path the client reports. Failures
 * anywhere in that path come back as null instead of an exception.
 */
using libmpv.Extensions;
using libmpv.OpenSubtitlesApi.Backend;
using libmpv.OpenSubtitlesApi.XmlRpc;
using libmpv.OSDB;
using libmpv.OSDB.Backend;
using System;
using System.Threading.Tasks;

namespace libmpv.OpenSubtitlesApi.Models
{
    public class Subtitles
    {
        [XmlRpcProperty("MatchedBy")]
        public string MatchedBy { get; set; }

        [XmlRpcProperty("IDSubMovieFile")]
        public string IdSubMovieFile { get; set; }

        [XmlRpcProperty("MovieHash")]
        public string MovieHash { get; set; }

        [XmlRpcProperty("MovieByteSize")]
        public string MovieByteSize { get; set; }

        [XmlRpcProperty("MovieTimeMS")]
        public string MovieTimeMs { get; set; }

        [XmlRpcProperty("IDSubtitleFile")]
        public string IdSubtitleFile { get; set; }

        /// <summary>
        /// DownloadAsync falls back to this name when the caller passes an empty subtitleName.
        /// </summary>
        [XmlRpcProperty("SubFileName")]
        public string SubFileName { get; set; }

        [XmlRpcProperty("SubActualCD")]
        public string SubActualCd { get; set; }

        [XmlRpcProperty("SubSize")]
        public string SubSize { get; set; }

        [XmlRpcProperty("SubHash")]
        public string SubHash { get; set; }

        [XmlRpcProperty("SubLastTS")]
        public string SubLastTs { get; set; }

        [XmlRpcProperty("SubTSGroup")]
        public string SubTsGroup { get; set; }

        [XmlRpcProperty("InfoReleaseGroup")]
        public string InfoReleaseGroup { get; set; }

        [XmlRpcProperty("InfoFormat")]
        public string InfoFormat { get; set; }

        [XmlRpcProperty("InfoOther")]
        public string InfoOther { get; set; }

        [XmlRpcProperty("IDSubtitle")]
        public string IdSubtitle { get; set; }

        [XmlRpcProperty("UserID")]
        public string UserId { get; set; }

        [XmlRpcProperty("SubLanguageID")]
        public string SubLanguageId { get; set; }

        [XmlRpcProperty("SubFormat")]
        public string SubFormat { get; set; }

        [XmlRpcProperty("SubSumCD")]
        public string SubSumCd { get; set; }

        [XmlRpcProperty("SubAuthorComment")]
        public string SubAuthorComment { get; set; }

        [XmlRpcProperty("SubAddDate")]
        public string SubAddDate { get; set; }

        [XmlRpcProperty("SubBad")]
        public string SubBad { get; set; }

        [XmlRpcProperty("SubRating")]
        public string SubRating { get; set; }

        [XmlRpcProperty("SubSumVotes")]
        public string SubSumVotes { get; set; }

        [XmlRpcProperty("SubDownloadsCnt")]
        public string SubDownloadsCnt { get; set; }

        [XmlRpcProperty("MovieReleaseName")]
        public string MovieReleaseName { get; set; }

        [XmlRpcProperty("MovieFPS")]
        public string MovieFps { get; set; }

        [XmlRpcProperty("IDMovie")]
        public string IdMovie { get; set; }

        [XmlRpcProperty("IDMovieImdb")]
        public string IdMovieImdb { get; set; }

        [XmlRpcProperty("MovieName")]
        public string MovieName { get; set; }

        [XmlRpcProperty("MovieNameEng")]
        public string MovieNameEng { get; set; }

        [XmlRpcProperty("MovieYear")]
        public string MovieYear { get; set; }

        [XmlRpcProperty("MovieImdbRating")]
        public string MovieImdbRating { get; set; }

        [XmlRpcProperty("SubFeatured")]
        public string SubFeatured { get; set; }

        [XmlRpcProperty("UserNickName")]
        public string UserNickName { get; set; }

        [XmlRpcProperty("SubTranslator")]
        public string SubTranslator { get; set; }

        [XmlRpcProperty("ISO639")]
        public string Iso639 { get; set; }

        [XmlRpcProperty("LanguageName")]
        public string LanguageName { get; set; }

        [XmlRpcProperty("SubComments")]
        public string SubComments { get; set; }

        [XmlRpcProperty("SubHearingImpaired")]
        public string SubHearingImpaired { get; set; }

        [XmlRpcProperty("UserRank")]
        public string UserRank { get; set; }

        [XmlRpcProperty("SeriesSeason")]
        public string SeriesSeason { get; set; }

        [XmlRpcProperty("SeriesEpisode")]
        public string SeriesEpisode { get; set; }

        [XmlRpcProperty("MovieKind")]
        public string MovieKind { get; set; }

        [XmlRpcProperty("SubHD")]
        public string SubHd { get; set; }

        [XmlRpcProperty("SeriesIMDBParent")]
        public string SeriesImdbParent { get; set; }

        [XmlRpcProperty("SubEncoding")]
        public string SubEncoding { get; set; }

        [XmlRpcProperty("SubAutoTranslation")]
        public string SubAutoTranslation { get; set; }

        [XmlRpcProperty("SubForeignPartsOnly")]
        public string SubForeignPartsOnly { get; set; }

        [XmlRpcProperty("SubFromTrusted")]
        public string SubFromTrusted { get; set; }

        /// <summary>
        /// A nested SearchSubtitlesRequest object, so this key carries a structured value rather
        /// than a plain string.
        /// </summary>
        [XmlRpcProperty("QueryParameters")]
        public SearchSubtitlesRequest QueryParameters { get; set; }

        [XmlRpcProperty("SubTSGroupHash")]
        public string SubTsGroupHash { get; set; }

        /// <summary>
        /// The only link DownloadAsync reads; ZipDownloadLink and the subtitle page link are not
        /// used for downloading.
        /// </summary>
        [XmlRpcProperty("SubDownloadLink")]
        public string SubDownloadLink { get; set; }

        [XmlRpcProperty("ZipDownloadLink")]
        public string ZipDownloadLink { get; set; }

        [XmlRpcProperty("SubtitlesLink")]
        public string SubtitlePageLink { get; set; }

        [XmlRpcProperty("QueryNumber")]
        public string QueryNumber { get; set; }

        /// <summary>
        /// Score is the only numeric property; every other value except QueryParameters is kept as
        /// a string, so callers must parse sizes, years and ratings themselves.
        /// </summary>
        [XmlRpcProperty("Score")]
        public double Score { get; set; }

        /// <summary>
        /// Downloads subtitle file asynchronously
        /// </summary>
        /// <param name="downloadsDir">directory to download subtitles to</param>
        /// <param name="subtitleName">name of the subtitle file to be used. uses <see cref="SubFileName"/> if empty</param>
        /// <returns>path to downloaded subtitle</returns>
        public async Task<string> DownloadAsync(string downloadsDir, string subtitleName)
        {
            // The whole download runs inside Task.Run, and ConfigureAwait(false) lets the
            // continuation resume on any thread, so callers should not assume they are back on
            // their original context.
            return await Task.Run(async () =>
            {
                // Starts as null so that any path through the catch returns null rather than a
                // partial value.
                string downloadedFile = null;

                // The empty catch covers both name selection and the download, so callers cannot
                // tell a failed request from any other exception; they only see null.
                try
                {
                    // The caller's name wins when it is not empty. For example, passing
                    // "movie.en.srt" saves under that name even if SubFileName is
                    // "Movie.2010.srt". Passing an empty name uses SubFileName instead.
                    var fileName = !subtitleName.IsEmpty() ? subtitleName : SubFileName;

                    if (fileName.IsEmpty())
                    {
                        // Used only when both the caller's name and SubFileName are empty. The
                        // fixed .srt extension is applied whatever SubFormat says.
                        fileName = "subtitle.srt";
                    }

                    // The using block disposes the client as soon as this one download finishes,
                    // so each call creates and releases its own OsdbClient.
                    using (var client = new OsdbClient())
                    {
                        // Fetches this result's download link; the chosen fileName, not
                        // SubFileName, decides the saved name.
                        downloadedFile = await client.DownloadSubtitleToPathAsync(SubDownloadLink, downloadsDir, fileName);
                    }
                }
                catch { }

                // Null when the download threw; otherwise whatever path DownloadSubtitleToPathAsync
                // returned.
                return downloadedFile;
            }).ConfigureAwait(false);
        }
    }
}
