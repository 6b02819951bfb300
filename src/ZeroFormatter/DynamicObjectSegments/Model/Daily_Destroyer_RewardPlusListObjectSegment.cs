/*
 * Presents a serialized Daily_Destroyer_RewardPlusList as a live object. DataList is read through
 * a CacheSegment created over the stored index 0 data. Edits go to that cache, which shares the
 * segment's child tracker. Serialize rebuilds the bytes when that tracker is dirty or extra fixed
 * bytes exist; otherwise it copies the original range.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using global::ZeroFormatter;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    public class Daily_Destroyer_RewardPlusListObjectSegment<TTypeResolver> : global::Model.Daily_Destroyer_RewardPlusList, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The 0 entry for the single list member means no fixed byte width, in contrast to the
        /// sizeof(int) entries of Int32 members.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]{ 0 };
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        
        CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_RewardPlus>> _DataList;

        public Daily_Destroyer_RewardPlusListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            this.__originalBytes = originalBytes;
            // The child tracker is what CanDirectCopy reports on and what the cache is built with.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            var bytes = originalBytes.Array;
            // The stored last index follows the 4-byte size header.
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // GetSegment locates index 0 within the original bytes using the stored last index,
            // and the cache wraps that slice.
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_RewardPlus>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }


        public override global::System.Collections.Generic.List<global::Model.Daily_Destroyer_RewardPlus> DataList
        {
            // The getter and setter both go through the cache, so a replaced list is the one that
            // Serialize writes.
            get { return this._DataList.Value; }
            set { this._DataList.Value = value; }
        }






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
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // 12 bytes: size, last index and one offset slot.
                offset += 12; // fixed region size and object header(byte size + last index)


                // Passing _DataList by ref lets the helper work with the cache field itself.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_RewardPlus>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // This path returns the size of the original range copied into targetBytes.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
