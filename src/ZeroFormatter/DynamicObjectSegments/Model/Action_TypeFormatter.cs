/*
 * Encodes and decodes Model.Action_Type, which has four Int32 fields, as a block of bytes: a
 * header, then one 4-byte value per field. Serialize takes one of three paths. A value that is
 * already a segment writes itself, a null becomes a -1 marker, and any other value is encoded
 * field by field. Deserialize does not copy the fields out. It returns an Action_TypeObjectSegment
 * that wraps the byte slice, and each property reads from or writes to that slice when it is used.
 * The segment gets a child DirtyTracker. While no change is recorded on it, the segment can copy
 * its bytes out unchanged instead of encoding again.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Action_TypeFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Action_Type>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        
        public Action_TypeFormatter()
        {
        }

        /// <summary>
        /// Null tells callers the encoded size is not fixed, so they must use the count Serialize
        /// returns and the byteSize Deserialize reports.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Action_Type value)
        {
            // Objects returned by Deserialize are segments and serialize themselves, which may be
            // a plain copy of their bytes.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            
            // Null is stored as a size of -1 and takes exactly 4 bytes; Deserialize turns that
            // marker back into null.
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __segmentStartOffset = offset;
            // The header takes 24 bytes: 4 for the total size, 4 for the last field index, and 4
            // for each of the 4 fields (16).
            offset += 24;

            // Each call writes one field at the current offset and records it under its index in
            // the header at __segmentStartOffset. It returns the bytes written, 4 for an Int32.
            // After the four calls, offset is start + 24 + 16 = start + 40.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 0, value.Action_Type_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 1, value.Buff_StatusProperty1_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 2, value.Buff_StatusProperty2_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 3, value.Buff_StatusProperty3_Idx);

            // Fills in the header's size and last index (3) and returns the total length, which
            // becomes Serialize's result.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __segmentStartOffset, offset, 3);
        }

        public override global::Model.Action_Type Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 of a block is its total byte size, or -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment keeps a reference to the caller's array, so later writes into that range
            // of the array show up in its properties.
            return new Action_TypeObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Overrides each model property with an accessor over the serialized bytes; the class has no
    /// backing fields.
    /// </summary>
    public class Action_TypeObjectSegment<TTypeResolver> : global::Model.Action_Type, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Sizes for field indexes 0 to 3, 4 bytes each, used together with the last index 3 when
        /// the extra buffer is built.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]{4, 4, 4, 4};
        private readonly global::System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;

        /// <summary>
        /// The last field index stored in the incoming bytes; the helpers compare it with this
        /// type's last index, 3.
        /// </summary>
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        
        public Action_TypeObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var data = originalBytes.Array;

            __originalBytes = originalBytes;
            // A child tracker per object, so a set on this object marks it dirty; Serialize checks
            // that flag.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the size Int32 that comes first.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref data, originalBytes.Offset + 4);

            // Built from the stored last index, this type's last index 3 and the field sizes. When
            // it is non-null, Serialize always encodes field by field.
            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
        }
        
        public override int Action_Type_Idx
        {
            get
            {
                // Reads field 0 from the bytes on every call; no value is cached.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // Passing the tracker lets the helper record the change so CanDirectCopy turns
                // false.
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Buff_StatusProperty1_Idx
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

        public override int Buff_StatusProperty2_Idx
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

        public override int Buff_StatusProperty3_Idx
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// True while nothing has been set through this object, meaning its bytes can be copied as
        /// they are.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// ArraySegment is a struct over the same array, so the caller sees the shared bytes, not a
        /// copy.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A block is rebuilt when extra bytes exist or a property was set; otherwise the
            // wrapped slice is already the exact encoding.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __segmentStartOffset = offset;
                offset += 24;

                // Each field is written as a fixed 4-byte value, using the same header layout as
                // the formatter's Serialize above.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __segmentStartOffset, offset, 3);
            }
            else
            {
                // Copies the whole wrapped slice to targetBytes at offset and returns the number
                // of bytes copied.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
