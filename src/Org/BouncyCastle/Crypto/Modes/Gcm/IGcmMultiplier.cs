namespace Org.BouncyCastle.Crypto.Modes.Gcm
{
    /// <summary>
    /// Interface for multiplier of elements in GF(2^128).
    /// </summary>
    public interface IGcmMultiplier
    {
        /// <summary>
        /// Initialise with the hash subkey <c>H</c> (the multiplier).
        /// </summary>
        void Init(byte[] H);

        /// <summary>
        /// Compute <c>x = x * H</c> according to the standard GCM spec.
        /// </summary>
        /// <param name="x">The element to multiply and replace with the product.</param>
        void MultiplyH(byte[] x);
    }
}
