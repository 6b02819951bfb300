namespace Org.BouncyCastle.Math.Field
{
    /// <summary>
    /// For a prime field GF(p), Characteristic is p and Dimension is 1.
    /// </summary>
    public interface IFiniteField
    {
        /// <returns>The <i>characteristic</i> of the finite field.</returns>
        BigInteger Characteristic { get; }

        /// <returns>The dimension of the finite field.</returns>
        int Dimension { get; }
    }
}
