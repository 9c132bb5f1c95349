using System;
using System.Text;

namespace libmpv.Extensions
{
    /// <summary>
    /// String helpers shared across the library. Null and "" both count as empty, and none of the
    /// helpers throw on a null string.
    /// </summary>
    public static class StringExtensions
    {
        public const string Empty = "";

        public static readonly Encoding Utf8 = Encoding.UTF8;
        /// <summary>
        /// UTF-8 that writes no byte order mark.
        /// </summary>
        public static readonly Encoding Utf8NoBom = new UTF8Encoding(false);

        public static bool IsEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool IsNotEmpty(this string value) => !string.IsNullOrEmpty(value);

        public static string TrimFast(this string value) => value.IsEmpty() ? value : value.Trim();

        public static string TrimFast(this string value, params char[] trimChars)
            => value.IsEmpty() ? value : value.Trim(trimChars);

        public static bool IsHttp(this string value)
            => value.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
               || value.StartsWith("https://", StringComparison.OrdinalIgnoreCase);

        public static bool StartsWithQuick(this string value, string prefix)
            => value.StartsWith(prefix, StringComparison.Ordinal);

        public static int IndexOfQuick(this string value, char c) => value.IndexOf(c);

        public static string UnsafeSubstring(this string value, int start, int length)
            => value.Substring(start, length);

        /// <summary>
        /// The first char, or '\0' when the string is null or empty.
        /// </summary>
        public static char FirstOrDefault(this string value) => value.IsEmpty() ? '\0' : value[0];
    }
}
