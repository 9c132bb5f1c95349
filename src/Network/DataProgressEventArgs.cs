using System;

namespace libmpv.Network
{
    public class DataProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The total number of bytes in the transfer, -1 if unknown
        /// </summary>
        public long BytesCount { get; private set; }

        /// <summary>
        /// The number of bytes that have been transferred so far
        /// </summary>
        public long BytesPassed { get; private set; }

        /// <summary>
        /// The percentage of bytes transferred
        /// </summary>
        /// <returns>the completion percentage, or -1 if the value can not be calculated</returns>
        public double Percentage
        {
            get
            {
                // A count of 0 or -1 (unknown) would divide by zero or mislead, so this returns
                // -1.
                if (BytesCount < 1L)
                {
                    return -1d;
                }
                // Gives a fraction rather than percent: 512 of 1024 gives 0.5.
                return BytesPassed*1d/BytesCount;
            }
        }

        public DataProgressEventArgs(long bytesCount, long bytesPassed)
        {
            BytesCount = bytesCount;
            BytesPassed = bytesPassed;
        }
    }
}
