/*
 * Serializes Model.Tutorial_BaseList into ZeroFormatter's object layout and reads it back lazily.
 * On write, the formatter lets an instance that is already a segment serialize itself, encodes
 * null as the Int32 -1, and otherwise writes a 12-byte header followed by DataList at index 0.
 * Deserialize does not decode any member; it wraps the byte range in a
 * Tutorial_BaseListObjectSegment. That segment keeps the original bytes and a child dirty tracker,
 * and serves DataList through a cache built over index 0. When serializing, the segment either
 * copies its original bytes unchanged or rewrites the whole object.
 */
#pragma warning disable 219, 618

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>Automatic Generated</summary>
    public class Tutorial_BaseListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Tutorial_BaseList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Tutorial_BaseListFormatter()
        {
        }

        /// <summary>
        /// Returning null marks this encoding as variable length, since the byte size depends on
        /// how many items DataList holds.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Tutorial_BaseList value)
        {
            // A value that is already a segment serializes itself, so an unmodified one can emit
            // its stored bytes instead of re-encoding DataList.
            var zfSegmentObject = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zfSegmentObject != null)
            {
                return zfSegmentObject.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is written as a single Int32 of -1 in place of the size. Deserialize checks
                // for exactly this value.
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4; // null = 4 
            }

            var __startOffset = offset;
            // Reserves 12 bytes for the header: an Int32 total size, an Int32 last index (which
            // the segment reads at offset + 4), and one 4-byte entry for the single index 0, so 12
            // = 8 + 4 × 1.
            offset += 12;

            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Tutorial_Base>>(ref bytes, __startOffset, offset, 0, value.DataList);
            // WriteSize fills in the header reserved above only after every member is written, so
            // it must stay last; its result is returned as the byte count.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        public override global::Model.Tutorial_BaseList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is either the total byte size of the object or -1 for null. In the
            // null case exactly those 4 bytes are consumed.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4; // null = 4 
                return null;
            }
            // The segment wraps the caller's array without copying it, so DataList is decoded on
            // first access and later changes to that array show through.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Tutorial_BaseListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>ArraySegment based formatter of Model.Tutorial_BaseList</summary>
    public class Tutorial_BaseListObjectSegment<TTypeResolver> : global::Model.Tutorial_BaseList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;

        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Tutorial_Base>> _DataList;

        /// <summary>
        /// Holds one slot for index 0, left at zero, where each Int32 member of
        /// Tutorial_BaseObjectSegment uses 4.
        /// </summary>
        static readonly int[] __elementSizes = new int[1];

        public Tutorial_BaseListObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The segment owns a child of the caller's tracker; CanDirectCopy and Serialize
            // consult only this child's IsDirty.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 0 is this type's own last index. A non-null result makes Serialize rewrite the
            // object instead of copying the original bytes.
            this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            // The cache wraps the bytes found at index 0 and shares this segment's tracker, so
            // Serialize can pass it by ref to SerializeCacheSegment.
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Tutorial_Base>>(__tracker,
                global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Tutorial_Base> DataList
        {
            get
            {
                return _DataList.Value;
            }

            set
            {
                _DataList.Value = value;
            }
        }


        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A rewrite is needed when extra fixed bytes exist or the tracker is dirty. It writes
            // the same 12-byte header and index 0 layout as the formatter's Serialize.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                offset += 12;

                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Tutorial_Base>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }

            // With nothing changed, the original segment, header included, is valid output as it
            // stands.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }

    }
}
