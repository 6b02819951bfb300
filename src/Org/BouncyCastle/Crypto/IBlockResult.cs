using System;

namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Holds a finished block result; one overload returns the bytes, the other copies them into a
    /// caller's array at an offset.
    /// </summary>
    public interface IBlockResult
    {
        /// <returns>The <see cref="byte"/>[] block result.</returns>
        byte[] Collect();

        /// <summary>Collect the block result, afterwards copy it to the provided byte array.</summary>
        /// <param name="destination">Byte array to copy the result to.</param>
        /// <param name="offset">Offset into <c>destination</c> to start copying.</param>
        /// <returns>Number of bytes written to <c>destination</c>.</returns>
        int Collect(byte[] destination, int offset);
    }
}
