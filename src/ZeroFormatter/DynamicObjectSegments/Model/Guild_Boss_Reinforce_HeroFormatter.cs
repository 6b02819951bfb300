/*
 * Converts a Model.Guild_Boss_Reinforce_Hero into the object layout and wraps serialized bytes
 * back into Guild_Boss_Reinforce_HeroObjectSegment. Serialize writes two int slots, Buff_Idx at 0
 * and Buff_Lv at 1, after a reserved header. An existing segment writes itself, and null becomes
 * the single int -1.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Guild_Boss_Reinforce_Hero]

    /// <summary>
    /// Type:[Model.Guild_Boss_Reinforce_Hero] is Dynamic Object Formatter Object
    /// </summary>
    public class Guild_Boss_Reinforce_HeroFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Boss_Reinforce_Hero>
        where TTypeResolver : ITypeResolver, new()
    {
        public Guild_Boss_Reinforce_HeroFormatter()
        {
        }

        /// <summary>
        /// Null means the formatter declares no fixed length for this type.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Boss_Reinforce_Hero value)
        {
            var segment = value as IZeroFormatterSegment;
            // Segments from Deserialize serialize themselves over their own bytes.
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null reaches this branch because the cast above yields null; the 4-byte -1 marker is
            // the whole output.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 + 4 × (1 + 1) = 16 bytes for the header and two index entries, one for each slot.
            offset += (8 + 4 * (1 + 1));

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Buff_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Buff_Lv);

            // The last index 1 matches the two slots written and the reserved header size.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
        }

        public override global::Model.Guild_Boss_Reinforce_Hero Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // -1 marks null; any other value is the whole object's size in bytes.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment gets the same array, limited to byteSize bytes from offset, and decodes
            // nothing here.
            return new Guild_Boss_Reinforce_HeroObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
