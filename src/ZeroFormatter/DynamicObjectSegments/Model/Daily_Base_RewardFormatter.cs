/*
 * Encodes a Daily_Base_Reward by reading its eight properties and writing them at indices 0-7. It
 * decodes by wrapping the record's bytes in a Daily_Base_RewardObjectSegment. A value that is
 * already a segment serializes itself. Null is written as the size -1, which Deserialize turns
 * back into null with 4 bytes consumed.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Daily_Base_Reward]

    /// <summary>
    /// Type:[Model.Daily_Base_Reward] is Dynamic Object Formatter Object
    /// </summary>
    public class Daily_Base_RewardFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Daily_Base_Reward>
        where TTypeResolver : ITypeResolver, new()
    {
        public Daily_Base_RewardFormatter()
        {
        }

        public override int? GetLength()
        {
            // Returns null because the string at index 1 makes the encoded size vary.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Base_Reward value)
        {
            var segment = value as IZeroFormatterSegment;
            // Checked before the null test; as gives null for a null value, which then falls
            // through to the -1 marker.
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                // Only the 4-byte marker is written for null.
                return 4;
            }

            var startOffset = offset;
            // Header of 8 + 4 * (7 + 1) = 40 bytes: size, last index and a 4-byte slot for each
            // index 0-7.
            offset += (8 + 4 * (7 + 1));

            // Each call writes at the running offset and returns its length, so the indices go in
            // ascending order.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Battle_Mode_Group_Idx);
            // Index 1 is the only string; every other index holds an int.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 1, value.Battle_Mode_Type);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Item_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Item_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Item_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Item_Idx_4);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Item_Idx_5);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Item_Idx_6);

            // Completes the header with last index 7 and returns the total byte count.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 7);
        }

        public override global::Model.Daily_Base_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first 4 bytes are either the record size or the -1 null marker.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps byteSize bytes starting at offset, the size just read, so the segment covers
            // exactly this record.
            return new Daily_Base_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
