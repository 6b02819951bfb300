/*
 * Converts Model.Story_Hero_Table, six Int32 members at indexes 0 to 5, to and from the object
 * layout. Serialize has three cases. A segment value writes itself, null becomes a 4-byte -1, and
 * any other value gets a 32-byte header followed by each int from the resolver's Int32 formatter.
 * Deserialize reads the leading size and returns null for the marker, or else a
 * Story_Hero_TableObjectSegment over that byte range.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Story_Hero_Table]

    /// <summary>
    /// Type:[Model.Story_Hero_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Story_Hero_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Story_Hero_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Story_Hero_TableFormatter()
        {
        }

        public override int? GetLength()
        {
            // Variable length, so the size is read from the data itself.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Story_Hero_Table value)
        {
            // Values from Deserialize are segments that handle their own serialization.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // -1 in the size slot marks null.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 + 4 * (5 + 1) = 32 bytes: size, last index and six offset slots.
            offset += (8 + 4 * (5 + 1));

            // Written in index order 0 to 5; changing this order or these indexes changes the
            // binary layout.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Story_Hero_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Hero_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Hero_Lv);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Hero_Star);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Hero_Step);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Hero_Grade_Idx);

            // Fills the header with last index 5 and returns the total size.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
        }

        public override global::Model.Story_Hero_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int32 is the size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Null consumed the 4 marker bytes.
                byteSize = 4;
                return null;
            }

            // The segment wraps exactly byteSize bytes starting at offset.
            return new Story_Hero_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
