/*
 * Converts a Model.Guild_Boss_Reinforce_HeroList, with its single DataList member in slot 0, into
 * the object layout. On read, the formatter wraps the sized byte range in
 * Guild_Boss_Reinforce_HeroListObjectSegment. An existing segment writes itself, and null is
 * encoded as the single int -1.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Guild_Boss_Reinforce_HeroList]

    /// <summary>
    /// Type:[Model.Guild_Boss_Reinforce_HeroList] is Dynamic Object Formatter Object
    /// </summary>
    public class Guild_Boss_Reinforce_HeroListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Boss_Reinforce_HeroList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Guild_Boss_Reinforce_HeroListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Boss_Reinforce_HeroList value)
        {
            // A value returned by Deserialize is a segment and writes itself through its own
            // Serialize.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null values are only this 4-byte marker, with no header or index table.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 + 4 × (0 + 1) = 12 bytes for the header and one index entry.
            offset += (8 + 4 * (0 + 1));

            // The list is written through the formatter resolved for its List type; the bytes
            // written push offset to the object's end.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Guild_Boss_Reinforce_Hero>>(ref bytes, startOffset, offset, 0, value.DataList);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Guild_Boss_Reinforce_HeroList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the leading size; -1 means a null object.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps exactly byteSize bytes of the same array; the list is not decoded here.
            return new Guild_Boss_Reinforce_HeroListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
