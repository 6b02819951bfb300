/*
 * Presents a Help_Text_Table whose six int properties are read from and written to a serialized
 * byte range instead of fields. The constructor reads the stored last index and prepares extra
 * fixed bytes. Every accessor passes its index, that last index, the extra bytes and the child
 * tracker to ObjectSegmentHelper. Serialize rewrites indices 0 to 5 when the tracker is dirty or
 * extra fixed bytes exist, and otherwise copies the original range.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Help_Text_Table], Idx

    /// <summary>
    /// Type:[Model.Help_Text_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Help_Text_TableObjectSegment<TTypeResolver> : global::Model.Help_Text_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The range this object wraps; the accessors read from it, and the copy path of Serialize
        /// writes it out unchanged.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker created in the constructor and shared by all six accessors.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last index found in the incoming header, passed with every property index.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Whenever it is non-null, Serialize takes the rebuild path.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Six widths of 4, one per int at indices 0 to 5.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4 };


        public Help_Text_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The total size occupies the first four bytes, so the last index is at Offset + 4 of
            // the underlying array.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // 5 is the highest index this type reads; it, __elementSizes and the indices in
            // Serialize must change together.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 5, __elementSizes);

        }

        /// <summary>
        /// Index 0; Serialize rewrites the same index for this value.
        /// </summary>
        public override int Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int HelpTap_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int String_Content_Title_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Battle_Mode_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int String_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 5, the last one, matching the 5 passed to WriteSize.
        /// </summary>
        public override int Use_Check { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        public bool CanDirectCopy()
        {
            // Only the dirty flag counts here, not __extraFixedBytes.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when changes are tracked or extra fixed bytes exist.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Header of 8 + 4 * 6 = 32 bytes, so index 0 is written at offset + 32.
                offset += (8 + 4 * (5 + 1));

                // Indices go out in order 0 through 5, each call adding the bytes it wrote to
                // offset.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // The byte count from WriteSize, with start, end and last index 5, is the result.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 5);
            }
            else
            {
                // Unchanged data is copied from the original range in one piece.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
