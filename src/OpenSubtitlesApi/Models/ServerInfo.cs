/*
 * Carries the server's XML-RPC version string under the xmlrpc_version key.
 */
using libmpv.OpenSubtitlesApi.XmlRpc;

namespace libmpv.OpenSubtitlesApi.Models
{
    public class ServerInfo
    {
        [XmlRpcProperty("xmlrpc_version")]
        public string XmlRpcVersion { get; set; }
    }
}
