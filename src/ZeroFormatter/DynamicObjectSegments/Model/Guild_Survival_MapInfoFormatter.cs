/*
 * Encodes and decodes Model.Guild_Survival_MapInfo, which has eight fields at indexes 0 to 7: four
 * Int32 values and four strings. Serialize hands a value that is already a segment back to itself,
 * writes -1 for null, and otherwise writes a header followed by each field in index order.
 * Deserialize maps -1 back to null or wraps the byte range in a
 * Guild_Survival_MapInfoObjectSegment.
 */
#pragma warning disable 219
#pragma warning disable 168

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_Survival_MapInfoFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_Survival_MapInfo> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Guild_Survival_MapInfoFormatter()
        {
        }

        public override global::System.Nullable<int> GetLength()
        {
            // No fixed length, since four of the fields are strings.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Survival_MapInfo value)
        {
            var seg = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (seg != null)
            {
                // A segment re-encodes itself and may copy its original bytes unchanged.
                return seg.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // Reserves 40 bytes, 4 + 4 + 4 * (7 + 1): the size and last-index Int32s plus eight
            // slots for indexes 0 to 7.
            offset += 4 + 4 + 4 * (7 + 1);
            // Each call gets the object start, the current position and the field index, and
            // returns the bytes it wrote, which advance offset; the indexes here fix where each
            // field is found when decoded.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Guild_Map_Index);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Stage_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 2, value.Guild_Map_Bundle_Name);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 3, value.Guild_Map_Resource);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 4, value.Guild_BG_Resource);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 5, value.Guild_Bg_Bundle_Name);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Guild_Map_BGM);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Play_Time);
            // Passes 7, the highest index written; its result is the byte count this method
            // reports.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 7);
        }

        public override global::Model.Guild_Survival_MapInfo Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Null took up only the four-byte marker.
                byteSize = 4;
                return null;
            }
            return new ZeroFormatter.DynamicObjectSegments.Model.Guild_Survival_MapInfoObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
