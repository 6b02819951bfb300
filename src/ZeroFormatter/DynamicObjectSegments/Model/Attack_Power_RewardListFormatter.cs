/*
 * Encodes Model.Attack_Power_RewardList, whose one field is a List of Attack_Power_Reward, as a
 * 12-byte header plus the list's bytes, and decodes it into an
 * Attack_Power_RewardListObjectSegment over the byte range.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Attack_Power_RewardListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Attack_Power_RewardList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        
        public Attack_Power_RewardListFormatter()
        {
        }

        /// <summary>
        /// Null means the length varies with the list's contents.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Attack_Power_RewardList value)
        {
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                // A value from Deserialize is a segment that writes itself.
                return segment.Serialize(ref bytes, offset);
            }
            
            if (value == null)
            {
                // Null is a 4-byte size of -1.
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __segmentStartOffset = offset;
            // 12 bytes of header: 4 for the size, 4 for the last index, and 4 for the single
            // field.
            offset += 12;

            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Attack_Power_Reward>>(ref bytes, __segmentStartOffset, offset, 0, value.DataList);

            // The last index is 0 because there is one field.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __segmentStartOffset, offset, 0);
        }

        public override global::Model.Attack_Power_RewardList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            // The first Int32 is the total size; -1 means null, which consumes 4 bytes.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment wraps the caller's array without copying it.
            return new Attack_Power_RewardListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
