/*
 * A TLS session handle: session ID, resumability flag, invalidation and export of its parameters.
 */
namespace Org.BouncyCastle.Crypto.Tls
{
    public interface TlsSession
    {
        SessionParameters ExportSessionParameters();

        byte[] SessionID { get; }

        void Invalidate();

        bool IsResumable { get;}
    }
}
