namespace Org.BouncyCastle.Crypto
{
    /// <summary>Base interface for a calculator factory for signature calculations.</summary>
    public interface ISignatureFactory
    {
        /// <summary>
        /// Return the algorithm identifier describing the signature
        /// algorithm.
        /// </summary>
        object AlgorithmDetails { get; }

        /// <summary>
        /// Create an IStreamCalculator that produces the uncompleted signature result
        /// (eg a hash) of the data written to its output stream.
        /// </summary>
        IStreamCalculator CreateCalculator();
    }
}
