using libmpv.Player.API.Enums;
using System;

namespace libmpv.Player.API.Exceptions
{
    /// <summary>
    /// An mpv client API call that returned an error code.
    /// </summary>
    public class MpvAPIException : Exception
    {
        public MpvError Error { get; private set; }

        public MpvAPIException(string message, MpvError error) : base(message)
        {
            this.Error = error;
        }
    }
}
