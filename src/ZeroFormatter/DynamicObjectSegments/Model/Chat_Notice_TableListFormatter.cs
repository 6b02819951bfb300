/*
 * Serializes Chat_Notice_TableList, whose only member DataList sits at index 0, and reads it back
 * as a lazy segment. A value that is already a segment serializes itself, and null becomes a
 * 4-byte -1 marker. Any other value gets a 12-byte header followed by its DataList, and WriteSize
 * completes the header. Deserialize mirrors the -1 check and otherwise wraps byteSize bytes from
 * offset in a Chat_Notice_TableListObjectSegment.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Chat_Notice_TableList]
    
    /// <summary>
    /// Type:[List`1] is SchemaLessList, [Chat_Notice_TableList] is Dynamic Object Formatter Object
    /// </summary>
    public class Chat_Notice_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Chat_Notice_TableList>
            where TTypeResolver : ITypeResolver, new()
    {

        public Chat_Notice_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Chat_Notice_TableList value)
        {
            // A segment returned by an earlier Deserialize decides for itself whether to copy its
            // original bytes or rebuild them.
            var formatter = value as IZeroFormatterSegment;
            if (formatter != null)
            {
                return formatter.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 bytes for the size and last index plus one 4-byte slot for index 0, giving 12
            // bytes.
            offset += (8 + 4 * (0 + 1));
                
            // cache
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Chat_Notice_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
                
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Chat_Notice_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int32 is the total byte size, and -1 is the null marker written by
            // Serialize.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Chat_Notice_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
