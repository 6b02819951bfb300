namespace Org.BouncyCastle.Crypto.Modes.Gcm
{
    /// <summary>
    /// Interface for polynomal exponentiation.
    /// </summary>
    public interface IGcmExponentiator
    {
        /// <summary>
        /// Initialise, using x as the base.
        /// </summary>
        void Init(byte[] x);

        /// <summary>
        /// Compute x to the power <c>pow</c> over GF(2**128).
        /// </summary>
        /// <param name="pow">The exponent.</param>
        /// <param name="output">Output.</param>
        void ExponentiateX(long pow, byte[] output);
    }
}
