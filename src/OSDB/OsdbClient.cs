using libmpv.Extensions;
using libmpv.FastJson;
using libmpv.OSDB.Backend;
using libmpv.OSDB.Helpers;
using libmpv.OSDB.Models;
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace libmpv.OSDB
{
  /// <summary>
  /// Client of the OpenSubtitles REST search: searches for subtitles and downloads them.
  /// </summary>
  public class OsdbClient : IDisposable
  {
    private readonly HttpClient _client = new HttpClient();
    private readonly string _endpoint;

    public OsdbClient() : this(Constants.OpenSubtitlesRestApiEndpoint) { }

    /// <summary>
    /// Uses another search address, which ends in a slash like the default one.
    /// </summary>
    public OsdbClient(string endpoint)
    {
      _endpoint = endpoint;
      _client.DefaultRequestHeaders.Add("X-User-Agent", Constants.OsdbUa);
    }

    /// <summary>
    /// Each criterion given becomes one path segment "name-value", in alphabetical order of the
    /// names, with its value lower-case and escaped; empty criteria are left out.
    /// </summary>
    public async Task<Subtitle[]> SearchSubtitlesAsync(SearchSubtitlesRequest request)
    {
      var criteria = new[]
      {
        ("episode", request.Episode?.ToString(CultureInfo.InvariantCulture)),
        ("imdbid", request.ImdbId),
        ("moviebytesize", request.MovieByteSize),
        ("moviehash", request.MovieHash),
        ("query", request.Query),
        ("season", request.Season?.ToString(CultureInfo.InvariantCulture)),
        ("sublanguageid", request.SubLanguageId)
      };
      var url = new StringBuilder(_endpoint);
      foreach (var (name, value) in criteria)
      {
        if (value.IsEmpty())
          continue;
        if (url[url.Length - 1] != '/')
          url.Append('/');
        url.Append(name).Append('-').Append(Uri.EscapeDataString(value.ToLowerInvariant()));
      }

      var json = await _client.GetStringAsync(url.ToString()).ConfigureAwait(false);
      return JsonConvert.Deserialize<Subtitle[]>(json);
    }

    /// <summary>
    /// Downloads the gzip-compressed subtitle at the link, saves it decompressed as fileName in
    /// downloadsDir and returns the saved file's path.
    /// </summary>
    public async Task<string> DownloadSubtitleToPathAsync(string link, string downloadsDir, string fileName)
    {
      using (var response = await _client.GetAsync(link).ConfigureAwait(false))
      {
        response.EnsureSuccessStatusCode();
        var path = Path.Combine(downloadsDir, fileName);
        using (var input = new GZipStream(await response.Content.ReadAsStreamAsync().ConfigureAwait(false), CompressionMode.Decompress))
        using (var output = File.Create(path))
        {
          await input.CopyToAsync(output).ConfigureAwait(false);
        }
        return path;
      }
    }

    public void Dispose() => _client.Dispose();
  }
}
