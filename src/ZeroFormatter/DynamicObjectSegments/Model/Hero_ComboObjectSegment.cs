/*
 * Presents a Hero_Combo over its serialized bytes. The five int properties are read straight from
 * fixed 4-byte slots, and the string at index 2 goes through a lazily decoding cache. Setters
 * write through the same helpers and pass the child tracker. The tracker's dirty state, together
 * with any extra fixed bytes, decides whether Serialize copies the original slice or rebuilds it.
 * The index numbers used by the getters, setters, constructor and Serialize must match the ones
 * the formatter writes.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Combo], Idx

    /// <summary>
    /// Type:[Model.Hero_Combo] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_ComboObjectSegment<TTypeResolver> : global::Model.Hero_Combo, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Points into the buffer given to Deserialize without a copy, so fixed-field reads come
        /// from that array.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The highest index recorded in the stored header, compared with this type's last index 5
        /// when the extra fixed bytes are built.
        /// </summary>
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One entry per index 0..5: 4 bytes for each int, and 0 for the variable-length string at
        /// index 2, which has no fixed slot.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 0, 4, 4, 4 };

        // Combo_Resource
        CacheSegment<TTypeResolver, string> _Combo_Resource;


        public Hero_ComboObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The header holds the total size at offset and the last index at offset + 4.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // A non-null result makes Serialize take the rebuild path even when no property has
            // changed.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 5, __elementSizes);

            // Only the string needs a cache; GetSegment finds index 2's bytes inside the slice,
            // and nothing is decoded until Combo_Resource is read.
            this._Combo_Resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Every read decodes index 0 from the stored slot or the extra bytes. The setter passes
        /// the tracker so that the write is recorded.
        /// </summary>
        public override int Combo_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Combo_Count { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Reading decodes through the cache, and assigning replaces the cached value, which is
        /// then written on the rebuild path.
        /// </summary>
        public override string Combo_Resource { get { return this._Combo_Resource.Value; } set { this._Combo_Resource.Value = value; } }

        public override int Combo_Sound_Resource { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Combo_Buff_Idx1 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Combo_Buff_Idx2 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        /// <summary>
        /// False once any tracked write has happened, and then the stored bytes no longer describe
        /// the object.
        /// </summary>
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
            // The rebuild path reserves the same 32-byte header as the formatter, 8 + 4 * 6.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                offset += (8 + 4 * (5 + 1));

                // Fixed fields are copied from their slot or the extra bytes, while index 2 comes
                // from the string cache. The calls must stay in index order 0..5.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._Combo_Resource);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // Records last index 5 and returns the total number of bytes written.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 5);
            }
            else
            {
                // Fast path: copies the original slice as it is and returns its length.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
