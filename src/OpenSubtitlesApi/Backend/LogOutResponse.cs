/*
 * XML-RPC logout reply whose status and seconds members fill the matching properties.
 */
using libmpv.OpenSubtitlesApi.XmlRpc;

namespace libmpv.OpenSubtitlesApi.Backend
{
    public class LogOutResponse
    {
        [XmlRpcProperty("status")]
        public string Status { get; set; }

        [XmlRpcProperty("seconds")]
        public double Seconds { get; set; }
    }
}
