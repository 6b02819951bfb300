/*
 * Encodes and decodes Model.Guild_Position_BonusList, whose one field, DataList, sits at index 0.
 * Serialize hands an existing segment back to itself, writes -1 for null, or writes a header and
 * then the list. Deserialize maps -1 back to null or wraps the bytes in a
 * Guild_Position_BonusListObjectSegment.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_Position_BonusListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_Position_BonusList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Guild_Position_BonusListFormatter()
        {
        }

        public override global::System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Position_BonusList value)
        {
            // Objects produced by Deserialize re-encode themselves, so unchanged ones can copy
            // their original bytes.
            var seg = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (seg != null)
            {
                return seg.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // Reserves 12 bytes, 4 + 4 + 4 * (0 + 1): two Int32 header fields plus one slot for
            // index 0.
            offset += 4 + 4 + 4 * (0 + 1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Position_Bonus>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Guild_Position_BonusList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Null took up only the four-byte -1 marker.
                byteSize = 4;
                return null;
            }
            // The ArraySegment wraps the caller's array without copying it.
            return new ZeroFormatter.DynamicObjectSegments.Model.Guild_Position_BonusListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
