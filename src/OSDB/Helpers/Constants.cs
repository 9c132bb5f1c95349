/*
 * Holds two string constants: a search endpoint base address and a user agent value.
 */
namespace libmpv.OSDB.Helpers
{
  internal class Constants
  {
    public const string OpenSubtitlesRestApiEndpoint = "https://rest.opensubtitles.org/search/";
    public const string OsdbUa = "VLSub 0.11.1";
  }
}
