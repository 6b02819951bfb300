/*
 * Converts Model.Quest_Point_Reward, a record of five Int32 fields at indices 0 to 4, to and from
 * bytes. Serialize writes a header and then each field through ObjectSegmentHelper. Deserialize
 * reads only the size and wraps the bytes in a Quest_Point_RewardObjectSegment, which reads fields
 * on demand. A value that already is such a segment writes itself.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Quest_Point_Reward]

    /// <summary>
    /// Type:[Model.Quest_Point_Reward] is Dynamic Object Formatter Object
    /// </summary>
    public class Quest_Point_RewardFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Quest_Point_Reward>
        where TTypeResolver : ITypeResolver, new()
    {
        public Quest_Point_RewardFormatter()
        {
        }

        /// <summary>
        /// Returns null even though every field is an Int32, because a null value takes 4 bytes and
        /// an object takes a header plus its fields.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Quest_Point_Reward value)
        {
            // Deserialized instances take this path and may copy their original bytes unchanged.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is encoded as a size of -1, taking 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for last index 4: 8 + 4 * 5 = 28 bytes before the first field.
            offset += (8 + 4 * (4 + 1));

            // Indices here must match those the segment's accessors use, from 0 for Quest_Type_Idx
            // to 4 for Item_Cnt_1.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Quest_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Max_Quest_Point);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Max_Quest_Point_Order);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Item_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Item_Cnt_1);

            // Finishes the header with 4 as the last index and yields the count of bytes written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 4);
        }

        public override global::Model.Quest_Point_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // -1 means null, with only 4 bytes consumed; any other value is the whole record's
            // size.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps a view of the caller's array. No field is decoded until a property is read.
            return new Quest_Point_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
