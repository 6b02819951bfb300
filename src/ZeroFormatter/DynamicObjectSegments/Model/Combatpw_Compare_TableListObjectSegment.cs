/*
 * Exposes a serialized Combatpw_Compare_TableList as an object whose DataList is backed by its
 * source bytes. The constructor creates a child DirtyTracker and reads the stored last index. It
 * builds a CacheSegment over field 0, and the DataList getter and setter go through that segment.
 * Serialize shares the tracker with the cache. It writes the source bytes back unchanged while
 * nothing is dirty and no extra fixed bytes exist, and re-encodes the list behind a fresh 12-byte
 * header otherwise.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Combatpw_Compare_TableListObjectSegment<TTypeResolver> : global::Model.Combatpw_Compare_TableList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// One entry per field index. The 0 marks DataList as having no fixed width.
        /// </summary>
        private static readonly int[] __elementSizes = new int[1];
        private readonly ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        private CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Combatpw_Compare_Table>> _DataList;
        public Combatpw_Compare_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var BINARY = originalBytes.Array;
            __originalBytes = originalBytes;
            // The child tracker is shared with _DataList, so state set through the cache is seen
            // by CanDirectCopy and Serialize.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The stored highest field index is read from the second header int32.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref BINARY, originalBytes.Offset + 4);
            // Stored layout is compared with this type's last index 0. A non-null result forces
            // Serialize down the rebuild path.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // GetSegment selects field 0's bytes from the stored layout, and the CacheSegment
            // serves them as the list value.
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Combatpw_Compare_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override List<global::Model.Combatpw_Compare_Table> DataList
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
            // A rebuild is needed once anything is dirty or the layout needs extra fixed bytes.
            // Otherwise the original span is still exact.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // The 12 bytes reserved here equal 8 + 4 × 1, room for one field slot.
                offset += 12;

                // The CacheSegment is passed by ref to the helper. The return value is the byte
                // count of the list body.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Combatpw_Compare_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);

                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // This copies the whole original range, header included, to the target.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
