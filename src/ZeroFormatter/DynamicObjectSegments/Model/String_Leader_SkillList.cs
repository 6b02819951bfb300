/*
 * Encodes Model.String_Leader_SkillList, a wrapper around a list of String_Leader_Skill, and reads
 * it back as a lazy String_Leader_SkillListObjectSegment over the caller's bytes. The formatter
 * serializes plain instances, writes a -1 marker for null, and lets deserialized instances
 * serialize themselves. The segment decodes the list on first access through a cache segment. It
 * copies its original bytes unchanged unless an edit was recorded or extra fixed bytes were
 * needed. The index of the single member (0) and the 12-byte header layout are shared by the
 * write, read and rewrite paths.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class String_Leader_SkillListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.String_Leader_SkillList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public String_Leader_SkillListFormatter()
        {
        }

        /// <summary>
        /// Null marks the encoding as variable length, since the list contents decide the size.
        /// </summary>
        public override System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.String_Leader_SkillList value)
        {
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            // Deserialized instances write themselves, so a clean one can copy its bytes without
            // decoding the list.
            if (segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                // -1 in place of a size is the null marker, and only these 4 bytes are written.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var __idx = offset;
            // 8 header bytes (size, then last index) plus one 4-byte offset slot, because DataList
            // is the only member.
            offset += (8 + 4);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.String_Leader_Skill>>(ref bytes, __idx, offset, 0, value.DataList);
            // Completes the header with the total size and last index 0, and returns the bytes
            // written since __idx.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __idx, offset, 0);
        }

        public override global::Model.String_Leader_SkillList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Reports the 4 marker bytes as consumed so the caller can advance past them.
                byteSize = 4;
                return null;
            }

            // Wraps byteSize bytes of the caller's array starting at offset, without copying them.
            return new String_Leader_SkillListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class String_Leader_SkillListObjectSegment<TTypeResolver> : global::Model.String_Leader_SkillList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.String_Leader_Skill>> _DataList;

        public String_Leader_SkillListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var originalBytesArray = originalBytes.Array;
            __originalBytes = originalBytes;
            // The child tracker is shared with the DataList cache segment, so an edit made through
            // it shows in IsDirty.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The last index stored in the record is read from 4 bytes after its start.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            // Compares against this type's last index 0. A non-null result sends Serialize down
            // the rebuild path.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Wraps the byte range of member 0. The list is decoded only when DataList is first
            // read.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.String_Leader_Skill>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.String_Leader_Skill> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }

        public bool CanDirectCopy()
        {
            // True only while no edit has been recorded on this segment's tracker.
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when an edit was recorded or extra fixed bytes exist. Otherwise the original
            // bytes are already valid output.
            if ((__extraFixedBytes != null) || __tracker.IsDirty)
            {
                var __byteSize = offset;
                // Same 12-byte header reservation as the formatter, so a rebuilt record matches a
                // freshly written one.
                offset += (8 + 4);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.String_Leader_Skill>>(ref targetBytes, __byteSize, offset, 0, ref _DataList);
                // Writes the final size and last index 0 into the reserved header.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __byteSize, offset, 0);
            }

            // Unchanged: the original range is copied verbatim.
            return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }

        /// <summary>
        /// 0 marks DataList as variable length. The array is ready before any constructor uses it
        /// because static initialisation runs first.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
    }
}
