/*
 * Encodes and decodes Model.Guild_Rules with two fields: Value_Name, a string at index 0, and
 * Value, a decimal at index 1. Serialize hands an existing segment back to itself, writes -1 for
 * null, or writes the header and both fields in index order. Deserialize maps the -1 marker back
 * to null or wraps the bytes in a Guild_RulesObjectSegment.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_RulesFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_Rules> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Guild_RulesFormatter()
        {
        }

        public override global::System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Rules value)
        {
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
            // Reserves 16 bytes, 4 + 4 + 4 * (1 + 1): two header Int32s plus one slot each for
            // indexes 0 and 1.
            offset += 4 + 4 + 4 * (1 + 1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 0, value.Value_Name);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Decimal>(ref bytes, startOffset, offset, 1, value.Value);
            // The last index passed, 1, matches the highest index written above.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
        }

        public override global::Model.Guild_Rules Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Null took up only the four-byte marker.
                byteSize = 4;
                return null;
            }
            return new ZeroFormatter.DynamicObjectSegments.Model.Guild_RulesObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
