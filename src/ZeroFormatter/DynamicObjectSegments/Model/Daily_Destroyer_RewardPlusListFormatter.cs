/*
 * Converts Daily_Destroyer_RewardPlusList to bytes and back. The object's single member, DataList,
 * sits at index 0. Reading produces a Daily_Destroyer_RewardPlusListObjectSegment over the stored
 * bytes and does not build the list at once.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using global::ZeroFormatter;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    public class Daily_Destroyer_RewardPlusListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_Destroyer_RewardPlusList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Daily_Destroyer_RewardPlusListFormatter()
        {

        }

        public override int? GetLength()
        {
            // Null marks the encoded size as variable, so callers must use the count that
            // Serialize returns.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Destroyer_RewardPlusList value)
        {
            // A segment handles its own encoding and can copy its original bytes if it is
            // unchanged.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1); // null
                return 4;
            }

            var startOffset = offset;
            // 12 = 4-byte size + 4-byte last index + one 4-byte offset slot for the list.
            offset += 12; // fixed region size and object header(byte size + last index)


            // The list goes through the formatter that TTypeResolver provides for its type, and
            // index 0 records where it starts.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_RewardPlus>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Daily_Destroyer_RewardPlusList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 means null and counts as 4 bytes. Any other value sets the length of
            // the segment's byte range.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Daily_Destroyer_RewardPlusListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
