/*
 * Client-side authentication hooks: one receives the server certificate, the other supplies client
 * credentials for a certificate request.
 */
namespace Org.BouncyCastle.Crypto.Tls
{
    public interface TlsAuthentication
    {
        void NotifyServerCertificate(Certificate serverCertificate);

        TlsCredentials GetClientCredentials(TlsContext context, CertificateRequest certificateRequest);
    }
}
