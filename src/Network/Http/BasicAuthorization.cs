/*
 * Puts an HTTP Basic Authorization header on a web request, built from the user name and password
 * joined by a colon, encoded with TextEncoding and then Base64.
 */
using System;
using System.Net;
using System.Text;

using libmpv.Extensions;

namespace libmpv.Network.Http
{
    public class BasicAuthorization : Authorization
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public Encoding TextEncoding { get; set; }

        public BasicAuthorization(string userName, string password)
        {
            Password = password;
            UserName = userName;
            TextEncoding = Encoding.Default;
        }

        public override void SetRequest(HttpWebRequest request, HttpContext httpContext)
        {
            // When UserName.IsEmpty() is true no header is added, whatever the password.
            if (!UserName.IsEmpty())
            {
                // With an ASCII-compatible encoding, user a and password b give the value Basic
                // YTpi.
                request.Headers.Add(HttpRequestHeader.Authorization, "Basic " + Convert.ToBase64String(TextEncoding.GetBytes(UserName + ":" + Password)));
            }
        }
    }
}
