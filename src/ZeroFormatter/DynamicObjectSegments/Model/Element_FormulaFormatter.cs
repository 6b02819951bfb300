/*
 * Converts Element_Formula records, four Int32 properties at indices 0 to 3, to and from a binary
 * layout: total size, last index, an offset table, then the values. Serialize handles plain
 * objects and lets segments write themselves. Deserialize returns an Element_FormulaObjectSegment,
 * whose property accessors go through ObjectSegmentHelper against the source slice, the extra
 * fixed bytes and a child tracker. That segment's Serialize either copies its original bytes or,
 * after edits or when extra fixed bytes exist, writes every property again.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Element_FormulaFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Element_Formula>
         where TTypeResolver : ITypeResolver, new()
    {

        public Element_FormulaFormatter()
        {
        }

        /// <summary>
        /// Reports no fixed length; the record includes a header as well as the four values.
        /// </summary>
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Element_Formula value)
        {

            // A segment from Deserialize serializes itself. A null value fails the cast and
            // reaches the null branch.
            var proxy = value as IZeroFormatterSegment;
            if (proxy != null)
            {
                return proxy.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is written as -1 in the size field and uses 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;

            // 4 + 4 + 4 * (3 + 1) = 24 header bytes: size, last index and four offset slots. Four
            // 4-byte values follow, so the record ends at byte 40.
            offset += 4 + 4 + 4 * (3 + 1); // size, last-index, property offsets
            // Indices 0 to 3 set the binary order and must match the segment's accessors and
            // __elementSizes.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Attacker_Element);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Attacked_Element);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 3, value.Damage_Percent);
            // Writes total size and last index 3 into the header reserved above.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);

        }

        public override global::Model.Element_Formula Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {

            // A size of -1 marks null, with 4 bytes consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Values stay in the buffer and are read per property access.
            return new Element_FormulaObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// type: Element_Formula
    /// </summary>
    public class Element_FormulaObjectSegment<TTypeResolver> : global::Model.Element_Formula, IZeroFormatterSegment
         where TTypeResolver : ITypeResolver, new()
    {

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last index stored in the data, which need not be 3.
        /// </summary>
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        public Element_FormulaObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var parentBytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // A child of the caller's tracker, so this segment's edits can be detected.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // The last property index is the int right after the size.
            __binaryLastIndex = BinaryUtil.ReadInt32(ref parentBytes, originalBytes.Offset + 4);

            // Uses the stored last index, this type's last index 3 and the per-index sizes. The
            // result goes to every accessor, and when it is non-null Serialize rebuilds.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);

        }

        /// <summary>
        /// Four entries of 4 bytes, one per Int32 property. Being static, it is ready before any
        /// constructor call.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4 };

        /// <summary>
        /// Reads and writes slot 0. Each following property uses its own slot number in both
        /// accessors.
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

        public override System.Int32 Attacker_Element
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

        public override System.Int32 Attacked_Element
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

        public override System.Int32 Damage_Percent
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
        /// True when the child tracker has no recorded edit.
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
            // Extra fixed bytes or a tracked edit mean the record must be rewritten.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {

                var startOffset = offset;
                // Reserves the same 24-byte header.
                offset += 4 + 4 + 4 * (3 + 1); // size, last-index, property offsets
                // Writes one 4-byte value per index at the next offset, given the slice, extra
                // bytes and tracker, and fills that index's offset slot.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker);
                // Last index 3 goes into the header with the final size.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);

            }
            else
            {
                // Unchanged, so the original slice is copied whole.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset); ;
            }
        }
    }
}
