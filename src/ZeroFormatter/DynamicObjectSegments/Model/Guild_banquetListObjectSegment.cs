/*
 * Presents a serialized Guild_banquetList as an object whose DataList comes from a CacheSegment
 * over field 0's bytes. The constructor keeps the slice and creates a child tracker. It then reads
 * the stored last index and gets a possible side buffer from CreateExtraFixedBytes. Serialize
 * copies the original slice when the tracker is clean and no side buffer exists. Otherwise it
 * writes a fresh header and encodes the list through SerializeCacheSegment.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter.Formatters;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_banquetListObjectSegment<TTypeResolver> : global::Model.Guild_banquetList, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Set in the constructor; if non-null, Serialize always rebuilds rather than copying.
        /// </summary>
        readonly byte[] __extraFixedBytes = null;
        private CacheSegment<TTypeResolver, List<global::Model.Guild_banquet>> _DataList;
        public override List<global::Model.Guild_banquet> DataList
        {
            get
            {
                return _DataList.Value;
            }

            set
            {
                this._DataList.Value = value;
            }
        }

        /// <summary>
        /// Field 0 is a list with no fixed width, so its size entry is 0, unlike the 4 of int
        /// fields.
        /// </summary>
        private readonly static int[] __elementSizes = new int[]
        {
            0
        };
        
        public Guild_banquetListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The same child tracker is handed to the CacheSegment and checked by CanDirectCopy
            // and Serialize. The parameter reassignment has no effect outside this method.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
// The stored highest field index lives in the int right after the size prefix.
__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
            _DataList = new CacheSegment<TTypeResolver, List<global::Model.Guild_banquet>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, __tracker));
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
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
				var __startOffset = offset;
				// 12 = 4-byte size + 4-byte last index + one 4-byte offset slot for field 0.
				offset += 12;
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Guild_banquet>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);
				// Last index 0; returns the total bytes written from __startOffset.
				return ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
			}
            else
            {
                // Unchanged data is copied verbatim from the source slice.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

    }

    

    
}
