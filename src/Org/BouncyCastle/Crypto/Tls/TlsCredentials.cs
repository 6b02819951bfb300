/*
 * Base credential type exposing a Certificate; the agreement, encryption and signer credential
 * interfaces extend it.
 */
namespace Org.BouncyCastle.Crypto.Tls
{
    public interface TlsCredentials
    {
        Certificate Certificate { get; }
    }
}
