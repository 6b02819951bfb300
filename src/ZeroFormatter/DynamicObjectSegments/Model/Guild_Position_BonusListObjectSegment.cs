/*
 * Presents a Guild_Position_BonusList backed by an encoded byte range, decoding DataList only
 * through a cache segment over index 0. The constructor reads the stored last index from the
 * second header Int32. It also creates a child tracker that it shares with the cache segment.
 * Serialize copies the original bytes verbatim when the tracker is clean and no extra fixed bytes
 * were created. Otherwise it rebuilds the header and re-encodes DataList.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_Position_BonusListObjectSegment<TTypeResolver> : global::Model.Guild_Position_BonusList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Per-index sizes handed to CreateExtraFixedBytes; the list at index 0 has no fixed width
        /// and is given as 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{ 0 };

        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Position_Bonus>> _DataList;
        public Guild_Position_BonusListObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Header layout: Int32 total size at Offset, Int32 last index at Offset + 4.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 0 + 4);
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Position_Bonus>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override global::System.Collections.Generic.List<global::Model.Guild_Position_Bonus> DataList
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
            // Rebuilds when the tracker is dirty or CreateExtraFixedBytes returned a buffer; the
            // 12-byte header is reserved exactly as in the formatter before DataList is written.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 4 + 4 + 4 * (0 + 1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Position_Bonus>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Nothing changed, so the original range is copied as it is.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
