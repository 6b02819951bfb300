/*
 * Converts Scenario_Bases, three int32 members (Idx, Scenario_Start and Scenario_End), to a
 * length-prefixed record and back. Serialize writes a size and last-index header, three offset
 * slots and the three values. Deserialize wraps the bytes in a Scenario_BasesObjectSegment. Every
 * member is fixed-size, so the segment has no CacheSegments: each property reads and writes by
 * index through ObjectSegmentHelper, with one child DirtyTracker deciding between a direct copy
 * and a rebuild.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Scenario_BasesFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Scenario_Bases>
        where TTypeResolver : ITypeResolver, new()
    {
        public Scenario_BasesFormatter()
        {
        }

        public override int? GetLength()
        {
            // Null even though all members are fixed-size; the null form (-1, 4 bytes) and the
            // full record differ in size.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Scenario_Bases value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is written as -1 and takes 4 bytes; Deserialize reads it back the same way.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                int startOffset = offset;
                // Header for three members: 8 + 3 × 4 = 20.
                offset += 20;

                // The indexes 0, 1 and 2 must match the indexes the segment's properties use.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Scenario_Start);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Scenario_End);
                // Records last index 2 and returns the bytes written; the layout is header plus
                // three values.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 2);
            }
        }
        public override global::Model.Scenario_Bases Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // The segment reads members from these byteSize bytes starting at offset.
            return new Scenario_BasesObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Scenario_BasesObjectSegment<TTypeResolver> : global::Model.Scenario_Bases, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;

        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;

        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// All three members are int32, so each entry is 4.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4 };

        public Scenario_BasesObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);

            // 2 is this type's last index. A record stored with a lower last index can give a
            // non-null result, which makes Serialize rebuild.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 2, __elementSizes);

        }

        public override global::System.Int32 Idx
        {
            get
            {
                // Reads member 0 by index, using the original bytes and the extra fixed bytes as
                // the helper decides.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // The setter goes through the tracker, so any set turns off the direct copy.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Scenario_Start
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Scenario_End
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public bool CanDirectCopy()
        {
            // True until a property setter marks the tracker dirty.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // The rebuild writes all three ints again under a 20-byte header.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                int startOffset = offset;
                offset += 20;

                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 2);
            }
            else
            {
                // The bytes are unchanged, so the original record is copied in one step.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

}
