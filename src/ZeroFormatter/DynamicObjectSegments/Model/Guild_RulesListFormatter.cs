/*
 * Encodes and decodes Model.Guild_RulesList, whose single field DataList, a list of Guild_Rules,
 * occupies index 0. Serialize hands segments back to themselves, stores null as -1, or writes the
 * header and then the list. Deserialize returns null for -1, or a Guild_RulesListObjectSegment
 * over the byte range.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_RulesListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_RulesList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Guild_RulesListFormatter()
        {
        }

        public override global::System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_RulesList value)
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
            // 12 bytes, 4 + 4 + 4 * (0 + 1): the two header fields plus the one slot for index 0.
            offset += 4 + 4 + 4 * (0 + 1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Rules>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Guild_RulesList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the leading size Int32; -1 marks null and is reported as four consumed bytes.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Wraps the caller's array without copying it.
            return new ZeroFormatter.DynamicObjectSegments.Model.Guild_RulesListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
