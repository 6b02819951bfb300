/*
 * Declares a source of DSA nonces k, set up either from n and a SecureRandom or from n, d and the
 * message bytes, then read with NextK.
 */
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;

namespace Org.BouncyCastle.Crypto.Signers
{
    public interface IDsaKCalculator
    {
        bool IsDeterministic { get; }

        void Init(BigInteger n, SecureRandom random);

        void Init(BigInteger n, BigInteger d, byte[] message);

        BigInteger NextK();
    }
}
