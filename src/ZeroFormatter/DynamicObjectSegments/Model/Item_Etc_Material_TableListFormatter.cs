/*
 * Converts an Item_Etc_Material_TableList to and from bytes as an object with a single member, its
 * DataList at index 0. Serialize hands a value that is already a byte-backed segment to that
 * segment's own Serialize and writes -1 for null. Otherwise it reserves a header and writes the
 * list through the type resolver's formatter. Deserialize reads the leading Int32 size and wraps
 * that many bytes in Item_Etc_Material_TableListObjectSegment without decoding the list.
 */
#pragma warning disable 108
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414


namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::Model;

    public class Item_Etc_Material_TableListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Item_Etc_Material_TableList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Item_Etc_Material_TableListFormatter()
        {
        }

        /// <summary>
        /// Null means the encoded size varies with the list's content, so no fixed length is
        /// reported.
        /// </summary>
        public override int? GetLength()
        {
            return default(int?);
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Etc_Material_TableList value)
        {
            // A value returned by Deserialize is such a segment, so it serializes itself from its
            // stored bytes instead of being re-encoded here.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                // -1 in place of a size marks null; Deserialize checks for exactly this value and
                // treats the record as 4 bytes long.
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                var startOffset = offset;
                // 12 = 8 + 4 × 1: room for the two leading Int32 values, size and last index (read
                // at offset + 4 by the segment constructor), plus one entry for the single index
                // 0.
                offset += 12;
                // startOffset, index 0 and the current write position go to the helper, and the
                // byte count it returns advances offset.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Item_Etc_Material_Table>>(ref bytes, startOffset, offset, 0, value.DataList);


                // Closes with last index 0 and returns the total bytes written from startOffset,
                // header included.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }

        public override global::Model.Item_Etc_Material_TableList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is the whole record's byte count including its header, or -1 for
            // null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            else
            {
                // The segment references the caller's array over exactly byteSize bytes rather
                // than copying it.
                return new global::ZeroFormatter.DynamicObjectSegments.Model.Item_Etc_Material_TableListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }
}
