/*
 * Converts Model.Pvp_League_Promotion to and from an indexed layout of five members: three ints at
 * indices 0 to 2 and two strings at 3 and 4. Serialize writes a header and then each member in
 * index order. Deserialize returns a Pvp_League_PromotionObjectSegment over the same bytes, and a
 * value that is already such a segment serializes itself.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Pvp_League_Promotion]

    /// <summary>
    /// Type:[Model.Pvp_League_Promotion] is Dynamic Object Formatter Object
    /// </summary>
    public class Pvp_League_PromotionFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Pvp_League_Promotion>
        where TTypeResolver : ITypeResolver, new()
    {
        public Pvp_League_PromotionFormatter()
        {
        }

        /// <summary>
        /// Null, because the two strings make the length vary with the value.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_League_Promotion value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null becomes a lone -1 size field, and 4 bytes are reported.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for last index 4: 8 bytes plus 4 * 5 slots, so 28 bytes before Tier_IDX is
            // written.
            offset += (8 + 4 * (4 + 1));

            // Indices and types must stay in step with Pvp_League_PromotionObjectSegment and its
            // size table {4, 4, 4, 0, 0}.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Tier_IDX);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Invite_Possible_Min);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Invite_Possible_Max);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 3, value.Icon_Resource_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 4, value.League_Tier_String);

            // The result, computed with last index 4, is returned as the byte count for this
            // value.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 4);
        }

        public override global::Model.Pvp_League_Promotion Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A stored -1 means null and consumes 4 bytes. Otherwise this is the size of the whole
            // object.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment shares bytes rather than copying them.
            return new Pvp_League_PromotionObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
