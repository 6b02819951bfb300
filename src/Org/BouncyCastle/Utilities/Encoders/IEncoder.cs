/*
 * Encoder and decoder over bytes: encodes or decodes a slice given by offset and length, or
 * decodes a whole string, writing results to a stream and returning an int.
 */
using System.IO;

namespace Org.BouncyCastle.Utilities.Encoders
{
    public interface IEncoder
    {
        int Encode(
            byte[]  data,
            int     off,
            int     length,
            Stream  outStream);

        int Decode(
            byte[]  data,
            int     off,
            int     length,
            Stream  outStream);

        int DecodeString(
            string  data,
            Stream  outStream);
    }
}
