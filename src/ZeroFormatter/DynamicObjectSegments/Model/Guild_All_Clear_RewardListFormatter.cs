/*
 * Serializes a Guild_All_Clear_RewardList, whose only field is DataList at index 0. It
 * deserializes into a Guild_All_Clear_RewardListObjectSegment that views the input bytes. Values
 * that are already segments serialize themselves, and null round-trips as the 4-byte size -1.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_All_Clear_RewardListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_All_Clear_RewardList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_All_Clear_RewardList value)
        {
            var s = value as IZeroFormatterSegment;
            if (s != null) return s.Serialize(ref bytes, offset);
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var __startOffset = offset;
            // 4 + 8 = 12: the size and last-index ints plus one 4-byte offset slot for field 0.
            offset += 4 + 8;
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_All_Clear_Reward>>(ref bytes, __startOffset, offset, 0, value.DataList);
            // The last index is 0 because DataList is the only field.
            return ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        public override global::Model.Guild_All_Clear_RewardList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            var __byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // A size of -1 marks null, which always occupies exactly 4 bytes.
            if (__byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // For non-null data the first int is the object's full byte count, so the caller can
            // skip past it.
            byteSize = __byteSize;
            return new Guild_All_Clear_RewardListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, __byteSize));
        }
    }
}
