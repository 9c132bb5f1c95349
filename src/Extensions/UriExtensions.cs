/*
 * Splits a proxy URI into an address without credentials plus the user name and password taken
 * from its UserInfo.
 */
using System;

namespace libmpv.Extensions
{
    public static class UriExtensions
    {
        public static void GetUsernamePassword(Uri? uri, out string proxy, out string userName, out string password)
        {
            proxy = StringExtensions.Empty;
            userName = StringExtensions.Empty;
            password = StringExtensions.Empty;

            if (uri is null)
                return;

            if (string.IsNullOrWhiteSpace(uri.UserInfo))
            {
                proxy = uri.AbsoluteUri;
                return;
            }

            var values = uri.UserInfo.Split(':');
            if (values.Length > 1)
            {
                userName = values[0];
                password = values[1];
                proxy = uri.Scheme + "://" + uri.Authority;
            }
            else
                proxy = uri.AbsoluteUri;
        }
    }
}
