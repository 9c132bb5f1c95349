/*
 * Keeps one authorization per host name and picks the one whose key matches the request URI's
 * host; adding credentials for the same host again replaces the earlier entry.
 */
using System;
using System.Collections.Generic;

namespace libmpv.Network.Http
{
    public class AuthorizationManager : IAuthorizationManager
    {
        public Dictionary<string, IAuthorization> Authorizations { get; private set; }

        public AuthorizationManager()
        {
            Authorizations = new Dictionary<string, IAuthorization>();
        }

        public void AddBasicAuthorization(string host, string username, string password)
        {
            this.Authorizations[host] = new BasicAuthorization(username, password);
        }

        public IAuthorization GetAuthorization(HttpContext httpContext)
        {
            // Keys use the dictionary's default case-sensitive comparer, so the registered host
            // must equal Uri.Host exactly.
            return Authorizations.GetValue(httpContext.Request.Uri.Host);
        }
    }
}
