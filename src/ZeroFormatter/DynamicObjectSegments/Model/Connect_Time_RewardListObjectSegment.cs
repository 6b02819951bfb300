/*
 * Presents serialized Connect_Time_RewardList bytes as a live Connect_Time_RewardList whose
 * DataList goes through a cache segment. The constructor reads the binary's last index from the
 * header, derives the extra fixed bytes, and points the cache at the bytes of field 0; the
 * property then reads and replaces the list through that cache. Serialize reuses the original
 * bytes verbatim while the tracker is clean and no extra bytes exist, and otherwise rebuilds the
 * header and writes the list back from its cache.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Connect_Time_RewardListObjectSegment<TTypeResolver> : global::Model.Connect_Time_RewardList, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Connect_Time_Reward>> _DataList;
        
        
        
        

        public Connect_Time_RewardListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The record gets a child of the incoming tracker; this child is the one whose IsDirty
            // CanDirectCopy and Serialize consult, and the cache is given it too.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();


            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref  bytes, originalBytes.Offset + 4);
            // The width table has a single 0 entry because the list is variable length; although
            // __elementSizes is declared last, it is static readonly and so is set before any
            // constructor runs.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            
            _DataList = new CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Connect_Time_Reward>>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, this.__tracker));
            
            
            
        }

        public override global::System.Collections.Generic.List<global::Model.Connect_Time_Reward> DataList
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
            return !(this.__tracker.IsDirty);
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;

                offset += 4 + 4 + 4 * 1; // rest size + last index + elements
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Connect_Time_Reward>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }


        static readonly int[] __elementSizes = new int[] { 0 };
    }
}
