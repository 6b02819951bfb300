/*
 * Converts Reset_Time_TableList, whose single member is the DataList list of Reset_Time_Table, to
 * a length-prefixed record and back. The layout and the null encoding (-1) match the single-row
 * formatter. Deserialize returns a Reset_Time_TableListObjectSegment over the record's bytes. That
 * segment exposes DataList through a CacheSegment and copies the original bytes on Serialize while
 * nothing has been changed.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Reset_Time_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Reset_Time_TableList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Reset_Time_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Reset_Time_TableList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                int startOffset = offset;
                // Header for one member: 4 size + 4 last index + one 4-byte slot = 12.
                offset += 12;

                // The list is written through the resolver's formatter for List<Reset_Time_Table>,
                // and that formatter handles each element.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Reset_Time_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }
        public override global::Model.Reset_Time_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // The segment is limited to the byteSize bytes that start at offset.
            return new Reset_Time_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Reset_Time_TableListObjectSegment<TTypeResolver> : global::Model.Reset_Time_TableList, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;

        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;

        readonly byte[] __extraFixedBytes;

        CacheSegment<TTypeResolver, List<global::Model.Reset_Time_Table>> _DataList;

        /// <summary>
        /// A single 0 entry, because the list has no fixed size.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        public Reset_Time_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);

            // Compares the binary's last index with this type's last index, 0; a non-null result
            // forces a rebuild in Serialize.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            // The list's byte range is wrapped with the shared tracker, so assigning DataList
            // marks the segment dirty.
            _DataList = new CacheSegment<TTypeResolver, List<global::Model.Reset_Time_Table>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override List<global::Model.Reset_Time_Table> DataList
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
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild path: a 12-byte header, then the list from the CacheSegment, then the size
            // and last index 0.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                int startOffset = offset;
                offset += 12;

                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Reset_Time_Table>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Unchanged: the original bytes are copied directly.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

}
