/*
 * Serializes a Guild_banquetList, whose single field DataList sits at index 0, and deserializes it
 * into a Guild_banquetListObjectSegment over the input bytes. Existing segments write themselves,
 * and null maps to and from the 4-byte size -1.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_banquetListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_banquetList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_banquetList value)
        {
            var s = value as IZeroFormatterSegment;
            if (s != null) return s.Serialize(ref bytes, offset);
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var __startOffset = offset;
            // 4 + 8 = 12: the size and last-index ints plus one offset slot for field 0.
            offset += 4 + 8;
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_banquet>>(ref bytes, __startOffset, offset, 0, value.DataList);
            // Last index 0, as DataList is the only field.
            return ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        public override global::Model.Guild_banquetList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            var __byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // -1 marks null; it takes exactly 4 bytes.
            if (__byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Otherwise the leading int is the full encoded length, reported as byteSize.
            byteSize = __byteSize;
            return new Guild_banquetListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, __byteSize));
        }
    }
}
