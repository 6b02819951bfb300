/*
 * Exposes a serialized Daily_Destroyer_RewardPlus as an object whose two Int32 properties read
 * from and write to the original byte range through ObjectSegmentHelper. These accesses use the
 * stored last index, the extra fixed bytes and the child tracker. Serialize uses the same state:
 * it copies the original range when nothing is dirty and no extra bytes exist. Otherwise it writes
 * a fresh header and both members.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using global::ZeroFormatter;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    public class Daily_Destroyer_RewardPlusObjectSegment<TTypeResolver> : global::Model.Daily_Destroyer_RewardPlus, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Both members are fixed 4-byte Int32 values, one entry per index 0 and 1.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]{ sizeof(int), sizeof(int) };
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        

        public Daily_Destroyer_RewardPlusObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            this.__originalBytes = originalBytes;
            // Property setters and Serialize share this child tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            var bytes = originalBytes.Array;
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // This is built from the stored last index, this class's last index 1 and the member
            // sizes. A non-null result forces Serialize to rebuild even if nothing changed.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);
        }


        public override System.Int32 Critical_Val
        {
            // Reads index 0 as a fixed-size Int32, passing the stored last index and the extra
            // fixed bytes.
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            // The setter passes the tracker along with the new value.
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override System.Int32 Critical_Plus_Gold_Per
        {
            // Same access pattern as Critical_Val, but at index 1.
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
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
                // 16 = 4-byte size + 4-byte last index + two 4-byte offset slots.
                offset += 16; // fixed region size and object header(byte size + last index)

                // Each fixed member is written from the same state its property getter reads, in
                // index order 0 then 1.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Last index 1 matches the two offset slots reserved above.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 1);
            }
            else
            {
                // Clean data is copied byte for byte, and the returned count is the original range
                // length.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
