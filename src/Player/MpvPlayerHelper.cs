/*
 * Static helpers for the player that hold no state of their own. They choose a file extension from
 * the codec and format strings, convert booleans to and from yes/no strings, and let only command
 * errors pass from an mpv API exception. They also turn aspect ratios, byte counts and frame
 * heights into display labels. The two static tables are only read here.
 */
using libmpv.Extensions;
using libmpv.Player.API.Exceptions;
using libmpv.Player.Tracks;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;

namespace libmpv.Player
{
    public static class MpvPlayerHelper
    {
        /// <summary>
        /// Maps known format_name / codec names to their canonical file extension.
        /// This overrides what mpv gives us, which is often ambiguous or generic.
        /// </summary>
        public static readonly Dictionary<string, string> VideoFormatExtension = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "avc1", ".mp4" },
            { "hls", ".mp4" },
            { "mpegts", ".mp4" },
            { "h264", ".mp4" },
            { "mpeg4", ".avi" },
            { "wmv1", ".wmv" },
            { "vp8", ".webm" },
            { "vp9", ".mkv" },
            { "hevc", ".mkv" },
            { "theora", ".ogv" },
            { "flv1", ".flv" },
            { "h263", ".3g2" },
            { "m4a", ".m4a" },
            { "amv", ".amv" }
        };

        /// <summary>
        /// Relative candidate paths for the native library, tried in order: libmpv-2, then mpv-2,
        /// then mpv-1, each under lib, dll, mpv and bin before the bare file name.
        /// </summary>
        public static readonly string[] PossibleLibMpvPaths = new[]
        {
            "lib\\libmpv-2.dll", "dll\\libmpv-2.dll", "mpv\\libmpv-2.dll", "bin\\libmpv-2.dll", "libmpv-2.dll",
            "lib\\mpv-2.dll", "dll\\mpv-2.dll", "mpv\\mpv-2.dll", "bin\\mpv-2.dll", "mpv-2.dll",
            "lib\\mpv-1.dll", "dll\\mpv-1.dll", "mpv\\mpv-1.dll", "bin\\mpv-1.dll", "mpv-1.dll"
        };

        /// <summary>
        /// Returns the best file extension for the media.
        /// Prioritizes our extended dictionary (codec names like "hls", "avc1"),
        /// then falls back to parsing the format protocol.
        /// </summary>
        public static string GetFileFormatExtension(string formatProtocol, string videoFormat)
        {
            // First: check our extended map with the codec name from mpv
            string codec = videoFormat.TrimFast();
            // The codec wins over the protocol, and the lookup ignores case, so "H264" gives
            // ".mp4". An empty codec skips straight to the protocol.
            if (!codec.IsEmpty() && VideoFormatExtension.TryGetValue(codec, out string knownExt))
            {
                return knownExt;
            }

            // Second: parse the format protocol
            string normalized = formatProtocol.TrimFast();
            if (!normalized.IsEmpty())
            {
                // Split by '/' to get last segment, then split by ',' to get first alias
                string[] parts = normalized.Split('/');
                // With at least one '/', the last segment is used verbatim up to its first comma
                // and is never checked against the table. For example, "foo/bar,baz" gives ".bar".
                if (parts.Length > 1)
                {
                    string lastPart = parts[parts.Length - 1];
                    int commaIdx = lastPart.IndexOfQuick(',');
                    return "." + (commaIdx != -1 ? lastPart.UnsafeSubstring(0, commaIdx) : lastPart);
                }
                else
                {
                    // Without a '/', the whole protocol string is looked up in the same table, so
                    // "hls" gives ".mp4". Unknown names fall through to the default.
                    if (VideoFormatExtension.TryGetValue(normalized, out string knownProtocolExt))
                    {
                        return knownProtocolExt;
                    }
                }
            }

            // Reached when both inputs are empty, or when neither matches and the protocol has no
            // '/'.
            return ".mp4"; // last resort
        }

        public static string BoolToYesNo(bool value) => value ? "yes" : "no";
        /// <summary>
        /// Only the first character is compared, case-sensitively, with 'y': "yes" gives true,
        /// while "Yes" and "no" give false.
        /// </summary>
        public static bool YesNoToBool(string value) => value.FirstOrDefault() == 'y';

        /// <summary>
        /// Only MpvError.Command is absorbed, returning false so callers can report the command as
        /// failed. Every other error is rethrown.
        /// </summary>
        public static bool HandleCommandMpvApiException(MpvAPIException exception)
        {
            if (exception.Error != API.Enums.MpvError.Command)
            {
                throw exception;
            }
            return false;
        }

        /// <summary>
        /// Index i stands for 1024^i bytes, matching the shift by i * 10 in GetBytesReadable.
        /// </summary>
        private static readonly string[] Units = { " Bytes", " KiB", " MiB", " GiB", " TiB", " PiB", " EiB", " YiB" };

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string AspectRatioCalculator(double ratio)
        {
            string value = "(N/A)";
            // Thresholds are checked from the top down, so the first match wins. 1.78 gives
            // "(16:9)" and 1.65 gives "(5:3)". Only exactly 1.60 gives "(16:10)", and anything
            // below 1.20 stays "(N/A)".
            if (ratio >= 2.50) value = "(51:20)";
            else if (ratio >= 2.40) value = "(12:5)";
            else if (ratio >= 2.30) value = "(21:9)";
            else if (ratio >= 2.20) value = "(11:5)";
            else if (ratio >= 1.70) value = "(16:9)";
            else if (ratio > 1.60) value = "(5:3)"; 
            else if (ratio == 1.60) value = "(16:10)";
            else if (ratio >= 1.50) value = "(3:2)";
            else if (ratio >= 1.30) value = "(4:3)";
            else if (ratio >= 1.20) value = "(5:4)";

            return value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string GetBytesReadable(ulong size)
        {
            // Zero is handled apart and uses the singular "Byte".
            if (size == 0) return "0 Byte";
            int unitIndex = 0;
            // The unit index rises while the size reaches the next power of 1024. For 1536: 1536 ≥
            // 1024 moves to index 1, and 1536 < 1048576 stops there.
            while (unitIndex < Units.Length)
            {
                ulong nextThreshold = 1UL << ((unitIndex + 1) * 10);
                if (size < nextThreshold) break;
                unitIndex++;
            }
            // Divides by 1024^unitIndex, so 1536 becomes 1.5. "0.##" keeps at most two decimals
            // and drops trailing zeros, giving "1.5 KiB" with the current culture's separator.
            double finalSize = size / (double)(1UL << (unitIndex * 10));
            return finalSize.ToString("0.##") + Units[unitIndex];
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string FindResolution(long h)
        {
            string quality;

            // Labels come from height alone, with thresholds checked from the top down. 1080 gives
            // "(1080p - FHD)", 900 gives "(900p - HD)", and anything below 720, including zero, is
            // SD.
            if (h >= 4320)
                quality = "(" + h + "p - 8K UHD)";
            else if (h >= 3160)
                quality = "(" + h + "p - 6K)";
            else if (h >= 2880)
                quality = "(" + h + "p - 5K)";
            else if (h >= 2160)
                quality = "(" + h + "p - 4K UHD)";
            else if (h >= 1440)
                quality = "(" + h + "p - 2K QHD)";
            else if (h >= 1080)
                quality = "(" + h + "p - FHD)";
            else if (h >= 720)
                quality = "(" + h + "p - HD)";
            else
                quality = "(" + h + "p - SD)";

            return quality;
        }
    }
}
