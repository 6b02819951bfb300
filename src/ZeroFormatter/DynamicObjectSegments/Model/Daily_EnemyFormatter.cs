/*
 * Converts Daily_Enemy to bytes and back. Serialize writes a header and then 25 members: Daily_Idx
 * at index 0, followed by twelve pairs of Monster_Group_Expose string and Monster_Group_Idx Int32
 * at odd and even indices up to 24. Deserialize reads only the size and passes the byte range to
 * Daily_EnemyObjectSegment, whose index order must match the order written here.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using global::ZeroFormatter;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    public class Daily_EnemyFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_Enemy>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Daily_EnemyFormatter()
        {

        }

        public override int? GetLength()
        {
            // Strings make the size variable, so null is returned instead of a fixed length.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Enemy value)
        {
            // An existing segment writes itself and may copy its original buffer directly.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // -1 occupies four bytes, which is why 4 is returned.
                BinaryUtil.WriteInt32(ref bytes, offset, -1); // null
                return 4;
            }

            var startOffset = offset;
            // 108 = 4-byte size + 4-byte last index + 25 four-byte offset slots for indices 0 to
            // 24.
            offset += 108; // fixed region size and object header(byte size + last index)


            // Every call passes startOffset so the helper can record this member's position in
            // slot 0 of the header. The returned byte count then moves offset past the member.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Daily_Idx);
            // Strings are written through the String formatter chosen by TTypeResolver, so each
            // string's length adds to the offset.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 1, value.Monster_Group_Expose_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Monster_Group_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 3, value.Monster_Group_Expose_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 4, value.Monster_Group_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 5, value.Monster_Group_Expose_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 6, value.Monster_Group_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 7, value.Monster_Group_Expose_4);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 8, value.Monster_Group_Idx_4);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 9, value.Monster_Group_Expose_5);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 10, value.Monster_Group_Idx_5);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 11, value.Monster_Group_Expose_6);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 12, value.Monster_Group_Idx_6);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 13, value.Monster_Group_Expose_7);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 14, value.Monster_Group_Idx_7);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 15, value.Monster_Group_Expose_8);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 16, value.Monster_Group_Idx_8);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 17, value.Monster_Group_Expose_9);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 18, value.Monster_Group_Idx_9);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 19, value.Monster_Group_Expose_10);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 20, value.Monster_Group_Idx_10);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 21, value.Monster_Group_Expose_11);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 22, value.Monster_Group_Idx_11);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 23, value.Monster_Group_Expose_12);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 24, value.Monster_Group_Idx_12);
            // Last index 24 must match the highest index written and the 25 slots reserved above.
            // WriteSize completes the header and returns the count the caller adds to its offset.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 24);
        }

        public override global::Model.Daily_Enemy Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The leading size distinguishes null (-1, reported as 4 bytes) from a real object
            // whose full length the segment covers.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The members are not read here: the segment receives the tracker and the byte range
            // and reads each member from those bytes.
            return new Daily_EnemyObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
