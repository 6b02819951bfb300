/*
 * Writes and reads Filter_TableList objects, whose one list property sits in slot 0 of an indexed
 * binary layout. The formatter's Serialize either lets an already-deserialized segment write
 * itself or builds the header and list bytes from a plain object. Its Deserialize does not decode
 * the list; it wraps the object's byte range in a Filter_TableListObjectSegment. That segment
 * reads the list through a CacheSegment. On Serialize it copies its original bytes unchanged,
 * unless its child DirtyTracker is dirty or extra fixed bytes exist, in which case it rebuilds the
 * layout.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using ZeroFormatter;
    using ZeroFormatter.Internal;
    using ZeroFormatter.Formatters;
    using ZeroFormatter.Segments;

    // length: null, binary-size: 4..
    public class Filter_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Filter_TableList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Filter_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// A value produced by Deserialize is a segment and serializes itself, so unchanged data
        /// can be copied straight from its buffer.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Filter_TableList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    // A size of -1 marks null and takes exactly 4 bytes, the same marker
                    // Deserialize checks for.
                    BinaryUtil.WriteInt32(ref bytes, offset + 0, -1); // null
                    return 4;
                }
                else
                {
                    var startOffset = offset;
                  
                    // Reserve the header: 4 bytes of total size, 4 of last index and 4 per index
                    // slot, so one slot gives 8 + 4 = 12. The list is written after it, and
                    // WriteSize fills in the header with last index 0 and returns the total byte
                    // count.
                    offset += 12;
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Filter_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
                    return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
                }
            }
        }

        public override global::Model.Filter_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // byteSize1 is the whole object's size. The segment covers exactly those bytes of the
            // same array, so nothing is copied here, and byteSize tells the caller how far to move
            // past the object.
            var byteSize1 = BinaryUtil.ReadInt32(ref bytes, offset + 0);
            if (byteSize1 == -1)
            {
                byteSize = 4; // null
                return null;
            }
            else
            {
                // IZeroFormatter
                var segment = new Filter_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize1));
                byteSize = byteSize1;
                return segment;
            }
        }
    }

    public class Filter_TableListObjectSegment<TTypeResolver> : global::Model.Filter_TableList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Size 0 marks slot 0 as variable length.
        /// </summary>
        static readonly int[] __elementSizes = { 0 };

        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        CacheSegment<TTypeResolver, List<global::Model.Filter_Table>> _DataList;

        public Filter_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Computed from the stored last index, this type's last index 0 and the slot sizes;
            // any non-null result forces Serialize onto the rebuild path instead of copying.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new CacheSegment<TTypeResolver, List<global::Model.Filter_Table>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override List<global::Model.Filter_Table> DataList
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

        /// <summary>
        /// True while the tracker is clean; unlike Serialize, this ignores __extraFixedBytes.
        /// </summary>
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
                var startOffset = offset;
                
                offset += 12;

                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Filter_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
