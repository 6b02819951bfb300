/*
 * Stands in for a deserialized Quest_Clear_Type while keeping a view of its original bytes. The
 * Int32 fields at indices 0 and 2 are read and written through ObjectSegmentHelper on every
 * access. The strings at indices 1 and 3 are decoded through CacheSegments. All fields share one
 * child DirtyTracker. Serialize rebuilds the record field by field when that tracker is dirty or
 * __extraFixedBytes is set; otherwise it copies the original bytes.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Quest_Clear_Type], Idx

    /// <summary>
    /// Type:[Model.Quest_Clear_Type] is Dynamic Object Formatter Object
    /// </summary>
    public class Quest_Clear_TypeObjectSegment<TTypeResolver> : global::Model.Quest_Clear_Type, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Byte size for each index 0 to 3: 4 for each Int32, and 0 for the strings, which have no
        /// fixed length.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 0, 4, 0 };

        // Clear_Type
        CacheSegment<TTypeResolver, string> _Clear_Type;

        // Quest_Tab
        CacheSegment<TTypeResolver, string> _Quest_Tab;


        public Quest_Clear_TypeObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Edits mark this child tracker, which is created from the one passed in. Its IsDirty
            // flag decides which path Serialize takes.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The second header Int32 holds the last index present in the stored bytes.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // Takes the stored last index, this type's last index 3 and the sizes. When the result
            // is non-null, the fixed-field accessors receive it along with the buffer, and
            // Serialize rebuilds.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);

            // Only the string fields get caches: index 1 here and index 3 below. The Int32 fields
            // have none.
            this._Clear_Type = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, this.__tracker));
            this._Quest_Tab = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Nothing is cached in this object. Each get calls GetFixedProperty for index 0 with the
        /// buffer, __extraFixedBytes and the tracker, and each set calls SetFixedProperty with the
        /// same arguments.
        /// </summary>
        public override int Clear_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override string Clear_Type { get { return this._Clear_Type.Value; } set { this._Clear_Type.Value = value; } }

        /// <summary>
        /// Same pattern as Clear_Type_Idx, at index 2.
        /// </summary>
        public override int Quest_Tab_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override string Quest_Tab { get { return this._Quest_Tab.Value; } set { this._Quest_Tab.Value = value; } }


        public bool CanDirectCopy()
        {
            // Reports only the tracker state.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // The same 24-byte header the formatter reserves: 8 + 4 * (3 + 1).
                offset += (8 + 4 * (3 + 1));

                // Fields are written in index order 0 to 3, as in the formatter. The fixed Int32s
                // are taken through the helper from the stored bytes, and the strings come from
                // their caches.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 1, ref this._Clear_Type);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref this._Quest_Tab);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);
            }
            else
            {
                // An unedited record is copied byte for byte from its original range.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
