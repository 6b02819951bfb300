/*
 * Credentials that decrypt an encrypted pre-master secret and return its bytes.
 */
using Org.BouncyCastle.Asn1.X509;

namespace Org.BouncyCastle.Crypto.Tls
{
    public interface TlsEncryptionCredentials : TlsCredentials
    {

        byte[] DecryptPreMasterSecret(byte[] encryptedPreMasterSecret);
    }
}
