namespace Org.BouncyCastle.Utilities
{
    /// <summary>Base interface for an object the capture the state of another.</summary>
    public interface IMemoable
    {
        /// <returns>A copy of the object the last time <see cref="Reset(IMemoable)"/> was called.</returns>
        IMemoable Copy();

        /// <summary>Restore a copied object state into this object.</summary>
        /// <remarks>Implementations of this method <em>should</em> try to avoid or minimise memory allocation to perform the reset.</remarks>
        /// <param name="other">An object originally {@link #copy() copied} from an object of the same type as this instance.</param>
        /// <exception cref="ClassCastException">if the provided object is not of the correct type.</exception>
        /// <exception cref="MemoableResetException">if the <b>other</b> parameter is in some other way invalid.</exception>
        void Reset(IMemoable other);
    }
}
