/*
 * Maps Model.Underdungeon_BaseList, whose only member is DataList, a List of Underdungeon_Base, to
 * ZeroFormatter bytes and back. The formatter writes a 12-byte header followed by the list at
 * index 0, or a single -1 int for null. Deserialize wraps the byte range in an
 * Underdungeon_BaseListObjectSegment, whose DataList goes through a CacheSegment. That segment's
 * Serialize either copies the original bytes or rebuilds them with the same layout the formatter
 * uses.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Underdungeon_BaseListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Underdungeon_BaseList>
        where TTypeResolver : ITypeResolver, new()
    {


        public Underdungeon_BaseListFormatter()
        {
        }


        public override int? GetLength()
        {
            return null;
        }


        public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_BaseList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
                return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // The header has 3 slots of 4 bytes: the two leading ints plus one for index 0, so the
            // list starts at startOffset + 12.
            offset += 4 * 3;

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Underdungeon_Base>>(ref bytes, startOffset, offset, 0, value.DataList);

            // 0 is both the only index and the last one.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }


        public override global::Model.Underdungeon_BaseList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 means null; byteSize is then reset to 4, the width of the marker, so
            // the caller advances past it.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Underdungeon_BaseListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }


    public class Underdungeon_BaseListObjectSegment<TTypeResolver> : global::Model.Underdungeon_BaseList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// The list is the only member, so this is the only cache and the only thing a rebuild has
        /// to write.
        /// </summary>
        CacheSegment<TTypeResolver, List<global::Model.Underdungeon_Base>> _DataList;

        public Underdungeon_BaseListObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            byte[] bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // The declared last index is 0, matching the single entry in __elementSizes.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            this._DataList = new CacheSegment<TTypeResolver, List<global::Model.Underdungeon_Base>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }


        /// <summary>
        /// Size 0 marks the list as variable length.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]
        {
            0
        };

        public override List<global::Model.Underdungeon_Base> DataList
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
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when extra fixed bytes exist or the tracker is dirty; otherwise copy the
            // original range.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 4 * 3;

                // The list cache is passed by ref and written as index 0 after the 12-byte header.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Underdungeon_Base>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
