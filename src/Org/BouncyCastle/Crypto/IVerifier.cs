namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Verifier class for signature verification. Implementations should contain an associated key.
    /// </summary>
    public interface IVerifier
    {
        /// <summary>
        /// Verify the loaded stream contents and return <c>true</c> if the signature is successfully verified.
        /// </summary>
        /// <param name="data">The data stream.</param>
        /// <returns><c>true</c> if the signature is verified.</returns>
        bool IsVerified(byte[] data);

        /// <summary>
        /// Verify the loaded stream contents and return <c>true</c> if the signature is successfully verified.
        /// </summary>
        /// <param name="source">The signed data.</param>
        bool IsVerified(byte[] source, int off, int length);
    }
}
