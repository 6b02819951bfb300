/*
 * Converts Reset_Time_Table to a length-prefixed binary record and back. Serialize writes a header
 * (total size, then last member index), then one 4-byte offset slot per member, then the member
 * values. Deserialize reads only the size and wraps that byte range in a
 * Reset_Time_TableObjectSegment, which serves member reads and writes through the buffer. Each
 * segment has its own child DirtyTracker. While that tracker is clean and no extra fixed bytes
 * exist, the segment's Serialize copies the original bytes unchanged.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Reset_Time_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Reset_Time_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Reset_Time_TableFormatter()
        {
        }

        /// <summary>
        /// Null because the string member makes the encoded size vary.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Reset_Time_Table value)
        {
            // A deserialized value is already a segment over bytes, so it serializes itself and
            // can reuse those bytes when unchanged.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is stored as size -1 with no body; Deserialize turns this back into null
                // and reports 4 bytes consumed.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                int startOffset = offset;
                // Reserves the header: 4 for size, 4 for last index, and a 4-byte slot for each of
                // the two members, so 8 + 2 × 4 = 16.
                offset += 16;

                // Each call writes the value at offset, fills the slot for the given index, and
                // returns the bytes written, which advances offset.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Reset_Time_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 1, value.Value_Time);
                // Stores last index 1 in the header and returns the total bytes written from
                // startOffset.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
            }
        }
        public override global::Model.Reset_Time_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // The first int32 is the record's total size, which bounds the byte range the segment
            // may use.
            return new Reset_Time_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Reset_Time_TableObjectSegment<TTypeResolver> : global::Model.Reset_Time_Table, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;

        readonly DirtyTracker __tracker;

        /// <summary>
        /// Last member index found in the binary, read from the header's second int32.
        /// </summary>
        readonly int __binaryLastIndex;

        /// <summary>
        /// Derived from the binary's last index against this type's last index (1); when non-null,
        /// Serialize always rebuilds instead of copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        CacheSegment<TTypeResolver, System.String> _Value_Time;

        /// <summary>
        /// Fixed sizes by member index: 4 for the int32, 0 for the variable-length string.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 0 };

        public Reset_Time_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);

            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);

            // Member 1 gets a CacheSegment over its own byte range; it shares __tracker, so
            // assigning the string marks this segment dirty.
            _Value_Time = new CacheSegment<TTypeResolver, System.String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
        }

        public override global::System.Int32 Reset_Time_Idx
        {
            get
            {
                // The helper is given the original bytes and __extraFixedBytes and locates member
                // 0 by index and the binary's last index.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.String Value_Time
        {
            get
            {
                return _Value_Time.Value;
            }
            set
            {
                _Value_Time.Value = value;
            }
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
            // Rebuilds in the same layout the formatter writes, taken when a member changed or
            // extra fixed bytes exist.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                int startOffset = offset;
                offset += 16;

                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 1, ref _Value_Time);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 1);
            }
            else
            {
                // Clean path: copies the original byte range as it is and returns its length.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

}
