/*
 * Exposes a serialized Guild_All_Clear_Reward as an object whose eight int properties read and
 * write through ObjectSegmentHelper, using the source bytes rather than copied values. The
 * constructor stores the source slice, creates a child dirty tracker and reads the stored last
 * index. It then asks CreateExtraFixedBytes for a side buffer, given this type's last index 7 and
 * its eight 4-byte sizes. Each property is tied to a fixed index from 0 to 7 that must agree with
 * Guild_All_Clear_RewardFormatter. Serialize copies the source slice when the tracker is clean and
 * there is no side buffer. Otherwise it rebuilds all eight fields in index order.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter.Formatters;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_All_Clear_RewardObjectSegment<TTypeResolver> : global::Model.Guild_All_Clear_Reward, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The highest field index recorded in the stored bytes. It is passed to
        /// CreateExtraFixedBytes together with this type's last index 7, and to every property
        /// helper.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// The side buffer from CreateExtraFixedBytes. Getters, setters and Serialize all receive
        /// it, and a non-null value alone makes Serialize rebuild instead of copy.
        /// </summary>
        readonly byte[] __extraFixedBytes = null;
        /// <summary>
        /// Byte width of each field by index; all eight fields are ints, so each entry is 4.
        /// </summary>
        readonly private static int[] __elementSizes = new int[8] { 4, 4, 4, 4, 4, 4, 4, 4 };
        public Guild_All_Clear_RewardObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Every setter, CanDirectCopy and Serialize use this child tracker, so it is the
            // single record of whether this object changed.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
			// 7 is this type's highest field index, set against the stored one read just above.
			__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 7, __elementSizes);

        }

		/// <summary>
		/// Field index 0. Every property below follows the same get/set pattern with its own index,
		/// 0 to 7. Each index must stay equal to the one the formatter writes for that property.
		/// </summary>
		public override int Guild_All_Clear_Reward_Idx
		{
			get
			{
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
			set
			{
				// The tracker goes with every write, and Serialize later uses its IsDirty to
				// choose between copying and rebuilding.
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
		}
        public override int Guild_Boss_Difficulty
        {
            get
            {
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Reward_Item_Idx_1
        {
            get
            {
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Reward_Item_Count_1
        {
            get
            {
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Reward_Item_Idx_2
        {
            get
            {
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Reward_Item_Count_2
        {
            get
            {
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Reward_Item_Idx_3
        {
            get
            {
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Reward_Item_Count_3
        {
            get
            {
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Reports only the tracker's state; Serialize also rebuilds when the side buffer is
        /// non-null.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the source slice itself, a view over the same array rather than a copy.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // 40 = 4 bytes for the size + 4 for the last index + 8 × 4-byte offset slots,
                // reserved before any field value.
                offset += 40;
				// Fields are written in index order 0 to 7. Each call returns the bytes it wrote,
				// which moves offset to where the next field starts.
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Completes the header with last index 7 and returns the total length written from
                // __startOffset.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 7);
            }
            else
            {
                // A clean object with no side buffer is copied straight from its source slice.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
