/*
 * Carries the criteria for one subtitle search; null season and episode mean unset, and the
 * strings default to empty.
 */
namespace libmpv.OSDB.Backend
{
  public class SearchSubtitlesRequest
  {
    public int? Season;
    public int? Episode;
    public string SubLanguageId = string.Empty;
    public string MovieHash = string.Empty;
    public string MovieByteSize = string.Empty;
    public string ImdbId = string.Empty;
    public string Query = string.Empty;
  }
}
