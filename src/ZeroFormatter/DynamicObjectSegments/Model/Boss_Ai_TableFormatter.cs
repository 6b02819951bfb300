/*
 * Serializes Model.Boss_Ai_Table, which has nineteen members at indexes 0 to 18 mixing int, float
 * and string. It reserves a header and then writes each member through the resolver's formatter
 * for that member's type. Deserialize instead returns a lazy Boss_Ai_TableObjectSegment over the
 * input range. A value that is already a segment writes itself, and null is written and read as a
 * single -1 size.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Boss_Ai_Table]

    /// <summary>
    /// Type:[Model.Boss_Ai_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Boss_Ai_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Boss_Ai_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Boss_Ai_TableFormatter()
        {
        }

        /// <summary>
        /// Returns null because the six string members make the encoded length vary.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Boss_Ai_Table value)
        {
            // Checked before null handling: a segment that came from Deserialize serializes
            // itself.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A size of -1 means null, and only 4 bytes are written.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // The header for last index 18 is 8 + 4 * 19 = 84 bytes before index 0's data.
            offset += (8 + 4 * (18 + 1));

            // The index argument, not the position of the line, chooses the header slot, so each
            // index must stay paired with its member. Calls still run in ascending order so that
            // each member's data follows the previous one.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.num);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 2, value.target);
            // Floats sit at indexes 3 to 6. Strings sit at 2, 7, 9, 10, 11 and 13. The remaining
            // nine indexes are ints. Each member is written by the resolver's formatter for its
            // type.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 3, value.ran_cent_x);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 4, value.ran_cent_y);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 5, value.ran_range_x);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 6, value.ran_range_y);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 7, value.ran_compare);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.ran_value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 9, value.att_attribute);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 10, value.att_condition);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 11, value.att_compare);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 12, value.att_value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 13, value.att_compare2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 14, value.att_targetcnt);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 15, value.normalattack);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 16, value.askill01);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 17, value.askill02);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 18, value.askill03);

            // 18 is the last index, the same as the final call above. WriteSize also receives the
            // range from startOffset to offset.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 18);
        }

        public override global::Model.Boss_Ai_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int32 is the total size. A value of -1 decodes to null, and the reported
            // size is 4.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment is built over exactly byteSize bytes of the input array, without
            // copying.
            return new Boss_Ai_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
