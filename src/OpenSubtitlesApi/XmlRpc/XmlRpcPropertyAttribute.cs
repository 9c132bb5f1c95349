using System;

namespace libmpv.OpenSubtitlesApi.XmlRpc
{
    /// <summary>
    /// The member's name in the server's XML-RPC reply.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class XmlRpcPropertyAttribute : Attribute
    {
        public string Name { get; private set; }

        public XmlRpcPropertyAttribute(string name)
        {
            this.Name = name;
        }
    }
}
