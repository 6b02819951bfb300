/*
 * Converts a Hero_WaveClear_Text_Range, four int members at indexes 0 to 3, to and from a binary
 * object layout. Serialize defers to the value itself when it is already a segment and writes -1
 * for null. Otherwise it writes a 24-byte header of size, last index and four offset slots, then
 * each int through the registered Int32 formatter. Deserialize reads the leading size and wraps
 * that many bytes in a Hero_WaveClear_Text_RangeObjectSegment instead of decoding the members.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_WaveClear_Text_Range]

    /// <summary>
    /// Type:[Model.Hero_WaveClear_Text_Range] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_WaveClear_Text_RangeFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_WaveClear_Text_Range>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_WaveClear_Text_RangeFormatter()
        {
        }

        /// <summary>
        /// Null means no fixed length is reported for this type, even though its members are all
        /// 4-byte ints.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_WaveClear_Text_Range value)
        {
            // A deserialized value serializes itself, allowing an unmodified object to be copied
            // without re-encoding.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // -1 in the size field encodes null, taking exactly 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Reserves 8 + 4 * (3 + 1) = 24 header bytes before any member is written.
            offset += (8 + 4 * (3 + 1));

            // Members are written in index order 0 to 3, and each call advances offset by what it
            // wrote; the indexes must match those used by the segment's properties.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Hero_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Hero_GroupClear_Text_Min);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Hero_GroupClear_Text_Max);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Hero_Low_Vigor_Text);

            // 3 is the last member index recorded in the header.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.Hero_WaveClear_Text_Range Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A leading -1 means null and consumes 4 bytes; any other value is the object's full
            // byte size.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment wraps the same array over offset and byteSize without copying.
            return new Hero_WaveClear_Text_RangeObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
