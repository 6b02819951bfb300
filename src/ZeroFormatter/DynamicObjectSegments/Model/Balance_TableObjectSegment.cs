/*
 * Exposes a serialized Balance_Table lazily as a Model.Balance_Table subclass. The two strings at
 * indexes 0 and 2 are held in CacheSegments created in the constructor. The float at index 1 is
 * read and written through ObjectSegmentHelper on every access. All three members share one child
 * DirtyTracker. Serialize uses that tracker, together with __extraFixedBytes, to choose between
 * copying the original bytes and re-encoding each member in index order.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Balance_Table], Idx

    /// <summary>
    /// Type:[Model.Balance_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Balance_TableObjectSegment<TTypeResolver> : global::Model.Balance_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Slice of the caller's array. The float accessors and the direct-copy path both read it.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Null or the buffer built by CreateExtraFixedBytes. It is passed to the float accessors
        /// and to SerializeFixedLength, and when non-null it makes Serialize rebuild.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Sizes per index: 0 for the two strings and 4 for the float at index 1.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0, 4, 0 };

        // ValueKey
        CacheSegment<TTypeResolver, string> _ValueKey;

        // CF_Text
        CacheSegment<TTypeResolver, string> _CF_Text;


        public Balance_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker is shared by both CacheSegments and by the float helper calls.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The int32 at offset 4, after the size prefix, is the last index actually stored. It
            // is passed to CreateExtraFixedBytes together with the declared last index 2 and the
            // size table.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 2, __elementSizes);

            // The strings are wrapped, not decoded, when the object is constructed.
            this._ValueKey = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, this.__tracker));
            this._CF_Text = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Reads and writes go through the cache rather than the raw bytes.
        /// </summary>
        public override string ValueKey { get { return this._ValueKey.Value; } set { this._ValueKey.Value = value; } }

        /// <summary>
        /// Value has no cache. Every get and set calls the helper with index 1, the buffer, the
        /// stored last index, the extra fixed bytes and the tracker.
        /// </summary>
        public override float Value { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override string CF_Text { get { return this._CF_Text.Value; } set { this._CF_Text.Value = value; } }


        public bool CanDirectCopy()
        {
            // True whenever the tracker is not dirty. __extraFixedBytes is not consulted here.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // If neither condition holds, the original range is reused as-is.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // The header for last index 2 is 8 + 4 * 3 = 20 bytes.
                offset += (8 + 4 * (2 + 1));

                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 0, ref this._ValueKey);
                // The float goes through the fixed-length path using the original and extra bytes,
                // not a cache.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._CF_Text);

                // Writes the size and last index 2 into the header. Its result is returned as the
                // number of bytes written.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 2);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
