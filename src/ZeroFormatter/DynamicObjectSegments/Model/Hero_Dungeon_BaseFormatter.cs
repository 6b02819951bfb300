/*
 * Converts Model.Hero_Dungeon_Base, which has four int properties at indexes 0 to 3, to and from
 * the header-plus-fields layout. A value that is already a segment serializes itself, and null is
 * written as a -1 size. Other values are written field by field. Deserialize reads the size and
 * returns a Hero_Dungeon_BaseObjectSegment over the buffer.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Dungeon_Base]

    /// <summary>
    /// Type:[Model.Hero_Dungeon_Base] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_Dungeon_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Dungeon_Base>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_Dungeon_BaseFormatter()
        {
        }

        /// <summary>
        /// Returns null like the other object formatters, so the length is found from the stored
        /// size rather than fixed in advance.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Dungeon_Base value)
        {
            // Deserialized objects write themselves and so keep the bytes they came from.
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
            // Last index 3 gives 8 + 4 * 4 = 24 header bytes. Four 4-byte ints follow, for 40
            // bytes in all.
            offset += (8 + 4 * (3 + 1));

            // Each call records its index's offset and returns the bytes written; the order 0..3
            // must match what the segment reads.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Hero_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Difficulty_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Entry_Level);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Stage_Idx);

            // Records last index 3 in the header and returns the total byte count.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.Hero_Dungeon_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 means null and consumes 4 bytes; any other value is the object's full
            // length.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Hero_Dungeon_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
