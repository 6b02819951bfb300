/*
 * Encodes Model.Story_Hero_TableList, whose only member is a list of Story_Hero_Table, in
 * ZeroFormatter's object layout, and reads it back as a lazy view over the source bytes. The
 * formatter writes plain instances itself and hands instances that are already segments back to
 * their own Serialize. On read it returns a Story_Hero_TableListObjectSegment over the caller's
 * buffer, which decodes DataList only when it is accessed. When nothing has changed, the segment
 * copies its original bytes as they are. DataList uses member index 0 in the formatter, the
 * segment constructor and the rewrite path, and these must stay in step.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Story_Hero_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Story_Hero_TableList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Story_Hero_TableListFormatter()
        {
        }

        /// <summary>
        /// Null reports a variable-length encoding, because the size depends on how many list
        /// entries there are and what they hold.
        /// </summary>
        public override System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Story_Hero_TableList value)
        {
            // This check comes before the null test. An instance produced by Deserialize can
            // re-emit itself, which lets an unchanged object skip re-encoding.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                // -1 in the size slot is the null marker that Deserialize looks for, and only
                // those 4 bytes are written.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var __idx = offset;
            // Skips the 8-byte header (the size, then the last index at +4, which the segment
            // constructor reads) plus one 4-byte offset slot for the single member. WriteSize
            // fills in the header at the end.
            offset += (8 + 4);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Story_Hero_Table>>(ref bytes, __idx, offset, 0, value.DataList);
            // The last index is 0 because DataList is the only member. The result is the total
            // byte count from __idx.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __idx, offset, 0);
        }

        public override global::Model.Story_Hero_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Reports 4 so the caller moves past the null marker instead of by -1.
                byteSize = 4;
                return null;
            }

            // The segment refers to the caller's array directly, so later changes to that byte
            // range would show through the returned object.
            return new Story_Hero_TableListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Story_Hero_TableListObjectSegment<TTypeResolver> : global::Model.Story_Hero_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Story_Hero_Table>> _DataList;

        public Story_Hero_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var originalBytesArray = originalBytes.Array;
            __originalBytes = originalBytes;
            // This child tracker is handed to the DataList cache segment, so edits made through it
            // are recorded where CanDirectCopy and Serialize check.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            // Passes the stored last index, this type's last index 0 and the element sizes.
            // Serialize treats any non-null result as a reason to re-encode instead of copying.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Wraps the byte range of member 0. The list is decoded on first access, not here.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Story_Hero_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Story_Hero_Table> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }

        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A raw copy is only used when the stored layout needs no extra bytes and no edit has
            // been recorded. Otherwise the object is rebuilt with the same 12-byte header and last
            // index 0 that the formatter uses.
            if ((__extraFixedBytes != null) || __tracker.IsDirty)
            {
                var __byteSize = offset;
                offset += (8 + 4);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Story_Hero_Table>>(ref targetBytes, __byteSize, offset, 0, ref _DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __byteSize, offset, 0);
            }

            return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }

        /// <summary>
        /// 0 marks DataList as variable length. Static initialisation finishes before any instance
        /// constructor runs, so the constructor can read this field.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
    }
}
