/*
 * Converts Daily_Select_Table records, four Int32 properties at indices 0 to 3, to and from a
 * binary layout: total size, last index, an offset table, then the values. Deserialize returns a
 * Daily_Select_TableObjectSegment whose properties read and write each value through
 * ObjectSegmentHelper against the source buffer slice, under a child dirty tracker. When
 * re-serialized, the segment copies its original bytes. If an edit was tracked or extra fixed
 * bytes exist, it writes the record again property by property instead.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Daily_Select_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Daily_Select_Table>
         where TTypeResolver : ITypeResolver, new()
    {

        public Daily_Select_TableFormatter()
        {
        }

        /// <summary>
        /// Null reports a variable length, even though all four properties are fixed-size, because
        /// the header is part of the record.
        /// </summary>
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Select_Table value)
        {

            // A value that is already a segment serializes itself, possibly by plain copy. A null
            // value skips this branch.
            var proxy = value as IZeroFormatterSegment;
            if (proxy != null)
            {
                return proxy.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null becomes a size field of -1, 4 bytes long.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;

            // The header is 4 + 4 + 4 * 4 = 24 bytes: size, last index 3, and one offset slot per
            // property. With four 4-byte ints the data then ends at byte 40 of the record.
            offset += 4 + 4 + 4 * (3 + 1); // size, last-index, property offsets
            // Indices 0 to 3 must match the ones the segment's properties and __elementSizes use.
            // Otherwise values are read from the wrong slot.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Daily_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Slot_Oder);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 3, value.Open_Daily_Idx);
            // 3 is the last index written into the header.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);

        }

        public override global::Model.Daily_Select_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {

            // -1 marks null, and 4 bytes are then reported as consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment keeps a view of byteSize bytes from offset. Values are read only when a
            // property is accessed.
            return new Daily_Select_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// type: Daily_Select_Table
    /// </summary>
    public class Daily_Select_TableObjectSegment<TTypeResolver> : global::Model.Daily_Select_Table, IZeroFormatterSegment
         where TTypeResolver : ITypeResolver, new()
    {

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last property index stored in the data. It may differ from this type's last index, 3.
        /// </summary>
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        public Daily_Select_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var parentBytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // Each segment gets its own child of the caller's tracker, and IsDirty on it drives
            // Serialize.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            __binaryLastIndex = BinaryUtil.ReadInt32(ref parentBytes, originalBytes.Offset + 4);

            // Compares the stored last index with this type's 3, using the per-index sizes. Every
            // property accessor is given the result, and a non-null result forces Serialize to
            // rebuild.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);

        }

        /// <summary>
        /// Byte size of each property by index: four Int32 values of 4 bytes each. Being static, it
        /// is initialized before the constructor reads it.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4 };

        /// <summary>
        /// Getter and setter both address slot 0. Each property below uses its own index, which
        /// must equal the formatter's.
        /// </summary>
        public override System.Int32 Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override System.Int32 Daily_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override System.Int32 Slot_Oder
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override System.Int32 Open_Daily_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }
        /// <summary>
        /// Looks only at the tracker; Serialize also checks __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Any tracked edit or extra fixed bytes mean the original slice cannot be reused.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {

                var startOffset = offset;
                // Same 24-byte header as the formatter.
                offset += 4 + 4 + 4 * (3 + 1); // size, last-index, property offsets
                // Each call writes one Int32, sourced from the slice, the extra bytes and the
                // tracker, at the next offset, and records it in that index's slot.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);

            }
            else
            {
                // Nothing changed, so the original bytes, header included, are copied as they are.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset); ;
            }
        }
    }
}
