using System.IO;

namespace Org.BouncyCastle.Crypto
{
    /// <summary>A class that provides a basic calculation sink that can be used for things like digests and signatures.</summary>
    public interface IStreamCalculator
    {
        /// <summary>Write to this stream to provide input data for the calculation.</summary>
        Stream Stream { get; }

        /// <summary>Produce the result from the calculation.</summary>
        object GetResult();
    }
}
