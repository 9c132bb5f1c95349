/*
 * Converts between DateTime values and Unix timestamps in whole seconds, and formats or parses
 * dates as text.
 */
using System;

namespace libmpv.Extensions
{
    public static class UnixtimeExtensions
    {
        // Unix timestamp is seconds past epoch and must be converted to/from DateTime
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private const string DefaultDateTimeFormat = "MM/dd/yyyy HH:mm:ss";
        /// <summary>
        /// Tick count of UnixEpoch; subtracting it and multiplying by 1e-7 turns 100-nanosecond
        /// ticks into seconds, truncated by the long cast. Example: EpochInTicks + 15000000 ticks
        /// gives 1.
        /// </summary>
        private const long EpochInTicks = 621355968000000000;

        public static long ToUnixTimestamp(this DateTime value)
            => (long)((value.ToUniversalTime().Ticks - EpochInTicks) * 0.0000001);

        public static long UnixTimestamp()
            => (long)((DateTime.UtcNow.Ticks - EpochInTicks) * 0.0000001);

        /// <summary>
        /// Gives the timestamp the given number of seconds from now; a negative argument points
        /// into the past.
        /// </summary>
        public static long UnixTimestamp(this long seconds)
            => DateTime.UtcNow.AddSeconds(seconds).ToUnixTimestamp();

        /// <summary>
        /// On success the result is local time, but if AddSeconds throws for an out-of-range
        /// timestamp the current UTC time is returned.
        /// </summary>
        public static DateTime ParseUnixTimestamp(this long timestamp)
        {
            try
            {
                return UnixEpoch
                    .AddSeconds(timestamp)
                    .ToLocalTime();
            }
            catch
            {
                return DateTime.UtcNow;
            }
        }

        public static string ParseUnixTimestampToString(this long timestamp)
        {
            try
            {
                return UnixEpoch
                    .AddSeconds(timestamp)
                    .ToLocalTime()
                    .ToString("MMMM dd, yyyy, HH:mm");
            }
            catch
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Double quotes are stripped with TrimFast before an exact, invariant-culture match; a
        /// mismatch returns null.
        /// </summary>
        public static DateTime? ParseDateTime(this string value, string format = DefaultDateTimeFormat)
            => DateTime.TryParseExact(value.TrimFast('\"'),
                format,
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None,
                out var dTime) ? dTime : null;
    }
}
