/*
 * Converts Team_Exp_InfoList, whose only field is a List of Team_Exp_Info at index 0, to and from
 * an object layout of total size, last index, one 4-byte slot and then the list data. The list is
 * written through whatever formatter the resolver supplies for List<Team_Exp_Info>. Deserialize
 * wraps the bytes in Team_Exp_InfoListObjectSegment, which holds the list in a CacheSegment built
 * from the field's byte range. That segment's Serialize either copies the original bytes or
 * rewrites the header and then writes the list through SerializeCacheSegment.
 */
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    // ZeroFormatter.DynamicObjectSegments.Model.Team_Exp_InfoListFormatter

    public class Team_Exp_InfoListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Team_Exp_InfoList> where TTypeResolver : ITypeResolver, new()
    {
        public Team_Exp_InfoListFormatter() {}

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Team_Exp_InfoList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            
            if (value == null) {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            {
                var startOffset = offset;
                // The header is 8 bytes plus one 4-byte slot for index 0, so list data begins at
                // startOffset + 12.
                offset += 8 + 4 * 1;


                // The list's byte count comes from the resolver's formatter, so this object's
                // length is not fixed, which matches the null from GetLength.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Team_Exp_Info>>(ref bytes, startOffset, offset, 0, value.DataList);

                // The last index is 0 because the type has a single field.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }

        public override global::Model.Team_Exp_InfoList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // A size of -1 means null, and only the 4 size bytes were consumed.
            if (byteSize == -1) {
                byteSize = 4;
                return null;
            }

            return new Model.Team_Exp_InfoListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Team_Exp_InfoListObjectSegment<TTypeResolver> : global::Model.Team_Exp_InfoList, IZeroFormatterSegment where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;

        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Holds one entry for the single field index, left at its default 0, and is passed to
        /// CreateExtraFixedBytes.
        /// </summary>
        static readonly int[] __elementSizes = new int[1];

        public Team_Exp_InfoListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);

        
            {
                // The list is not decoded here. CacheSegment receives the byte range of field 0,
                // located using the stored last index, and DataList then reads and writes through
                // its Value.
                this.__DataList = new CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Team_Exp_Info>>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
            }
            
            // Computed after __DataList is set, from the stored last index and this type's last
            // index 0.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
        }

        CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Team_Exp_Info>> __DataList;
        public override System.Collections.Generic.List<global::Model.Team_Exp_Info> DataList { get { return __DataList.Value; } set { __DataList.Value = value; } }
    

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
            // An unchanged object with no extra bytes is copied byte for byte.
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
            
            var startOffset = offset;
            offset += 8 + 4 * 1;


            {
                // __DataList is passed by ref, so the helper may replace the cached segment while
                // it writes the list at index 0.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Team_Exp_Info>>(ref targetBytes, startOffset, offset, 0, ref __DataList);
            }

            return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
        }
    }
}
