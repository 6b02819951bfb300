/*
 * Lazy view over a serialized CumulLogin_TableList. The constructor reads the header from the
 * given byte range and wraps member 0 in a CacheSegment, so DataList is decoded only through that
 * cache. Writes go through the cache and the child dirty tracker. Serialize then either copies the
 * original bytes or rebuilds the layout from the cache.
 */
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class CumulLogin_TableListObjectSegment<TTypeResolver> : global::Model.CumulLogin_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.CumulLogin_Table>> _DataList;

        public CumulLogin_TableListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            byte[] originalBytesArray = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The segment gets a child of the caller's tracker. Its IsDirty decides between direct
            // copy and rebuild.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The first int of the range is the total byte size, and the int after it is the last
            // member index stored in the data.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
            this._DataList = new CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.CumulLogin_Table>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// There is one slot because the schema has only member index 0.
        /// </summary>
        private static readonly int[] __elementSizes = new int[1];

        public override global::System.Collections.Generic.List<global::Model.CumulLogin_Table> DataList
        {
            get
            {
                return this._DataList.Value;
            }
            set
            {
                this._DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A non-null extra buffer or a dirty tracker means the stored bytes are not reused.
            // The header and DataList are written afresh: 12 bytes for the size, the last index
            // and one offset slot, then the list.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                int startOffset = offset;
                offset += (4 + 4 + 4);
                // DataList
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.CumulLogin_Table>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }

            // With no edits and no extra buffer, the original range is copied unchanged.
            return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }
    }
}
