/*
 * Serializes Chat_Notice_Table, whose three int members sit at indices 0 to 2, into the indexed
 * object layout, and reads it back lazily. Serialize passes a value that is already a segment to
 * that segment's own Serialize and writes -1 for null. Otherwise it reserves the header, writes
 * each member through SerializeFromFormatter in index order and completes the header with
 * WriteSize. Deserialize reads the leading int32 size, turns -1 into null with a byte size of 4,
 * and otherwise returns a Chat_Notice_TableObjectSegment over exactly byteSize bytes.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Chat_Notice_Table]
    
    /// <summary>
    /// Type:[Chat_Notice_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Chat_Notice_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Chat_Notice_Table>
            where TTypeResolver : ITypeResolver, new()
    {

        public Chat_Notice_TableFormatter()
        {
        }

        /// <summary>
        /// Null marks the encoding as variable length: a null value takes only 4 bytes, while a
        /// real one takes the header plus its values.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Chat_Notice_Table value)
        {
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
            // The header is 8 bytes plus a 4-byte slot for each of indices 0 to 2: 8 + 4 * 3 = 20
            // bytes.
            offset += (8 + 4 * (2 + 1));
                
            // fixed
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Chat_Start_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Notice_Start_Type_Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Notice_Order);
                
            // 2 is the last index, the same value used by the segment's constructor and by its
            // Serialize.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 2);
        }

        public override global::Model.Chat_Notice_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Chat_Notice_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
