/*
 * XML-RPC login reply whose token, status and seconds members fill the matching properties.
 */
using libmpv.OpenSubtitlesApi.XmlRpc;

namespace libmpv.OpenSubtitlesApi.Backend
{
    public class LogInResponse
    {
        [XmlRpcProperty("token")]
        public string Token { get; set; }

        [XmlRpcProperty("status")]
        public string Status { get; set; }

        [XmlRpcProperty("seconds")]
        public double Seconds { get; set; }
    }
}
