/*
 * Serializes a Crest_Base_TableList as a one-field object whose field 0 is its DataList, and
 * deserializes it into a Crest_Base_TableListObjectSegment over the stored bytes. A value that is
 * already a segment writes itself; null is written as a -1 size word and read back as null with a
 * 4-byte size. The list is encoded through whatever formatter the resolver supplies for its type.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.DynamicObjectSegments;
using ZeroFormatter.Internal;
using ZeroFormatter.Emit;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Crest_Base_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Crest_Base_TableList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        

        public Crest_Base_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        // Serialize, reuse memory buffer, this formatter can choose reference(no copy, ignore offset) or new segment.
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Crest_Base_TableList value)
        {
            var zeroFormatterSegment = value as IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1); // null
                return 4;
            }
            
            var startOffset = offset;
            // 12-byte header (size, last index, one offset slot); the list body follows at
            // startOffset + 12.
            offset += 4 + 4 + 4 * 1;
            
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Crest_Base_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
            
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Crest_Base_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // byteSize from the size word bounds the segment, so it sees only this record's bytes.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Crest_Base_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));

        }
    }
}
