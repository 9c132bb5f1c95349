/*
 * Describes one subtitle search result as string properties plus a numeric score, and can download
 * that subtitle. DownloadAsync settles on a file name first. It then passes the trimmed download
 * link, the target folder and that name to a new OsdbClient and returns what the client returns.
 * Any failure along the way turns into null rather than an exception.
 */
using libmpv.Extensions;
using System;
using System.Threading.Tasks;
namespace libmpv.OSDB.Models
{
  public class Subtitle
  {
    public string FilePath { get; set; }
    public string IDMovie { get; set; }
    public string IDMovieImdb { get; set; }
    public string IDSubMovieFile { get; set; }
    public string IDSubtitle { get; set; }
    public string IDSubtitleFile { get; set; }
    public string ISO639 { get; set; }
    public string LanguageName { get; set; }
    public string MatchedBy { get; set; }
    public string MovieByteSize { get; set; }
    public string MovieFPS { get; set; }
    public string MovieHash { get; set; }
    public string MovieImdbRating { get; set; }
    public string MovieKind { get; set; }
    public string MovieName { get; set; }
    public string MovieNameEng { get; set; }
    public string MovieReleaseName { get; set; }
    public string MovieTimeMS { get; set; }
    public string MovieYear { get; set; }
    public string QueryNumber { get; set; }
    public double Score { get; set; }
    public string SeriesEpisode { get; set; }
    public string SeriesIMDBParent { get; set; }
    public string SeriesSeason { get; set; }
    public string SubActualCD { get; set; }
    public string SubAddDate { get; set; }
    public string SubAuthorComment { get; set; }
    public string SubAutoTranslation { get; set; }
    public string SubBad { get; set; }
    public string SubComments { get; set; }
    public string SubDownloadLink { get; set; }
    public string SubDownloadsCnt { get; set; }
    public string SubEncoding { get; set; }
    public string SubFeatured { get; set; }
    public string SubFileName { get; set; }
    public string SubForeignPartsOnly { get; set; }
    public string SubFormat { get; set; }
    public string SubFromTrusted { get; set; }
    public string SubHash { get; set; }
    public string SubHD { get; set; }
    public string SubHearingImpaired { get; set; }
    public string SubLanguageId { get; set; }
    public string SubLastTS { get; set; }
    public string SubRating { get; set; }
    public string SubSize { get; set; }
    public string SubSumCD { get; set; }
    public string SubSumVotes { get; set; }
    public string SubtitlesLink { get; set; }
    public string SubTranslator { get; set; }
    public string SubTSGroup { get; set; }
    public string SubTSGroupHash { get; set; }
    public string UserId { get; set; }
    public string UserNickName { get; set; }
    public string UserRank { get; set; }
    public string ZipDownloadLink { get; set; }
    /// <summary>
    /// The work runs inside Task.Run. A non-empty name argument is written back to SubFileName, so
    /// it replaces the stored name and later calls reuse it.
    /// </summary>
    public async Task<string> DownloadAsync(string downloadsDir, string subtitleName)
        => await Task.Run(async () =>
        {
          try
          {
            // For example, passing "movie.en.srt" sets SubFileName to "movie.en.srt" before the
            // download starts, whatever the search result supplied.
            if (!subtitleName.IsEmpty())
            {
              this.SubFileName = subtitleName;
            }
            // This default is used only when neither the argument nor the existing property gave a
            // name.
            if (this.SubFileName.IsEmpty())
            {
              this.SubFileName = "subtitle.srt";
            }
            // The await sits inside the using block, so the client is disposed only after its
            // download task completes, not while it is still running.
            using (var osdbClient = new OsdbClient())
            {
              return await osdbClient
                .DownloadSubtitleToPathAsync(this.SubDownloadLink.TrimFast(),
                    downloadsDir, this.SubFileName);
            }
          }
          catch
          {
            // Exceptions from naming, creating the client or downloading all end here and give
            // null, so callers must treat null as failure.
            return null;
          }
        }).ConfigureAwait(false);
  }
}
