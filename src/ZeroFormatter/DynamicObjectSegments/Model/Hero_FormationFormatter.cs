/*
 * Converts Model.Hero_Formation to and from the object-segment layout. Index 0 holds a String and
 * indices 1 to 3 hold Single values. Serialize writes a plain instance in that index order after a
 * 24-byte header. Deserialize maps -1 to null and otherwise wraps the byte range in a
 * Hero_FormationObjectSegment.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Formation]

    /// <summary>
    /// Type:[Model.Hero_Formation] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_FormationFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Formation>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_FormationFormatter()
        {
        }

        /// <summary>
        /// The length is variable, not least because the Formation string has no fixed size.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Formation value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                // Instances produced by Deserialize serialize themselves from their own bytes.
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is written as the 4-byte Int32 -1.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // The header is 8 bytes plus 4 slots of 4 bytes for indices 0 to 3, which comes to 24
            // bytes.
            offset += (8 + 4 * (3 + 1));

            // The variable-length string is written first, at index 0, and the returned count
            // moves the offset past it before the Single values at indices 1 to 3.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 0, value.Formation);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 1, value.Npc_Tanker);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 2, value.Npc_Dealer);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 3, value.Npc_Supporter);

            // The last index 3 is passed along with the start and end offsets.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.Hero_Formation Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // This reads the size; -1 means null, and only 4 bytes are consumed in that case.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The returned segment shares the caller's array over offset to offset + byteSize.
            return new Hero_FormationObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
