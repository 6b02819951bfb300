/*
 * Converts Model.Hero_Dash to and from the header-plus-fields layout: an int at index 0, floats at
 * indexes 1, 2 and 4, and an int at index 3. A value that already wraps bytes serializes itself,
 * and null is stored as a -1 size. Any other value is written field by field in index order.
 * Deserialize returns a Hero_DashObjectSegment that reads fields from the buffer when they are
 * asked for.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Dash]

    /// <summary>
    /// Type:[Model.Hero_Dash] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_DashFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Dash>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_DashFormatter()
        {
        }

        /// <summary>
        /// Returns null even though every field is a 4-byte number, so callers treat the encoding
        /// as variable-length.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Dash value)
        {
            var segment = value as IZeroFormatterSegment;
            // Lets an object produced by Deserialize reuse its own bytes instead of being read
            // property by property.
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
            // For last index 4 the header is 8 + 4 * 5 = 28 bytes. With five 4-byte values after
            // it, the object takes 48 bytes.
            offset += (8 + 4 * (4 + 1));

            // The type argument chooses the formatter, so it must stay Int32 or Single to match
            // the property and what the segment reads at that index.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Hero_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 1, value.Dash_Range);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 2, value.Dash_Time);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Dash_Cost);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 4, value.Dash_Cool);

            // Records last index 4 and returns the total size.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 4);
        }

        public override global::Model.Hero_Dash Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 means null, and only those 4 bytes count as consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment shares the caller's array over the stated byte range.
            return new Hero_DashObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
