using Org.BouncyCastle.Math;

namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Interface define standard use of DSA.
    /// </summary>
    public interface IDsa
    {
        /// <summary>
        /// The algorithm name.
        /// </summary>
        string AlgorithmName { get; }

        /// <summary>
        /// Initialize the signer for signing or verification.
        /// </summary>
        /// <param name="forSigning">
        /// True if for signing, false otherwise
        /// </param>
        /// <param name="parameters">
        /// The key and other data required by the signer.
        /// </param>
        void Init(
            bool				forSigning,
            ICipherParameters	parameters);

        /// <summary>
        /// Generate a signature for the given message using the key we were
        /// initialised with. For conventional DSA the message should be a SHA-1
        /// hash of the message of interest.
        /// </summary>
        /// <param name="message"> The message that will be verified later.</param>
        BigInteger[] GenerateSignature(byte[] message);

        /// <summary>
        /// Return true if the internal state represents the signature described
        /// in the passed in array.
        /// </summary>
        /// <param name="message">The message that was supposed to have been signed.</param>
        /// <param name="r">The signature on the message.</param>
        /// <param name="s">The signature on the message.</param>
        bool VerifySignature(byte[] message, BigInteger r, BigInteger s);
    }
}
