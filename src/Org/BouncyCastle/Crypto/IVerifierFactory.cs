namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// A verifier factory that produces calculators that can verify signatures.
    /// </summary>
    public interface IVerifierFactory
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
