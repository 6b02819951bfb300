/*
 * Encodes Connect_Time_Reward objects as four int fields at indexes 0 to 3 behind a header. The
 * header holds the size, the last index and one 4-byte slot per field. A value that is already a
 * segment writes itself, and null is a 4-byte -1. Deserialize returns null for that marker or a
 * Connect_Time_RewardObjectSegment over the exact range.
 */
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Connect_Time_RewardFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Connect_Time_Reward>
        where TTypeResolver : ITypeResolver, new()
    {

        public Connect_Time_RewardFormatter()
        {

        }

        /// <summary>
        /// No fixed length is reported because null writes 4 bytes, while a non-null value writes
        /// 24 header bytes plus its fields.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Connect_Time_Reward value)
        {
            var dynamicSegment = value as IZeroFormatterSegment;
            // Objects produced by Deserialize go through their own Serialize, which may copy their
            // source bytes directly.
            if (dynamicSegment != null)
            {
                return dynamicSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // The header is 24 bytes: 8 for size and last index plus 4 × 4 slots.
            offset += 24;

            // Each int is written at offset in index order. The returned length advances offset,
            // and startOffset lets the helper reach the header.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Connect_Time);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Reward_Item_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Reward_Item_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Reward_Item_Count);

            // The argument 3 is the last field index. The returned count is the object's full
            // length.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.Connect_Time_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // The -1 null marker is only 4 bytes long, so byteSize is set to 4 and no object is
            // built.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment refers to the caller's array over byteSize bytes rather than copying it.
            return new ZeroFormatter.DynamicObjectSegments.Model.Connect_Time_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    } 
}
