/*
 * Backs a Communi_PanelList with its serialized bytes, exposing DataList through a CacheSegment
 * built over field 0. The constructor creates one child DirtyTracker, and both the cache segment
 * and Serialize use it. It reads the stored last index before computing extra fixed bytes and the
 * field segment, since both depend on it. Serialize returns the original bytes unchanged while the
 * tracker is clean and no extra fixed bytes exist. Otherwise it writes a new 12-byte header and
 * re-encodes the list.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Communi_PanelListObjectSegment<TTypeResolver> : global::Model.Communi_PanelList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Field widths by index: the 0 belongs to DataList, which has no fixed size.
        /// </summary>
        private static readonly int[] __elementSizes = new int[1];
        private readonly ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        private CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Communi_Panel>> _DataList;
        public Communi_PanelListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var BINARY = originalBytes.Array;
            __originalBytes = originalBytes;
            // Giving each object its own child tracker lets its dirty state be checked separately
            // by CanDirectCopy and Serialize.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The stored last field index comes from the second header int32.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref BINARY, originalBytes.Offset + 4);
            // Compared against this type's last index 0. Non-null forces a rebuild on every
            // Serialize.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Field 0's byte range is located with the stored last index and held in a
            // CacheSegment, which then serves the DataList property.
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Communi_Panel>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override List<global::Model.Communi_Panel> DataList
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
            // The original bytes are reused only when nothing is dirty and no extra fixed bytes
            // exist.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // That is 12 header bytes, the 8 fixed ones plus 4 × 1 for the single field slot.
                offset += 12;

                // The helper writes the cached list or its stored bytes at offset and returns the
                // count written.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Communi_Panel>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);

                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
