/*
 * Wraps a serialized Buff_BaseList so that DataList is read from the original bytes only when
 * needed. The constructor reads the last index from the header and builds a CacheSegment over the
 * index-0 slice, and that segment shares the constructor's child dirty tracker. The DataList
 * property goes through the cache. Serialize copies the original bytes unchanged when the tracker
 * is clean and there are no extra fixed bytes, and otherwise rebuilds the header and the list.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Buff_BaseList], Idx
    
    /// <summary>
    /// Type:[Model.Buff_BaseList] is Dynamic Object Formatter Object
    /// </summary>
    public class Buff_BaseListObjectSegment<TTypeResolver> : global::Model.Buff_BaseList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Byte size per index: the 0 marks DataList at index 0 as variable length.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        // DataList
        CacheSegment<TTypeResolver, List<global::Model.Buff_Base>> _DataList;


        public Buff_BaseListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // This child tracker is the one handed to the cache segment and checked by
            // CanDirectCopy and Serialize.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The header's second int32, 4 bytes after the start of the slice, holds the highest
            // index stored in this data.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // A non-null result forces Serialize to rebuild rather than copy the original bytes.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            this._DataList = new CacheSegment<TTypeResolver, List<global::Model.Buff_Base>>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0 , __binaryLastIndex, this.__tracker));
        }

        public override List<global::Model.Buff_Base> DataList { get { return this._DataList.Value; } set { this._DataList.Value = value; } }


        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilding writes the same 12-byte header as the formatter, then re-serializes
            // DataList through its cache segment.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                offset += (8 + 4 * (0 + 1));
                
                // cache
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Buff_Base>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
