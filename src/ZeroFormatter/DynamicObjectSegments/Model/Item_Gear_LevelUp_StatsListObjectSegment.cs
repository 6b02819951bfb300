/*
 * Presents a serialized level-up stats list wrapper as the model type while keeping the original
 * byte slice. Its single list member, index 0, is reached through a CacheSegment built over that
 * member's bytes in the constructor. Serialize writes either a verbatim copy of the slice or a
 * freshly built header plus list. It takes the second path when the child tracker is dirty or
 * extra fixed bytes exist.
 */
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using System;
using System.Collections.Generic;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Item_Gear_LevelUp_StatsListObjectSegment<TTypeResolver> : global::Model.Item_Gear_LevelUp_StatsList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        private readonly System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        /// <summary>
        /// The DataList getter and setter both go through this cache, which was created with this
        /// object's child tracker.
        /// </summary>
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Item_Gear_LevelUp_Stats>> _DataList;
        private static readonly int[] __elementSizes = new int[1]
        {
          0
        };

        public Item_Gear_LevelUp_StatsListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            byte[] array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the size field and reads the stored last index.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // A non-null result here makes Serialize take the rebuild path on every call.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, Item_Gear_LevelUp_StatsListObjectSegment<TTypeResolver>.__elementSizes);
            // GetSegment picks the bytes for index 0 out of the original slice and gives them to
            // the cache.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Item_Gear_LevelUp_Stats>>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, this.__tracker));
        }

        public override System.Collections.Generic.List<global::Model.Item_Gear_LevelUp_Stats> DataList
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

        /// <summary>
        /// True while this object's child tracker is not dirty.
        /// </summary>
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
            // Rebuild when values may have changed or extra fixed bytes exist; otherwise the
            // stored bytes are still valid and are copied as one block.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                int num1 = offset;
                int num2 = offset + 12;
                num2 += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Item_Gear_LevelUp_Stats>>(ref targetBytes, num1, num2, 0, ref this._DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, num1, num2, 0);
            }
            else
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
        }
    }
}
