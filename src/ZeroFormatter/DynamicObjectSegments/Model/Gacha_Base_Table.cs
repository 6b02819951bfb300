/*
 * Serializes Gacha_Base_Table objects, whose eight Int32 properties occupy slots 0 to 7, and
 * Gacha_Base_TableList objects, whose single slot holds a list of them. A plain object is written
 * as a header followed by its properties in slot order. A deserialized object is an object segment
 * over the bytes it came from. The table segment keeps no property fields: every getter and setter
 * goes through the fixed-property helpers at its slot, and its Serialize either copies the
 * original bytes or rebuilds all eight slots. The list segment keeps its list in a CacheSegment
 * and follows the same copy-or-rebuild rule.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using ZeroFormatter;
    using ZeroFormatter.Internal;
    using ZeroFormatter.Formatters;
    using ZeroFormatter.Segments;

    // length: null, binary-size: 4..
    public class Gacha_Base_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Gacha_Base_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Gacha_Base_TableFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// Already-deserialized segments write themselves, reusing unchanged bytes where they can.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Gacha_Base_Table value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    // Null is a -1 size in 4 bytes, the same marker Deserialize checks for.
                    BinaryUtil.WriteInt32(ref bytes, offset + 0, -1); // null
                    return 4;
                }
                else
                {
                    var startOffset = offset;
                  
                    // A 40-byte header: size at +0, last index at +4 and 4 bytes for each of the
                    // eight slots, 8 + 8 × 4 = 40.
                    offset += 40;
                    // Each Int32 is written after the header in slot order 0 to 7, and each slot
                    // number must match the slot the segment's getter reads. Every call returns
                    // the bytes it wrote, 4 per value.
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Gacha_Idx);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Sell_Cost);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Discount_Rate);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 3, value.Oroginal_Cost);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 4, value.Gacha_Count);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 5, value.Ticket_Value);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 6, value.Daily_Free_Gacha_Cnt);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 7, value.Refresh_Free_Gacha_Time);
                    // offset now ends 40 + 8 × 4 = 72 bytes past startOffset. WriteSize finishes
                    // the header with last index 7 and returns that total, 72.
                    return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 7);
                }
            }
        }

        public override global::Model.Gacha_Base_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Size comes first: -1 means null with 4 bytes consumed. Otherwise the segment is
            // created over exactly byteSize1 bytes from offset, sharing the array, and no property
            // is decoded yet.
            var byteSize1 = BinaryUtil.ReadInt32(ref bytes, offset + 0);
            if (byteSize1 == -1)
            {
                byteSize = 4; // null
                return null;
            }
            else
            {
                // IZeroFormatter
                var segment = new Gacha_Base_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize1));
                byteSize = byteSize1;
                return segment;
            }
        }
    }

    public class Gacha_Base_TableObjectSegment<TTypeResolver> : global::Model.Gacha_Base_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// All eight slots are fixed at 4 bytes, so no slot needs a CacheSegment.
        /// </summary>
        static readonly int[] __elementSizes = { 4, 4, 4, 4, 4, 4, 4, 4 };

        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The last slot index recorded at +4 of the buffer's header; it is passed to every
        /// fixed-property call along with __extraFixedBytes.
        /// </summary>
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Gacha_Base_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Each segment gets its own child tracker. Every setter receives it, and CanDirectCopy
            // and Serialize check it.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Computed from the stored last index, this type's last index 7 and the slot sizes;
            // when non-null, Serialize rebuilds instead of copying.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 7, __elementSizes);
        }

        public override System.Int32 Gacha_Idx
        {
            get
            {
                // Reads slot 0 through the helper on each access; no value is kept in a field.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // Writes slot 0 through the helper, handing it the tracker that Serialize checks.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.Int32 Sell_Cost
        {
            get
            {
                // Slot 1. The getters and setters below differ only in slot number, and each
                // number must match the formatter's write order.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.Int32 Discount_Rate
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.Int32 Oroginal_Cost
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.Int32 Gacha_Count
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.Int32 Ticket_Value
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.Int32 Daily_Free_Gacha_Cnt
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.Int32 Refresh_Free_Gacha_Time
        {
            get
            {
                // Slot 7 is the last index; it is the value passed to CreateExtraFixedBytes and
                // WriteSize.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public bool CanDirectCopy()
        {
            // True while the tracker is clean; __extraFixedBytes is not considered here, though
            // Serialize considers it.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            // Returns the segment the object was built over, not a copy.
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild path: the same 40-byte header as the formatter, then each of the eight slots
            // through SerializeFixedLength. For every slot it receives the original bytes, the
            // stored last index, the extra fixed bytes and the tracker.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                
                offset += 40;

                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver,System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver,System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver,System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver,System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver,System.Int32>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver,System.Int32>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver,System.Int32>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver,System.Int32>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Last index 7 is written with the total; eight 4-byte values after a 40-byte
                // header give 72.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 7);
            }
            else
            {
                // Unchanged data: the original bytes are copied as a whole.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    public class Gacha_Base_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Gacha_Base_TableList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Gacha_Base_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// Segment values serialize themselves, and null becomes -1 in 4 bytes. A plain list object
        /// gets a 12-byte header (8 + 1 × 4) before its list in slot 0, finished by WriteSize with
        /// last index 0.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Gacha_Base_TableList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    BinaryUtil.WriteInt32(ref bytes, offset + 0, -1); // null
                    return 4;
                }
                else
                {
                    var startOffset = offset;
                  
                    offset += 12;
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Base_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
                    return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
                }
            }
        }

        public override global::Model.Gacha_Base_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // -1 yields null after 4 bytes. Any other size becomes a segment over that many bytes
            // of the same array, with byteSize set so the caller can move past it.
            var byteSize1 = BinaryUtil.ReadInt32(ref bytes, offset + 0);
            if (byteSize1 == -1)
            {
                byteSize = 4; // null
                return null;
            }
            else
            {
                // IZeroFormatter
                var segment = new Gacha_Base_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize1));
                byteSize = byteSize1;
                return segment;
            }
        }
    }

    public class Gacha_Base_TableListObjectSegment<TTypeResolver> : global::Model.Gacha_Base_TableList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// One variable-length slot, marked by size 0.
        /// </summary>
        static readonly int[] __elementSizes = { 0 };

        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// DataList's getter and setter both go through this cache, which is handed the segment's
        /// tracker.
        /// </summary>
        CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Base_Table>> _DataList;

        public Gacha_Base_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // A child tracker, shared with the cache and checked by CanDirectCopy and Serialize.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Any non-null result here forces the rebuild path in Serialize.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Base_Table>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Gacha_Base_Table> DataList
        {
            get
            {
                return _DataList.Value;
            }
            set
            {
                _DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            // Ignores __extraFixedBytes, which Serialize also checks.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when the tracker is dirty or extra fixed bytes exist, writing the 12-byte
            // header and the cached list so the layout matches the formatter's; otherwise copy the
            // original bytes.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                
                offset += 12;

                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Base_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
