/*
 * Exposes a serialized Guild_banquet as an object whose five int properties read and write through
 * ObjectSegmentHelper at fixed indexes 0 to 4. These indexes must agree with
 * Guild_banquetFormatter. The constructor stores the source slice and creates a child dirty
 * tracker. It reads the stored last index and requests a side buffer from CreateExtraFixedBytes
 * for this type's last index 4. When the tracker is clean and that buffer is null, Serialize
 * copies the source slice. Otherwise it rebuilds a 28-byte header and all five fields in order.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter.Formatters;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_banquetObjectSegment<TTypeResolver> : global::Model.Guild_banquet, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The highest field index stored in the bytes; it is passed with this type's last index 4
        /// to CreateExtraFixedBytes and to each property helper.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// The side buffer used by getters, setters and Serialize; a non-null value makes Serialize
        /// rebuild.
        /// </summary>
        readonly byte[] __extraFixedBytes = null;

		/// <summary>
		/// Byte width per field index; all five fields are 4-byte ints.
		/// </summary>
		readonly private static int[] __elementSizes = new int[5] { 4, 4, 4, 4, 4 };

        public Guild_banquetObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // All setters and the dirty checks in CanDirectCopy and Serialize go through this
            // child tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
			__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 4, __elementSizes);
        }


		/// <summary>
		/// Field index 0. The following properties repeat this pattern with indexes 1 to 4, each
		/// equal to the index the formatter writes.
		/// </summary>
		public override int Guild_Banquet_Idx
		{
			get
			{
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
			set
			{
				// The tracker is passed with each write, and Serialize uses its IsDirty to decide
				// between copying and rebuilding.
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
		}
		public override int Guild_Level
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
		public override int Reward_Item_Type_Idx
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
		public override int Reward_Item_Idx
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
		public override int Reward_Item_Count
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

        /// <summary>
        /// Considers only the tracker; Serialize also rebuilds when the side buffer is non-null.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the source slice itself, sharing its array.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
				var __startOffset = offset;
				// 28 = 4-byte size + 4-byte last index + 5 × 4-byte offset slots.
				offset += 28;
                // Fields are written in index order 0 to 4, and each call's return advances offset
                // to the next field.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
				// Completes the header with last index 4 and returns the total length.
				return ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 4);
			}
            else
            {
                // A clean object with no side buffer is copied straight from its source slice.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

    }

    

    
}
