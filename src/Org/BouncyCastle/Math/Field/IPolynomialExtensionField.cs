/*
 * An extension field that also exposes its minimal polynomial.
 */
namespace Org.BouncyCastle.Math.Field
{
    public interface IPolynomialExtensionField : IExtensionField
    {
        IPolynomial MinimalPolynomial { get; }
    }
}
