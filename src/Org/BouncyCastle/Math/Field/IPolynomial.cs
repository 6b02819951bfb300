namespace Org.BouncyCastle.Math.Field
{
    public interface IPolynomial
    {
        /// <returns>The <i>degree</i> of this <c>IPolynomial</c>.</returns>
        int Degree { get; }

        /// <summary>
        /// Lists exponents with nonzero coefficients; x^233+x^74+1 gives 0, 74 and 233.
        /// </summary>
        int[] GetExponentsPresent();
    }
}
