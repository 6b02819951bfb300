/*
 * Exposes a serialized Connect_Time_Reward as an object whose four int properties, at indexes 0 to
 * 3, are not held in fields but read and written through ObjectSegmentHelper against the stored
 * bytes. Each accessor hands over its index, the binary's last index, the extra fixed bytes and
 * the tracker, so an index past the binary's last index can be served from __extraFixedBytes.
 * Serialize either copies the original record whole or, when the tracker is dirty or extra bytes
 * exist, rewrites the header and all four values in index order.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Connect_Time_RewardObjectSegment<TTypeResolver> : global::Model.Connect_Time_Reward, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        public Connect_Time_RewardObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();


            // The last index follows the size word; it is set against this type's highest index,
            // 3, when the extra fixed bytes are made.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref  bytes, originalBytes.Offset + 4); // 4 is sizeof(Int32)
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
        }

        public override int Connect_Time
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            // A set goes into the buffers passed here together with the tracker; Serialize relies
            // on that tracker's IsDirty to decide against a plain copy.
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Reward_Item_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Reward_Item_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Reward_Item_Count
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public bool CanDirectCopy()
        {
            return !(this.__tracker.IsDirty);
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Either condition means the original bytes can't simply be copied: changed values or
            // extra fixed bytes must be written into a fresh layout.
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;

                // Header is 4 + 4 + 4 * 4 = 24 bytes; with four 4-byte ints after it, a rebuilt
                // record is 40 bytes.
                offset += 4 + 4 + 4 * 4; // rest size + last index + elements
                // Fields go in ascending index order, and each call receives startOffset and its
                // index so it can fill that field's slot in the header.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }


        /// <summary>
        /// Byte width per index, 4 for each int; static readonly, so it is ready before the
        /// constructor reads it.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4 };
    }
}
