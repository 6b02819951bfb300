/*
 * An endomorphism that can also decompose a scalar k into an array of BigInteger parts.
 */
using System;

namespace Org.BouncyCastle.Math.EC.Endo
{
    public interface GlvEndomorphism : ECEndomorphism
    {
        BigInteger[] DecomposeScalar(BigInteger k);
    }
}
