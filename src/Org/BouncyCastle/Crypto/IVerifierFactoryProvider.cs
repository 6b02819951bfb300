namespace Org.BouncyCastle.Crypto
{
    /// <summary>A generic verifier provider class for use with, for example, X.509.</summary>
    public interface IVerifierFactoryProvider
    {
        /// <summary>
        /// Maps algorithm details, such as a certificate's signature algorithm, to a verifier
        /// factory.
        /// </summary>
        IVerifierFactory CreateVerifierFactory(object algorithmDetails);
    }
}
