namespace Org.BouncyCastle.Utilities.IO.Pem
{
    public interface PemObjectGenerator
    {
        /// <summary>
        /// Builds the PEM object, with type, headers and content, to be written.
        /// </summary>
        PemObject Generate();
    }
}
