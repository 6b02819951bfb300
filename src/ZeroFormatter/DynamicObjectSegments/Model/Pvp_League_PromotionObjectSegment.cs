/*
 * Presents serialized Pvp_League_Promotion data as a subclass whose overrides read from the
 * buffer. Tier_IDX, Invite_Possible_Min and Invite_Possible_Max, at indices 0 to 2, are read and
 * written in place through ObjectSegmentHelper. The two strings at indices 3 and 4 go through
 * CacheSegments that decode on first access. Every write reaches the child DirtyTracker, and
 * Serialize uses it to choose between copying the original bytes and rebuilding.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Pvp_League_Promotion], Idx

    /// <summary>
    /// Type:[Model.Pvp_League_Promotion] is Dynamic Object Formatter Object
    /// </summary>
    public class Pvp_League_PromotionObjectSegment<TTypeResolver> : global::Model.Pvp_League_Promotion, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The object's slice of the source array. It is not copied.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// 4 bytes for each int at indices 0 to 2, and 0 for the variable-length strings at 3 and
        /// 4.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 0, 0 };

        // Icon_Resource_Name
        CacheSegment<TTypeResolver, string> _Icon_Resource_Name;

        // League_Tier_String
        CacheSegment<TTypeResolver, string> _League_Tier_String;


        public Pvp_League_PromotionObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Replacing the parameter makes the cache segments below use the child tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the total size and reads the stored last index.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // Built from the stored last index, this class's last index 4 and the sizes. A
            // non-null result forces Serialize to rebuild.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 4, __elementSizes);

            // Cache segments exist only for the string indices 3 and 4. Indices 0 to 2 are read in
            // place.
            this._Icon_Resource_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, this.__tracker));
            this._League_Tier_String = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Index 0 is read from the buffer or the extra fixed bytes. The setter also passes the
        /// tracker.
        /// </summary>
        public override int Tier_IDX { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Invite_Possible_Min { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Invite_Possible_Max { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Decoded on first read. Assignments go to the cache segment, which holds the tracker.
        /// </summary>
        public override string Icon_Resource_Name { get { return this._Icon_Resource_Name.Value; } set { this._Icon_Resource_Name.Value = value; } }

        public override string League_Tier_String { get { return this._League_Tier_String.Value; } set { this._League_Tier_String.Value = value; } }


        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild if extra fixed bytes exist or something changed. Otherwise the original
            // bytes are still exact.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // A 28-byte header for last index 4, matching Pvp_League_PromotionFormatter.
                offset += (8 + 4 * (4 + 1));

                // The three ints are copied through SerializeFixedLength in index order, then the
                // two strings come from their caches.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref this._Icon_Resource_Name);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref this._League_Tier_String);

                // Finishes the object for last index 4 and returns the bytes written.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 4);
            }
            else
            {
                // The original range is copied unchanged, size field included.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
