/*
 * Converts Help_Text_TableList values to and from bytes. The single DataList member goes at index
 * 0 behind a 12-byte header, and -1 stands for null. Values already backed by bytes serialize
 * themselves, and Deserialize wraps the stored range in a Help_Text_TableListObjectSegment instead
 * of reading the list at once.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Help_Text_TableList]

    /// <summary>
    /// Type:[Model.Help_Text_TableList] is Dynamic Object Formatter Object
    /// </summary>
    public class Help_Text_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Help_Text_TableList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Help_Text_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Help_Text_TableList value)
        {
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
            // 8 + 4 * 1 = 12 bytes of header before the list.
            offset += (8 + 4 * (0 + 1));

            // DataList goes at index 0, and offset moves past the count SerializeFromFormatter
            // returns.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Help_Text_Table>>(ref bytes, startOffset, offset, 0, value.DataList);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Help_Text_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is the total size, or -1 when null was written, in which case only
            // those 4 bytes are consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Help_Text_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
