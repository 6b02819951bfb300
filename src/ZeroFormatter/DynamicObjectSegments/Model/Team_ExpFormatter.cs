/*
 * Converts Team_Exp_Info to and from an object layout made of a 4-byte total size, a 4-byte last
 * field index, one 4-byte slot per field index, and then three Int32 fields at indexes 0 to 2.
 * Deserialize does not copy any fields. Instead it wraps the bytes in Team_Exp_InfoObjectSegment,
 * whose properties read and write that buffer by index through ObjectSegmentHelper. The segment's
 * own Serialize copies the buffer as is when nothing is dirty and no extra bytes exist, and
 * otherwise rebuilds the same layout the formatter writes.
 */
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    // ZeroFormatter.DynamicObjectSegments.Model.Team_Exp_InfoFormatter

    public class Team_Exp_InfoFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Team_Exp_Info> where TTypeResolver : ITypeResolver, new()
    {
        public Team_Exp_InfoFormatter() {}

        /// <summary>
        /// Null marks the length as not fixed: a null value writes 4 bytes, while any other value
        /// writes a header plus its fields.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Team_Exp_Info value)
        {
            // A value that is already backed by a segment, such as one returned by Deserialize,
            // serializes itself, so it may copy its original bytes instead of rebuilding them.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            
            // Null is written as a size of -1, which Deserialize turns back into null with
            // byteSize 4.
            if (value == null) {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            {
                var startOffset = offset;
                // Skips the header, which holds 8 bytes for size and last index plus a 4-byte slot
                // for each of the 3 field indexes, so field data starts at startOffset + 20.
                offset += 8 + 4 * 3;


                // Each call writes one field at its index relative to startOffset and returns the
                // bytes written, which moves offset past it. Indexes 0 to 2 fix the layout and
                // must match those the object segment reads. If each Int32 takes 4 bytes, as
                // __elementSizes lists, the object ends at startOffset + 32.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Team_Level);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Team_Exp);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Stamina_Token_Max);

                // WriteSize gets the start, the end and the last index 2, and its return value is
                // the byte count that Serialize reports.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 2);
            }
        }

        public override global::Model.Team_Exp_Info Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is the object's total size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1) {
                byteSize = 4;
                return null;
            }

            // The segment refers to the caller's array instead of copying it, so later changes to
            // those bytes show through its properties.
            return new Model.Team_Exp_InfoObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Exposes Team_Exp_Info as a view over serialized bytes, with each property overridden to
    /// access the buffer, and uses a child tracker whose IsDirty decides whether Serialize can copy
    /// or must rebuild.
    /// </summary>
    public class Team_Exp_InfoObjectSegment<TTypeResolver> : global::Model.Team_Exp_Info, IZeroFormatterSegment where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;

        readonly byte[] __extraFixedBytes;

        public Team_Exp_InfoObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The second header Int32 is the last field index stored in the bytes, and it is
            // passed to every field access alongside the field's own index.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);

            // Built from the stored last index, this type's last index 2 and the per-field sizes.
            // When it is null and the tracker is not dirty, Serialize copies the original bytes
            // directly.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 2, __elementSizes);
        }

        /// <summary>
        /// Byte size of each fixed-length field by index, here three 4-byte Int32 values.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{4,4,4};

        public override System.Int32 Team_Level { get{ return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set{ ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }
    
        public override System.Int32 Team_Exp { get{ return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set{ ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }
    
        public override System.Int32 Stamina_Token_Max { get{ return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); } set{ ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Fast path that reuses the original bytes exactly. Otherwise the method rewrites the
            // 20-byte header and each field, passing the buffer, the extra bytes and the tracker
            // so that the output keeps the formatter's index layout.
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
            
            var startOffset = offset;
            offset += 8 + 4 * 3;


            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
    
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
    
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

            return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 2);
        }
    }
}
