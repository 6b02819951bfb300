/*
 * Wraps a serialized Daily_Destroyer_HP_IncList buffer so that its only member, the list at index
 * 0, is decoded through a cache when DataList is used. The constructor reads the stored last index
 * and builds the extra fixed bytes and the list cache from it. Serialize then checks the same
 * child tracker and extra bytes to choose between copying the original bytes as they are and
 * rebuilding the object.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using global::ZeroFormatter;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    public class Daily_Destroyer_HP_IncListObjectSegment<TTypeResolver> : global::Model.Daily_Destroyer_HP_IncList, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// One size per member index: 0 marks the list as not fixed-size, unlike the sizeof(int)
        /// entries used for Int32 members.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]{ 0 };
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        
        CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_HP_Inc>> _DataList;

        public Daily_Destroyer_HP_IncListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            this.__originalBytes = originalBytes;
            // The segment keeps its own child of the caller's tracker, and CanDirectCopy and
            // Serialize test that child.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            var bytes = originalBytes.Array;
            // The first four bytes hold the byte size, so the stored last index is read from
            // offset 4.
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_HP_Inc>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }


        public override global::System.Collections.Generic.List<global::Model.Daily_Destroyer_HP_Inc> DataList
        {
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
                // 12 = 4-byte size + 4-byte last index + one 4-byte offset slot for index 0.
                offset += 12; // fixed region size and object header(byte size + last index)


                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_HP_Inc>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                // Last index 0 tells WriteSize how many offset slots the header has; its result is
                // the byte count the caller adds to its offset.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // With a clean tracker and no extra fixed bytes, the list is never decoded.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
