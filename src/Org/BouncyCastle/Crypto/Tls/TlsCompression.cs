/*
 * Wraps a given stream so that data written through it is compressed or decompressed.
 */
using System.IO;

namespace Org.BouncyCastle.Crypto.Tls
{
    public interface TlsCompression
    {
        Stream Compress(Stream output);

        Stream Decompress(Stream output);
    }
}
