/*
 * Converts Daily_MonsterGroupList objects to and from a length-prefixed binary record with one
 * property, DataList at index 0, which holds a list of Daily_MonsterGroup. Serialize writes plain
 * objects field by field. Deserialize returns a Daily_MonsterGroupListObjectSegment that reaches
 * the list through the original buffer instead of copying it out. When that segment is serialized
 * again, it copies its bytes unchanged unless its child tracker reports an edit or extra fixed
 * bytes exist; in either case it rebuilds the record.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Daily_MonsterGroupListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Daily_MonsterGroupList>
         where TTypeResolver : ITypeResolver, new()
    {

        public Daily_MonsterGroupListFormatter()
        {
        }

        /// <summary>
        /// Null means there is no fixed length, because the list's size depends on its contents.
        /// </summary>
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_MonsterGroupList value)
        {

            // Segments made by Deserialize write themselves, so an unedited one can be copied
            // straight from its buffer. A null value fails this cast and reaches the next check.
            var proxy = value as IZeroFormatterSegment;
            if (proxy != null)
            {
                return proxy.Serialize(ref bytes, offset);
            }

            // Null is stored as a size of -1 and takes exactly 4 bytes.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;

            // Reserves 12 bytes for the total size, the last property index and the offset slot
            // for index 0. They are filled in after the data is written.
            offset += 4 + 4 + 4; // size, last-index, property offset
            // Writes the list after the header and records its position in slot 0, relative to
            // startOffset.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Daily_MonsterGroup>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);

        }

        public override global::Model.Daily_MonsterGroupList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {

            // The first int is the total record size. A value of -1 marks null, and the 4 bytes
            // read are reported as consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps byteSize bytes from offset without decoding the list.
            return new Daily_MonsterGroupListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// type: Daily_MonsterGroupList
    /// </summary>
    public class Daily_MonsterGroupListObjectSegment<TTypeResolver> : global::Model.Daily_MonsterGroupList, IZeroFormatterSegment
         where TTypeResolver : ITypeResolver, new()
    {

        /// <summary>
        /// Slice of the source buffer that GetBufferReference returns and that DirectCopyAll copies
        /// when nothing changed.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Daily_MonsterGroup>> _DataList_cacheSegment;
        public override System.Collections.Generic.List<global::Model.Daily_MonsterGroup> DataList { get { return _DataList_cacheSegment.Value; } set { _DataList_cacheSegment.Value = value; } }

        public Daily_MonsterGroupListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var parentBytes = originalBytes.Array;
            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // Second header int: the last property index stored in the data.
            __binaryLastIndex = BinaryUtil.ReadInt32(ref parentBytes, originalBytes.Offset + 4);

            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);


            // Finds the list's bytes through slot 0 and wraps them in a CacheSegment, which
            // DataList reads and writes through.
            this._DataList_cacheSegment = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Daily_MonsterGroup>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// One entry, 0, for the list at index 0. Static fields are set before any constructor
        /// runs, so the constructor above can use it.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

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
            // Rebuilds when edits or extra fixed bytes exist. Otherwise the stored bytes still
            // encode this object.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {

                var startOffset = offset;
                offset += 4 + 4 + 4; // size, last-index, property offset
                // Passed by ref so the helper can update the field.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Daily_MonsterGroup>>(ref targetBytes, startOffset, offset, 0, ref this._DataList_cacheSegment);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);

            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset); ;
            }
        }
    }
}
