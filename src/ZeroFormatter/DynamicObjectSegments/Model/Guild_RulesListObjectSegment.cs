/*
 * Presents a Guild_RulesList over an encoded byte range, with DataList at index 0 decoded through
 * a CacheSegment built in the constructor. The constructor creates a child of the given tracker
 * and shares it with that cache segment, so CanDirectCopy and Serialize see changes through it.
 * Serialize copies the original range when the tracker is clean and no extra fixed bytes exist.
 * Otherwise it re-encodes the header and DataList.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_RulesListObjectSegment<TTypeResolver> : global::Model.Guild_RulesList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        static readonly int[] __elementSizes = new int[]{ 0 };

        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Cache for index 0, passed by ref to SerializeCacheSegment during a rebuild.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Rules>> _DataList;
        public Guild_RulesListObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The stored last index is the Int32 four bytes past the range start.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 0 + 4);
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Rules>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override global::System.Collections.Generic.List<global::Model.Guild_Rules> DataList
        {
            get
            {
                return _DataList.Value;
            }
            set
            {
                // Assignment goes to the cache segment, not to the byte range.
                _DataList.Value = value;
            }
        }


        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original range, not a copy.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // The rebuild uses the same 12-byte header reservation as
            // Guild_RulesListFormatter.Serialize.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 4 + 4 + 4 * (0 + 1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Rules>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
