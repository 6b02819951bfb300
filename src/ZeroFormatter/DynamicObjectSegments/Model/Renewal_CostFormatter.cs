/*
 * Converts Model.Renewal_Cost to and from ZeroFormatter's indexed object layout. Serialize takes
 * one of three paths: a value that is already a segment writes itself, null becomes the marker -1,
 * and any other value gets a header followed by its three int fields at indexes 0 to 2.
 * Deserialize reads the leading size and wraps that byte range in a Renewal_CostObjectSegment
 * instead of decoding the fields up front.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Renewal_Cost]

    /// <summary>
    /// Type:[Model.Renewal_Cost] is Dynamic Object Formatter Object
    /// </summary>
    public class Renewal_CostFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Renewal_Cost>
        where TTypeResolver : ITypeResolver, new()
    {
        public Renewal_CostFormatter()
        {
        }

        /// <summary>
        /// Null means there is no fixed length, so callers use the byte count that Serialize
        /// returns.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Renewal_Cost value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                // Values produced by Deserialize arrive here, so their own Serialize can reuse the
                // original bytes.
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // The marker -1 takes 4 bytes, and Deserialize turns it back into null.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Reserves the header, which is 8 bytes plus one 4-byte slot for each index from 0 to
            // 2: 8 + 4*3 = 20 bytes come before the first field.
            offset += (8 + 4 * (2 + 1));

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Renewal_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Renewal_Cost_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Renewal_Cost_Value);

            // The argument 2 is the highest index that was written, and it must match the count
            // used in the header reservation above.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 2);
        }

        public override global::Model.Renewal_Cost Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Renewal_CostObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
