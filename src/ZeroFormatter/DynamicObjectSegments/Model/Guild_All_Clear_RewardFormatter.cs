/*
 * Writes a Guild_All_Clear_Reward as an object with eight int fields and reads one back as a
 * Guild_All_Clear_RewardObjectSegment over the same byte array. Serialize lets a value that is
 * already a segment write itself. Otherwise it reserves a 40-byte header, writes each property at
 * its fixed index 0 to 7 and finishes with WriteSize. Null is encoded as the 4-byte size -1 and
 * decoded back to null. GetLength returns null, declaring no fixed length.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_All_Clear_RewardFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_All_Clear_Reward>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_All_Clear_Reward value)
        {
            // A value produced by Deserialize is a segment, and it writes itself, so its unchanged
            // bytes can be copied directly instead of re-encoded.
            var s = value as IZeroFormatterSegment;
            if (s != null) return s.Serialize(ref bytes, offset);
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var __startOffset = offset;
            // 40 = 4 bytes for the size + 4 for the last index + 8 fields × 4-byte offset slots.
            offset += 40;
            // Each index here must equal the one the matching segment property reads, or a round
            // trip would return values under the wrong property.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Guild_All_Clear_Reward_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 1, value.Guild_Boss_Difficulty);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 2, value.Reward_Item_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 3, value.Reward_Item_Count_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 4, value.Reward_Item_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 5, value.Reward_Item_Count_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 6, value.Reward_Item_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 7, value.Reward_Item_Count_3);
            // 7 is the highest field index written; WriteSize fills the reserved header and
            // returns the total byte count.
            return ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 7);
        }

        public override global::Model.Guild_All_Clear_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            var __byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (__byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            byteSize = __byteSize;
            // The ArraySegment is a view of the caller's array starting at offset and spanning
            // byteSize bytes. Later writes to that array show through the returned object's
            // properties.
            return new Guild_All_Clear_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, __byteSize));
        }
    }
}
