/*
 * Gives byte-backed access to a serialized GuildLevel_Open_Contents list object. The constructor
 * keeps the source slice and creates a child dirty tracker. It then reads the stored last index
 * and wraps field 0's bytes in a CacheSegment, which supplies DataList. Serialize copies the
 * source slice unchanged when nothing is dirty and no extra fixed buffer exists. Otherwise it
 * writes a fresh 12-byte header and re-serializes the list through the cache.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter.Formatters;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class GuildLevel_Open_ContentsListObjectSegment<TTypeResolver> : global::Model.GuildLevel_Open_ContentsList, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Set from CreateExtraFixedBytes in the constructor; any non-null value makes Serialize
        /// rebuild the object instead of copying the source bytes.
        /// </summary>
        readonly byte[] __extraFixedBytes = null;
        private CacheSegment<TTypeResolver, List<global::Model.GuildLevel_Open_Contents>> _DataList;
        public override List<global::Model.GuildLevel_Open_Contents> DataList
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
        /// The single entry stands for field 0. It is 0 rather than the 4 used for int fields,
        /// because that field is a list with no fixed width.
        /// </summary>
        private readonly static int[] __elementSizes = new int[]
        {
            0
        };
        
        public GuildLevel_Open_ContentsListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The CacheSegment is given this same child tracker, and Serialize checks that
            // tracker's IsDirty. Reassigning the parameter here changes only the local copy.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
// The int after the 4-byte size prefix is the highest field index recorded in the stored data.
__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
            _DataList = new CacheSegment<TTypeResolver, List<global::Model.GuildLevel_Open_Contents>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, __tracker));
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
				// 12 = 4 bytes for the total size + 4 for the last index + one 4-byte offset slot
				// for field 0.
				offset += 12;
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.GuildLevel_Open_Contents>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);
				return ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
			}
            else
            {
                // Neither condition holds, so the original slice is written out verbatim.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

    }

    

    
}
