/*
 * Exposes a serialized Guild_Survival_MapInfo record as an object whose eight properties, indexes
 * 0 to 7, are read from the byte range it was deserialized from. The four int properties at
 * indexes 0, 1, 6 and 7 are read and written in place through ObjectSegmentHelper. The four
 * strings at indexes 2 to 5 are held in CacheSegment wrappers. Every change is recorded on one
 * child DirtyTracker created in the constructor. Serialize copies the original range while that
 * tracker is clean and no extra fixed bytes exist; otherwise it rewrites a 40-byte header and
 * every field in index order.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Guild_Survival_MapInfo], Idx

    /// <summary>
    /// Type:[Model.Guild_Survival_MapInfo] is Dynamic Object Formatter Object
    /// </summary>
    public class Guild_Survival_MapInfoObjectSegment<TTypeResolver> : global::Model.Guild_Survival_MapInfo, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Byte range this record was deserialized from; the int getters read it directly and the
        /// clean path copies it whole.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Shared by the int setters and all four cache segments; a change through any of them
        /// switches Serialize to the rebuild path.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last property index stored in the bytes. Every fixed-property access and GetSegment call
        /// receives it alongside the index it asks for.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from the stored last index against this type's last index 7; when non-null,
        /// Serialize rebuilds even with a clean tracker.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One entry per index 0 to 7: 4 for the int properties and 0 for the strings at 2 to 5. It
        /// must stay in step with the constructor's indexes and the Serialize call order.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 0, 0, 0, 0, 4, 4 };

        // Guild_Map_Bundle_Name
        CacheSegment<TTypeResolver, string> _Guild_Map_Bundle_Name;

        // Guild_Map_Resource
        CacheSegment<TTypeResolver, string> _Guild_Map_Resource;

        // Guild_BG_Resource
        CacheSegment<TTypeResolver, string> _Guild_BG_Resource;

        // Guild_Bg_Bundle_Name
        CacheSegment<TTypeResolver, string> _Guild_Bg_Bundle_Name;


        /// <summary>
        /// Reads the header and creates the child tracker before building the cache segments that
        /// take it.
        /// </summary>
        public Guild_Survival_MapInfoObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Absolute array position: originalBytes.Offset plus 4 skips the leading size int to
            // reach the stored last index.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 7, __elementSizes);

            // Only indexes 2 to 5 are wrapped, matching the zero entries of __elementSizes; the
            // ints at 0, 1, 6 and 7 are read from the buffer on each access.
            this._Guild_Map_Bundle_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, this.__tracker));
            this._Guild_Map_Resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, this.__tracker));
            this._Guild_BG_Resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, this.__tracker));
            this._Guild_Bg_Bundle_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Getter reads index 0 through GetFixedProperty; setter writes through SetFixedProperty
        /// with the tracker. Indexes 1, 6 and 7 below work the same way.
        /// </summary>
        public override int Guild_Map_Index { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Stage_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Goes through the cache segment's Value, so an assigned string is what Serialize later
        /// writes for index 2.
        /// </summary>
        public override string Guild_Map_Bundle_Name { get { return this._Guild_Map_Bundle_Name.Value; } set { this._Guild_Map_Bundle_Name.Value = value; } }

        public override string Guild_Map_Resource { get { return this._Guild_Map_Resource.Value; } set { this._Guild_Map_Resource.Value = value; } }

        public override string Guild_BG_Resource { get { return this._Guild_BG_Resource.Value; } set { this._Guild_BG_Resource.Value = value; } }

        public override string Guild_Bg_Bundle_Name { get { return this._Guild_Bg_Bundle_Name.Value; } set { this._Guild_Bg_Bundle_Name.Value = value; } }

        /// <summary>
        /// Index 6 follows the four string slots; its position in __elementSizes is a 4.
        /// </summary>
        public override int Guild_Map_BGM { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Play_Time { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        /// <summary>
        /// True only while nothing has been recorded as changed on the tracker.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the wrapped range itself, not a copy.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Extra fixed bytes or any recorded change forces a full rewrite; otherwise the
            // original bytes are copied.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Header: 8 bytes for size and last index plus a 4-byte slot for each index 0 to
                // 7, so 8 + 4 * 8 = 40 bytes before the first field.
                offset += (8 + 4 * (7 + 1));

                // Each call writes one property at offset, records its position in the header via
                // startOffset, and returns its length to advance offset. Calls run in index order,
                // so fields land in the output in that order.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // String slots come from their cache segments, passed by ref, not from the
                // original bytes.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._Guild_Map_Bundle_Name);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref this._Guild_Map_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref this._Guild_BG_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 5, ref this._Guild_Bg_Bundle_Name);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // Writes the final size and last index 7 into the header and returns the total
                // byte count.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 7);
            }
            else
            {
                // Clean path: copies the stored record unchanged to targetBytes at offset.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
