/*
 * Encodes Model.String_Ui, whose eight string members sit at indexes 0 to 7, and on read wraps the
 * bytes in a String_UiObjectSegment. Instances that are already segments serialize themselves, and
 * null becomes a 4-byte -1 marker. Anything else is written member by member behind a header that
 * WriteSize completes.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class String_UiFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.String_Ui>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public String_UiFormatter()
        {
        }

        public override System.Nullable<int> GetLength()
        {
            // No fixed length, because every member is a string.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.String_Ui value)
        {
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            // A deserialized instance writes itself, which can mean copying its original bytes.
            if (segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var __idx = offset;
            // 28 + 12 = 40 bytes: the 8-byte header plus eight 4-byte offset slots for indexes 0
            // to 7.
            offset += (28 + 12);
            // Members are written in index order. Each call returns its byte count, which moves
            // offset to where the next member begins.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 0, value.Type);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 1, value.Key_Value);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 2, value.Kor);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 3, value.Eng);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 4, value.Chn_gan);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 5, value.Chn_bun);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 6, value.Jpn);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 7, value.Ind);
            // Records the total size and the highest index, 7, in the header.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __idx, offset, 7);
        }

        public override global::Model.String_Ui Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Advance past the 4-byte null marker.
                byteSize = 4;
                return null;
            }

            // The segment covers offset to offset + byteSize of the caller's array, without
            // copying.
            return new String_UiObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
