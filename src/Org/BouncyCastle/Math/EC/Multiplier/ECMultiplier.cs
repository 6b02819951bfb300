using System;

namespace Org.BouncyCastle.Math.EC.Multiplier
{
    /// <summary>
    /// Interface for classes encapsulating a point multiplication algorithm
    /// for <see cref="ECPoint"/>s.
    /// </summary>
    public interface ECMultiplier
    {
        /// <summary>
        /// Multiplies the <see cref="ECPoint"/> <c>p</c> by <c>k</c>, i.e.
        /// <c>p</c> is added <c>k</c> times to itself.
        /// </summary>
        /// <param name="p">The <see cref="ECPoint"/> to be multiplied.</param>
        /// <param name="k">The factor by which <c>p</c> is multiplied.</param>
        /// <returns><c>p</c> multiplied by <c>k</c>.</returns>
        ECPoint Multiply(ECPoint p, BigInteger k);
    }
}
