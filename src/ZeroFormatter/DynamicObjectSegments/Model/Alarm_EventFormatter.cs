/*
 * Encodes and decodes Model.Alarm_Event, which has three Int32 fields, as a header followed by
 * three 4-byte values. The formatter's Serialize hands existing segments back to themselves,
 * writes -1 for null, and otherwise writes each field with its index. Deserialize reads the size
 * and returns an Alarm_EventObjectSegment over that byte range. Its properties read and write the
 * bytes directly and report changes to a child DirtyTracker. Its own Serialize copies the bytes
 * unchanged unless a change is recorded or extra bytes were created.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Alarm_EventFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Alarm_Event>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        
        public Alarm_EventFormatter()
        {
        }

        /// <summary>
        /// Null marks the length as not fixed; callers use the returned byte counts.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Alarm_Event value)
        {
            // Values produced by Deserialize are segments and handle their own encoding.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            
            // Null is a 4-byte size of -1.
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __segmentStartOffset = offset;
            // The header is 20 bytes: 4 for the size, 4 for the last index, and 4 for each of the
            // 3 fields (12).
            offset += 20;

            // Each call writes a 4-byte Int32 and records its place under the field index. After
            // the three calls, offset is start + 20 + 12 = start + 32.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 0, value.Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 1, value.Battle_Mode_Type_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 2, value.Use_Check);

            // Writes the total size and the last index 2 into the header and returns the total
            // length.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __segmentStartOffset, offset, 2);
        }

        public override global::Model.Alarm_Event Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The leading Int32 is the block size, or -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment refers to the caller's array; fields are read only when accessed.
            return new Alarm_EventObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Subclass of Alarm_Event whose properties are backed by the serialized bytes.
    /// </summary>
    public class Alarm_EventObjectSegment<TTypeResolver> : global::Model.Alarm_Event, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Three fields of 4 bytes each, indexes 0 to 2.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]{4, 4, 4};
        private readonly global::System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;

        /// <summary>
        /// The last field index as stored in the bytes; the helpers compare it with this type's
        /// last index, 2.
        /// </summary>
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        
        public Alarm_EventObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var data = originalBytes.Array;

            __originalBytes = originalBytes;
            // Each object gets its own child tracker so its changes can be detected by Serialize.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 steps past the size Int32.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref data, originalBytes.Offset + 4);

            // Built from the stored last index, the last index 2 and the field sizes; if it is
            // non-null, Serialize never takes the copy path.
            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 2, __elementSizes);
        }
        
        public override int Idx
        {
            get
            {
                // Reads field 0 on each access; nothing is cached.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // The tracker passed in records the write, so CanDirectCopy then returns false.
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Battle_Mode_Type_Idx
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Use_Check
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// True while nothing was set on this object.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the shared slice, not a copy.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Encodes again if extra bytes exist or a field was set; otherwise the wrapped bytes
            // are already correct.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __segmentStartOffset = offset;
                offset += 20;

                // Writes each of the three fields as a fixed 4-byte value, using the same header
                // layout as the formatter.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __segmentStartOffset, offset, 2);
            }
            else
            {
                // Copies the wrapped bytes whole and returns their count.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
