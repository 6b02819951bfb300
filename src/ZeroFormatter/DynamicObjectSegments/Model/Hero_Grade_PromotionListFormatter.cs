/*
 * Writes and reads the variable-length binary form of a Hero_Grade_PromotionList, whose only
 * member, DataList, is index 0. Serialize sends an already deserialized segment object back to
 * that object's own Serialize. It writes a bare -1 length for null, and otherwise writes a 12-byte
 * header followed by the list. Deserialize reads the leading length and, instead of copying
 * fields, wraps the bytes in a Hero_Grade_PromotionListObjectSegment that decodes them on access.
 */
#pragma warning disable 0618
#pragma warning disable 0169

using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;


namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Hero_Grade_PromotionListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Hero_Grade_PromotionList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Hero_Grade_PromotionListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Grade_PromotionList value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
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
            // 12 = 4-byte total size + 4-byte last index + one 4-byte offset slot for index 0, the
            // only member.
            offset += 12;
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Hero_Grade_Promotion>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Hero_Grade_PromotionList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // A null value takes only the 4-byte marker, so byteSize is reset from -1 to 4 so that
            // callers can step past it.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            var segment = new ArraySegment<byte>(bytes, offset, byteSize);
            return new Hero_Grade_PromotionListObjectSegment<TTypeResolver>(tracker, segment);
        }
    }
}
