/*
 * Encodes a Combatpw_Compare_TableList, whose only field is DataList at index 0. Deserialize turns
 * the bytes back into a Combatpw_Compare_TableListObjectSegment that keeps the original byte
 * range. Segment values re-serialize themselves and null becomes a single -1 int32. Any other
 * value gets a 12-byte header followed by the list.
 */
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Combatpw_Compare_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Combatpw_Compare_TableList>
        where TTypeResolver : ITypeResolver, new()
    {

        public Combatpw_Compare_TableListFormatter()
        {

        }

        /// <summary>
        /// The size depends on null and on how long the list is, so no fixed length exists.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Combatpw_Compare_TableList value)
        {
            var dynamicSegment = value as IZeroFormatterSegment;
            // This runs before the null test because a null value fails the cast and falls through
            // to the -1 branch.
            if (dynamicSegment != null)
            {
                return dynamicSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // The header is 12 bytes: 4 for size, 4 for last index and one 4-byte slot for field
            // 0.
            offset += 12;

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Combatpw_Compare_Table>>(ref bytes, startOffset, offset, 0, value.DataList);

            // The argument 0 is the last field index, since DataList is the only field.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Combatpw_Compare_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // The -1 marker written for null occupies only 4 bytes, so byteSize is reset to that.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new ZeroFormatter.DynamicObjectSegments.Model.Combatpw_Compare_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    } 
}
