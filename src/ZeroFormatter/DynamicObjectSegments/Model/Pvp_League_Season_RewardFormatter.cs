/*
 * Converts Model.Pvp_League_Season_Reward to and from an indexed layout of nine int members, at
 * indices 0 through 8. Serialize writes a header and then every member in index order. Deserialize
 * returns a Pvp_League_Season_RewardObjectSegment over the same bytes instead of reading fields. A
 * value that is already an IZeroFormatterSegment is handed to its own Serialize.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Pvp_League_Season_Reward]

    /// <summary>
    /// Type:[Model.Pvp_League_Season_Reward] is Dynamic Object Formatter Object
    /// </summary>
    public class Pvp_League_Season_RewardFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Pvp_League_Season_Reward>
        where TTypeResolver : ITypeResolver, new()
    {
        public Pvp_League_Season_RewardFormatter()
        {
        }

        /// <summary>
        /// Reported as variable length. Null writes 4 bytes while a full object writes a header and
        /// nine members, so the length depends on the value.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_League_Season_Reward value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is encoded as a lone -1 size field.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for last index 8: 8 bytes plus 4 * 9 slots, so 44 bytes before the first
            // member.
            offset += (8 + 4 * (8 + 1));

            // Index order 0 to 8 defines the binary layout, and the object segment must read the
            // same indices.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Season_Reward_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Season_Reward_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Ranking_Min);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Ranking_Max);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Tier_IDX);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Reward_Order);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Reward_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Reward_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Reward_Item_Count);

            // Computed with last index 8, and returned as the number of bytes written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 8);
        }

        public override global::Model.Pvp_League_Season_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // -1 marks null and consumes 4 bytes. Any other value is the object's total size.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The ArraySegment shares bytes, so the returned object reads from that same array.
            return new Pvp_League_Season_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
