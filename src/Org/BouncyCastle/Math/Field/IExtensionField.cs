namespace Org.BouncyCastle.Math.Field
{
    /// <summary>
    /// For GF(2^233), Subfield is GF(2) and Degree is 233.
    /// </summary>
    public interface IExtensionField : IFiniteField
    {
        /// <returns>The corresponding subfield, i.e the subfield over which this extension field is defined.</returns>
        IFiniteField Subfield { get; }

        /// <returns>The degree of the extension.</returns>
        int Degree { get; }
    }
}
