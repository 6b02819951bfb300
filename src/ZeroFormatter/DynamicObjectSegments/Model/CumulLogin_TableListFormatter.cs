/*
 * Converts a CumulLogin_TableList to ZeroFormatter's object layout and back. Serialize hands off
 * to values that are already segments, marks null with -1, or writes a header plus DataList.
 * Deserialize wraps the stored bytes in a CumulLogin_TableListObjectSegment.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class CumulLogin_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.CumulLogin_TableList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public CumulLogin_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            // The length depends on the list contents, so no fixed size can be given.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.CumulLogin_TableList value)
        {
            var zfSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            // A value produced by Deserialize serializes itself, so an unchanged segment can copy
            // its original bytes.
            if (zfSegment != null) return zfSegment.Serialize(ref bytes, offset);
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                int startOffset = offset;
                // The header holds the size, the last member index and one offset slot for member
                // 0, 12 bytes in all.
                offset += (4 + 4 + 4);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.CumulLogin_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
                // The last index is 0 because DataList is the only member.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }

        public override global::Model.CumulLogin_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // -1 is the null marker. Report the 4 bytes it used rather than -1 so the caller
            // advances correctly.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            return new CumulLogin_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
