/*
 * Computes a 64-bit file fingerprint: the file length plus the sum of 8-byte words read from the
 * first 64 KiB and the last 64 KiB. The result is returned as 16 lowercase hex digits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace libmpv.OpenSubtitlesApi.Helper
{
    public static class MovieHasher
    {
        public static string GetHash(string filename)
        {
            using (Stream input = File.OpenRead(filename))
            {
                return ToHexadecimal(ComputeMovieHash(input));
            }
        }

        private static IEnumerable<byte> ComputeMovieHash(Stream input)
        {
            long size = input.Length;
            long hash = size;
            long count = 0;

            byte[] buffer = new byte[sizeof(long)];
            while (count < 8192 && input.Read(buffer, 0, 8) > 0)
            {
                ++count;
                // Words are read in BitConverter's platform byte order, and the sum wraps on
                // overflow because the context is unchecked.
                hash += BitConverter.ToInt64(buffer, 0);
            }

            // A 100000-byte file seeks to 34464; files under 65536 bytes restart at 0, so their
            // bytes are counted twice.
            input.Position = Math.Max(0, size - 65536);
            count = 0;
            while (count < 8192 && input.Read(buffer, 0, 8) > 0)
            {
                ++count;
                hash += BitConverter.ToInt64(buffer, 0);
            }
            input.Close();

            byte[] result = BitConverter.GetBytes(hash);
            // On little-endian machines this puts the most significant byte first, so the hex
            // reads as the number.
            Array.Reverse(result);

            return result;
        }

        private static string ToHexadecimal(IEnumerable<byte> bytes)
        {
            StringBuilder builder = new StringBuilder();

            foreach (byte b in bytes)
            {
                // Each byte gives two lowercase digits, so eight bytes give sixteen characters.
                builder.Append(b.ToString("x2"));
            }

            return builder.ToString();
        }
    }
}
