/*
 * Converts Hero_Stats_Formula to and from ZeroFormatter's indexed object layout. Serialize handles
 * three cases: a deserialized segment writes itself, null becomes a -1 marker, and anything else
 * gets a header followed by seven fields in index order. Deserialize reads the leading size and
 * decodes no fields; it wraps the byte range in a Hero_Stats_FormulaObjectSegment, which reads
 * fields when they are asked for.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Stats_Formula]

    /// <summary>
    /// Type:[Model.Hero_Stats_Formula] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_Stats_FormulaFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Stats_Formula>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_Stats_FormulaFormatter()
        {
        }

        /// <summary>
        /// Null marks the length as variable, so a caller must use the count that Serialize returns
        /// rather than a fixed size.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Stats_Formula value)
        {
            // A segment from Deserialize holds its own bytes, so it is given the whole write,
            // either copying its range or rebuilding it.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Reserves the header: a 4-byte total size, a 4-byte last index, then one 4-byte slot
            // for each index 0 to 6, giving 8 + 4 * 7 = 36 bytes before the first value.
            offset += (8 + 4 * (6 + 1));

            // Each call gets the object start and a field index, and its return value moves offset
            // on. These indices, the 6 in the header reservation and the 6 passed to WriteSize
            // must change together.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Hero_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Stats_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Stat_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 3, value.Multi);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 4, value.Devide);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 5, value.Plus);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 6, value.Percent);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 6);
        }

        public override global::Model.Hero_Stats_Formula Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 means null. Only that 4-byte marker was read, so byteSize is reset to 4
            // for the caller to advance by.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment reads from the same array through this range instead of copying the
            // fields out.
            return new Hero_Stats_FormulaObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
