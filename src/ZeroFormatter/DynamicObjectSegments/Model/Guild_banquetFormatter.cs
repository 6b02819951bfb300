/*
 * Writes a Guild_banquet as an object with five int fields at indexes 0 to 4. It reads one back as
 * a Guild_banquetObjectSegment viewing the same byte array. Values that are already segments
 * serialize themselves. Null is written as the 4-byte size -1 and read back as null. GetLength
 * returns null, so the encoded size is not fixed.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_banquetFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_banquet>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_banquet value)
        {
            // A Guild_banquet produced by Deserialize is a segment and writes itself, so unchanged
            // data can be copied directly.
            var s = value as IZeroFormatterSegment;
            if (s != null) return s.Serialize(ref bytes, offset);
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var __startOffset = offset;
            // 28 = 4 bytes for the size + 4 for the last index + 5 fields × 4-byte offset slots.
            offset += 28;
            // These indexes 0 to 4 must match the ones Guild_banquetObjectSegment uses for the
            // same properties.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Guild_Banquet_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 1, value.Guild_Level);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 2, value.Reward_Item_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 3, value.Reward_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 4, value.Reward_Item_Count);
            // 4 is the highest field index; WriteSize fills the header and returns the total
            // length.
            return ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 4);
        }

        public override global::Model.Guild_banquet Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            var __byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (__byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            byteSize = __byteSize;
            // No bytes are copied: the segment views the caller's array from offset for byteSize
            // bytes.
            return new Guild_banquetObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, __byteSize));
        }
    }
}
