/*
 * Converts Daily_Destroyer_RewardPlus to bytes and back. Serialize writes a header and then the
 * two Int32 members at indices 0 and 1. Deserialize does not read any member: it passes the byte
 * range to Daily_Destroyer_RewardPlusObjectSegment.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using global::ZeroFormatter;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    public class Daily_Destroyer_RewardPlusFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_Destroyer_RewardPlus>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Daily_Destroyer_RewardPlusFormatter()
        {

        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Destroyer_RewardPlus value)
        {
            // A value that is already a segment serializes itself, so it can copy its own buffer
            // instead of being rebuilt.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A size of -1 in four bytes stands for null, and Deserialize tests for exactly
                // this value.
                BinaryUtil.WriteInt32(ref bytes, offset, -1); // null
                return 4;
            }

            var startOffset = offset;
            // 16 = 4-byte size + 4-byte last index + two 4-byte offset slots; two Int32 members
            // then bring the total to 24.
            offset += 16; // fixed region size and object header(byte size + last index)


            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Critical_Val);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Critical_Plus_Gold_Per);
            // The last index 1 must match the highest index written above.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
        }

        public override global::Model.Daily_Destroyer_RewardPlus Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // For example, a size of 24 gives a segment over those 24 bytes, while -1 gives null
            // with 4 bytes consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Daily_Destroyer_RewardPlusObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
