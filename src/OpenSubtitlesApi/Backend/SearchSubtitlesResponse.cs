/*
 * XML-RPC search reply whose status member and data array of Subtitles fill the matching
 * properties.
 */
using libmpv.OpenSubtitlesApi.Models;
using libmpv.OpenSubtitlesApi.XmlRpc;

namespace libmpv.OpenSubtitlesApi.Backend
{
    public class SearchSubtitlesResponse
    {
        [XmlRpcProperty("status")]
        public string Status { get; set; }

        [XmlRpcProperty("data")]
        public Subtitles[] Data { get; set; }
    }
}
