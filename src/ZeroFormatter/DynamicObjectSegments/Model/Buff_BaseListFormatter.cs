/*
 * Converts Buff_BaseList to and from the indexed object layout. Serialize hands a value that is
 * already a segment to that segment's own Serialize, writes -1 as a 4-byte null marker, or else
 * reserves a header, writes DataList at index 0 and lets WriteSize complete the header.
 * Deserialize reads the leading int32 size and maps -1 back to null with a byte size of 4. Any
 * other size wraps that many bytes in a Buff_BaseListObjectSegment, which reads DataList only when
 * asked.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Buff_BaseList]
    
    /// <summary>
    /// Type:[List`1] is SchemaLessList, [Model.Buff_BaseList] is Dynamic Object Formatter Object
    /// </summary>
    public class Buff_BaseListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Buff_BaseList>
            where TTypeResolver : ITypeResolver, new()
    {

        public Buff_BaseListFormatter()
        {
        }

        /// <summary>
        /// Null marks the encoding as variable length, because the size depends on the contents of
        /// DataList.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Buff_BaseList value)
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
            // Reserves 8 bytes for the two leading int32 values, then one 4-byte slot per index.
            // Deserialize reads the first value as the byte size, and the segment constructor
            // reads the second as the last index. With last index 0 this is 8 + 4 * 1 = 12 bytes.
            offset += (8 + 4 * (0 + 1));
                
            // cache
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Buff_Base>>(ref bytes, startOffset, offset, 0, value.DataList);
                
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Buff_BaseList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Buff_BaseListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
