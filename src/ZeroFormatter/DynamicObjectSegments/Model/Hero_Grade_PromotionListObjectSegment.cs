/*
 * Presents a serialized Hero_Grade_PromotionList as an instance of the model type, with DataList
 * read lazily from the original bytes through a CacheSegment at index 0. The constructor takes a
 * child of the caller's DirtyTracker. It then reads the stored last index, and derives the extra
 * fixed bytes and the list slice from that index. Serialize copies the original bytes unchanged
 * when the tracker is clean and no extra fixed bytes exist; otherwise it rebuilds the record
 * around the list.
 */
#pragma warning disable 0618
#pragma warning disable 0169

using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;


namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Hero_Grade_PromotionListObjectSegment<TTypeResolver> : global::Model.Hero_Grade_PromotionList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Width 0 marks the list as variable length. With no fixed-size members, this type's last
        /// index is 0, as passed to CreateExtraFixedBytes and WriteSize.
        /// </summary>
        static readonly int[] __elementSizes = { 0 };
        readonly DirtyTracker __tracker;
        readonly byte[] __extraFixedBytes;
        readonly ArraySegment<byte> __originalBytes;
        readonly int __binaryLastIndex;
        CacheSegment<TTypeResolver, List<global::Model.Hero_Grade_Promotion>> _DataList;

        public Hero_Grade_PromotionListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Bytes 4–7 of the record hold the highest index present in the stored data, read
            // before anything that depends on it.
            __binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            _DataList = new CacheSegment<TTypeResolver, List<global::Model.Hero_Grade_Promotion>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override List<global::Model.Hero_Grade_Promotion> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }

        /// <summary>
        /// Looks only at the tracker; Serialize also checks __extraFixedBytes before it chooses to
        /// copy.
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
            // A non-null __extraFixedBytes or a dirty tracker leads to a rebuild with the same
            // 12-byte header the formatter writes; otherwise the stored slice is copied whole.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Hero_Grade_Promotion>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
