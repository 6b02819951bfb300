/*
 * Encodes and decodes Model.Attack_Power_Reward, which has six Int32 fields, as a header followed
 * by six 4-byte values in index order 0 to 5. The formatter writes a value that is already a
 * segment by calling its own Serialize, writes null as -1, and writes anything else field by
 * field. Deserialize returns an Attack_Power_RewardObjectSegment over the byte range. Its six
 * properties read and write the bytes directly, and each write is reported to a child
 * DirtyTracker. The segment copies its bytes unchanged until a change is recorded or extra bytes
 * exist, and in those cases it writes the header and every field again.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Attack_Power_RewardFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Attack_Power_Reward>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        
        public Attack_Power_RewardFormatter()
        {
        }

        /// <summary>
        /// Null means callers cannot assume a fixed size and must use the returned byte counts.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Attack_Power_Reward value)
        {
            // Segments produced by Deserialize encode themselves, possibly by a straight copy of
            // their bytes.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            
            // Null is a size of -1 that takes 4 bytes; Deserialize returns null for it.
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __segmentStartOffset = offset;
            // The header is 32 bytes: 4 for the size, 4 for the last index, and 4 for each of the
            // 6 fields (24).
            offset += 32;

            // Each call writes 4 bytes and records the field's place under its index. After all
            // six calls, offset is start + 32 + 24 = start + 56, a 56-byte block.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 0, value.Event_Value);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 1, value.Attack_Power_Ranking_Min);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 2, value.Attack_Power_Ranking_Max);
            // Indexes 3 to 5 hold the reward item type, item and count; the segment's properties
            // read the same indexes.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 3, value.Reward_Item_Type_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 4, value.Reward_Item_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __segmentStartOffset, offset, 5, value.Reward_Item_Count);

            // Records the total size and the last index 5 in the header and returns the total
            // length.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __segmentStartOffset, offset, 5);
        }

        public override global::Model.Attack_Power_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 gives the block size, or -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment refers to the caller's array, so later changes to those bytes show up in
            // its properties.
            return new Attack_Power_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Subclass of Attack_Power_Reward whose properties read and write the serialized bytes.
    /// </summary>
    public class Attack_Power_RewardObjectSegment<TTypeResolver> : global::Model.Attack_Power_Reward, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Six fields of 4 bytes each, indexes 0 to 5.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]{4, 4, 4, 4, 4, 4};
        private readonly global::System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;

        /// <summary>
        /// The last index stored in the bytes; the helpers compare it with this type's last index,
        /// 5.
        /// </summary>
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        
        public Attack_Power_RewardObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var data = originalBytes.Array;

            __originalBytes = originalBytes;
            // A child tracker per object, so a set here marks only this object dirty.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the 4-byte size.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref data, originalBytes.Offset + 4);

            // Built from the stored last index, this type's last index 5 and the sizes; when it is
            // non-null, Serialize encodes the fields again.
            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 5, __elementSizes);
        }
        
        public override int Event_Value
        {
            get
            {
                // Field 0 is read from the bytes on every call.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // Passing the tracker records the write, so CanDirectCopy returns false
                // afterwards.
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Attack_Power_Ranking_Min
        {
            get
            {
                // Index 1; the formatter writes Attack_Power_Ranking_Min in the same slot.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Attack_Power_Ranking_Max
        {
            get
            {
                // Index 2, matching the formatter's order.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Reward_Item_Type_Idx
        {
            get
            {
                // Index 3.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Reward_Item_Idx
        {
            get
            {
                // Index 4.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Reward_Item_Count
        {
            get
            {
                // Index 5, the last index, which matches the 5 passed to WriteSize and
                // CreateExtraFixedBytes.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public bool CanDirectCopy()
        {
            // True while no set has been recorded on this object's tracker.
            return !__tracker.IsDirty;
        }

        public global::System.ArraySegment<byte> GetBufferReference()
        {
            // Returns the shared slice, not a copy.
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Encodes again when extra bytes exist or a property was set; otherwise the wrapped
            // bytes already match.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __segmentStartOffset = offset;
                offset += 32;

                // Six fixed 4-byte writes in index order, using the same layout as the formatter's
                // Serialize.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __segmentStartOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __segmentStartOffset, offset, 5);
            }
            else
            {
                // Copies the whole wrapped slice to targetBytes at offset and returns its length.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
