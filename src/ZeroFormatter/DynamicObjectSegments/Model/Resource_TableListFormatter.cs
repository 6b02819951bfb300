/*
 * Converts Resource_TableList, which holds one member DataList, a list of Resource_Table, to a
 * length-prefixed record and back. It follows the same layout as the other list formatters: a
 * 12-byte header, the list at index 0, and -1 for null. Deserialize returns a
 * Resource_TableListObjectSegment. That segment wraps DataList in a CacheSegment and copies the
 * original bytes directly until something is changed.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Resource_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Resource_TableList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Resource_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            // The size depends on the list contents.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Resource_TableList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                // A list that was deserialized earlier goes through its own Serialize, which may
                // copy its buffer directly.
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
                // 4 for size, 4 for last index and one slot for the single member.
                offset += 12;

                // The elements are written by the resolver's List<Resource_Table> formatter; rows
                // that are still segments can serialize themselves there.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Resource_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }
        public override global::Model.Resource_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Hands the segment exactly byteSize bytes, starting at the record's size field.
            return new Resource_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Resource_TableListObjectSegment<TTypeResolver> : global::Model.Resource_TableList, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;

        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;

        readonly byte[] __extraFixedBytes;

        CacheSegment<TTypeResolver, List<global::Model.Resource_Table>> _DataList;

        /// <summary>
        /// The list member has no fixed size, so its entry is 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        public Resource_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The header's second int32 is the binary's last member index.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);

            // Last index 0; a non-null result makes Serialize rebuild.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            // The list's byte range is wrapped in a CacheSegment tied to this segment's tracker,
            // so replacing DataList marks the segment dirty.
            _DataList = new CacheSegment<TTypeResolver, List<global::Model.Resource_Table>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override List<global::Model.Resource_Table> DataList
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
            // Rebuilds when DataList was assigned or extra fixed bytes exist, and copies the
            // original bytes otherwise.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                int startOffset = offset;
                offset += 12;

                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Resource_Table>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

}
