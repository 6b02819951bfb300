/*
 * Lazy view over a serialized CumulLogin_Table holding five int members at indices 0 to 4. Each
 * property getter and setter calls ObjectSegmentHelper with its index, the original bytes, the
 * extra fixed buffer and the child tracker. Serialize rebuilds a 28-byte header plus the five
 * values when there are edits or an extra buffer, and otherwise copies the original bytes.
 */
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class CumulLogin_TableObjectSegment<TTypeResolver> : global::Model.CumulLogin_Table, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public CumulLogin_TableObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            byte[] originalBytesArray = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The segment uses a child of the caller's tracker. Its IsDirty drives CanDirectCopy
            // and the rebuild branch in Serialize.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // This reads the last member index the data was written with, taken from the int after
            // the size.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            // The buffer is built from the stored last index, the schema's last index 4 and
            // __elementSizes. A non-null result forces Serialize to rebuild instead of copying.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 4, __elementSizes);
        }

        /// <summary>
        /// There is one entry per member, index 0 to 4, each 4 bytes because every member is an
        /// int. The count must match the property indices and the 4 passed as last index.
        /// </summary>
        private static readonly int[] __elementSizes = new[] { 4, 4, 4, 4, 4 };

        public override int Check_Connect_Idx
        {
            get
            {
                // Index 0 selects the first offset slot. The other properties differ only in this
                // index.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                // Passing the tracker lets the helper record the change for the IsDirty checks
                // below.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Check_Day_Number
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Reward_Item_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Reward_Item_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Reward_Item_Cnt
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public bool CanDirectCopy()
        {
            // This is true only while the tracker is not dirty, so the original bytes can be
            // copied as they are.
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                int startOffset = offset;
                // The header is 4 (size) + 4 (last index) + 4*5 offset slots = 28 bytes, so the
                // first value starts at startOffset + 28.
                offset += (4 + 4 + (4 * 5));
                // Check_Connect_Idx
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                // Check_Day_Number
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                // Reward_Item_Type_Idx
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                // Reward_Item_Idx
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                // Reward_Item_Cnt
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                // This writes the total size and last index 4 into the header and returns the
                // bytes written.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 4);
            }

            // With no edits and no extra buffer, the stored range is copied unchanged.
            return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }
    }
}
