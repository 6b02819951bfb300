/*
 * Encodes Model.BestPVP_Reward, which has ten int32 members at indexes 0 to 9, as a header
 * followed by the members. It decodes the bytes into a lazy BestPVP_RewardObjectSegment that reads
 * the same buffer. A value that is already such a segment serializes itself, and null is written
 * and read as a single -1 size. Every member has a fixed size, yet GetLength still reports no
 * fixed length.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.BestPVP_Reward]

    /// <summary>
    /// Type:[Model.BestPVP_Reward] is Dynamic Object Formatter Object
    /// </summary>
    public class BestPVP_RewardFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.BestPVP_Reward>
        where TTypeResolver : ITypeResolver, new()
    {
        public BestPVP_RewardFormatter()
        {
        }

        /// <summary>
        /// Returns null even though all ten members are int32.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.BestPVP_Reward value)
        {
            // Checked first: a segment that came from Deserialize writes itself.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A size of -1 stands for null, and only 4 bytes are written.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // The header for last index 9 is 8 + 4 * 10 = 48 bytes. If each int takes four bytes,
            // as the segment class's size table declares, a non-null value totals 48 + 40 = 88
            // bytes.
            offset += (8 + 4 * (9 + 1));

            // Writes go in index order 0..9. Each call fills its index slot relative to
            // startOffset and returns the length that moves offset forward.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Rank_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Ranking_Value_Min);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Ranking_Value_Max);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Ranking_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Reward_Item_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Reward_Item_Count_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Reward_Item_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Reward_Item_Count_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Reward_Item_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.Reward_Item_Count_3);

            // Passes last index 9 to the header, along with the range from startOffset to offset.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 9);
        }

        public override global::Model.BestPVP_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int32 is the total size. A value of -1 means null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The ArraySegment covers exactly byteSize bytes from offset, and nothing is copied.
            return new BestPVP_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
