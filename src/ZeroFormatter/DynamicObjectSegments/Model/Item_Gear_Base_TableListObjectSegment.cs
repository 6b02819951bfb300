/*
 * Wraps an already serialized object whose only member, at index 0, is a variable-length list, and
 * presents it as the model type without decoding it up front. The constructor reads the header
 * from the byte slice and hands the bytes for index 0 to a CacheSegment, which serves the DataList
 * getter and setter. Serialize copies the original slice unchanged when it can. It rebuilds the
 * object when the tracker is dirty or extra fixed bytes exist.
 */
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using System;
using System.Collections.Generic;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Item_Gear_Base_TableListObjectSegment<TTypeResolver> : global::Model.Item_Gear_Base_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The slice this object was read from; GetBufferReference returns it, and the
        /// unchanged-copy path in Serialize copies it.
        /// </summary>
        private readonly System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Item_Gear_Base_Table>> _DataList;
        /// <summary>
        /// One entry per member index; the 0 marks index 0 as variable length rather than a
        /// fixed-size slot.
        /// </summary>
        private static readonly int[] __elementSizes = new int[1]
        {
          0
        };

        public Item_Gear_Base_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            byte[] array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is replaced by a child of the caller's tracker, and both the field and
            // the CacheSegment below use that child.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The four bytes after the leading size field hold the last member index stored in the
            // binary.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, Item_Gear_Base_TableListObjectSegment<TTypeResolver>.__elementSizes);
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Item_Gear_Base_Table>>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, this.__tracker));
        }

        public override System.Collections.Generic.List<global::Model.Item_Gear_Base_Table> DataList
        {
            get
            {
                return this._DataList.Value;
            }
            set
            {
                this._DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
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
                int num1 = offset;
                // The header is 12 bytes: 4 for size, 4 for the last index and one 4-byte offset
                // for index 0. Member data is written after it.
                int num2 = offset + 12;
                num2 += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Item_Gear_Base_Table>>(ref targetBytes, num1, num2, 0, ref this._DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, num1, num2, 0);
            }
            else
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
        }
    }
}
