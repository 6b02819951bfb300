/*
 * Presents a serialized Chat_Notice_TableList as a live object over its original bytes, with
 * DataList as its single field at index 0. The constructor reads the stored last field index from
 * the header. It then wraps field 0's bytes in a CacheSegment, and all DataList reads and writes
 * go through that CacheSegment. A child DirtyTracker is handed to that cache and checked by
 * Serialize. Serialize copies the original span unchanged unless the tracker is dirty or extra
 * fixed bytes exist, in which case it rebuilds the object field by field.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Chat_Notice_TableListObjectSegment<TTypeResolver> : global::Model.Chat_Notice_TableList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The single 0 entry stands for DataList, a list with no fixed byte width. It is static
        /// because it depends only on the type.
        /// </summary>
        private static readonly int[] __elementSizes = new int[1];
        private readonly ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        private CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Chat_Notice_Table>> _DataList;
        public Chat_Notice_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var BINARY = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The second int32 of the header, at Offset + 4, is the highest field index present in
            // the stored bytes. Every helper that locates a field receives it.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref BINARY, originalBytes.Offset + 4);
            // Built from the stored last index against this type's own last index 0. When it is
            // non-null, Serialize always rebuilds instead of copying.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Chat_Notice_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override List<global::Model.Chat_Notice_Table> DataList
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

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // With nothing dirty and no extra fixed bytes, the stored bytes are still exact, so
            // they are copied back as they are.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // A 12-byte header is reserved: 4 for the size, 4 for the last index and one
                // 4-byte slot for field 0 (8 + 4 × 1).
                offset += 12;

                // The helper writes field 0 after the header, using startOffset to reach the
                // header, and returns the bytes it wrote, which advance offset.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Chat_Notice_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);

                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
