/*
 * Presents a serialized Guild_All_Clear_RewardList as an object whose DataList comes from a
 * CacheSegment over field 0's bytes. The constructor stores the slice, creates a child tracker,
 * and reads the stored last index. It also asks CreateExtraFixedBytes for a side buffer. When the
 * tracker is clean and that buffer is null, Serialize copies the source slice as is. In every
 * other case it writes a new header and lets SerializeCacheSegment encode the list.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter.Formatters;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_All_Clear_RewardListObjectSegment<TTypeResolver> : global::Model.Guild_All_Clear_RewardList, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Filled in the constructor; a non-null buffer alone forces Serialize to take the rebuild
        /// path.
        /// </summary>
        readonly byte[] __extraFixedBytes = null;
        private CacheSegment<TTypeResolver, List<global::Model.Guild_All_Clear_Reward>> _DataList;
        public override List<global::Model.Guild_All_Clear_Reward> DataList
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
        /// The only entry covers field 0. It is 0 because a list has no fixed width, unlike the 4
        /// used for int fields.
        /// </summary>
        private readonly static int[] __elementSizes = new int[]
        {
            0
        };
        
        public Guild_All_Clear_RewardListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker is shared with the CacheSegment below and queried by CanDirectCopy
            // and Serialize. The parameter reassignment affects only this method.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
// Reads the highest field index stored, found in the int right after the size prefix.
__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
            _DataList = new CacheSegment<TTypeResolver, List<global::Model.Guild_All_Clear_Reward>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, __tracker));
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
				// 12 bytes of header: the 4-byte size, the 4-byte last index and one offset slot
				// for field 0.
				offset += 12;
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Guild_All_Clear_Reward>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);
				// Last index 0. WriteSize completes the header and returns the bytes written from
				// __startOffset.
				return ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
			}
            else
            {
                // A clean object is copied byte for byte from the source slice.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

    }

    

    
}
