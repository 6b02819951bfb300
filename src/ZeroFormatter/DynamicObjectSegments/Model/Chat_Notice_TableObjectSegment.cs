/*
 * Presents a serialized Chat_Notice_Table as an object whose three int members are read and
 * written in place through ObjectSegmentHelper, rather than decoded up front. The constructor
 * records the slice, creates a child dirty tracker, reads the last index from the header and
 * prepares extra fixed bytes against the declared last index 2. Each property passes its index to
 * the helper along with the original bytes, the last index, the extra fixed bytes and the tracker.
 * Serialize copies the slice unchanged when the tracker is clean and there are no extra fixed
 * bytes, and otherwise rebuilds the 20-byte header and the three values.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Chat_Notice_Table]
    
    /// <summary>
    /// Type:[Model.Chat_Notice_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Chat_Notice_TableObjectSegment<TTypeResolver> : global::Model.Chat_Notice_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Byte size of indices 0 to 2: all three are 4-byte ints, so this type has no cache
        /// segments.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4 };



        public Chat_Notice_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker is passed to every property helper, and its state decides between
            // copying and rebuilding in Serialize.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The last index stored in the data is the int32 four bytes after the start of the
            // slice.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // A non-null result makes Serialize rebuild instead of copy, and the same array is
            // handed to all the property helpers.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 2, __elementSizes);

        }

        /// <summary>
        /// Index 0 here must match the index passed to SerializeFixedLength for this member, so the
        /// two must change together.
        /// </summary>
        public override int Chat_Start_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Notice_Start_Type_Value { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Notice_Order { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        /// <summary>
        /// Checks the tracker only, while Serialize also needs __extraFixedBytes to be null before
        /// it copies.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Returns the number of bytes written into targetBytes starting at offset.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // 8 + 4 * 3 = 20 header bytes come before the values, the same header the
                // formatter writes.
                offset += (8 + 4 * (2 + 1));
                
                // fixed
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                // Completes the header with the last index 2 and returns the size written.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 2);
            }
            else
            {
                // Unmodified data is copied byte for byte from the original slice.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
