/*
 * Converts Resource_Table, eight members made of two strings and six int32 counts, to a
 * length-prefixed record and back. Serialize writes a header with the size and last index, then
 * one offset slot per member, then the members in index order 0–7. Deserialize wraps the record's
 * bytes in a Resource_TableObjectSegment. In that segment, the int32 members are read and written
 * by index through ObjectSegmentHelper, and the two strings go through CacheSegments. All of them
 * share one child DirtyTracker, whose state decides whether Serialize copies the original bytes or
 * rebuilds them.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Resource_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Resource_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Resource_TableFormatter()
        {
        }

        /// <summary>
        /// The two string members make the size vary, so there is no fixed length.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Resource_Table value)
        {
            // A deserialized segment serializes itself, so unchanged data can be copied as it is.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A null value becomes a single int32 of -1, which takes 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                int startOffset = offset;
                // Header for eight members: 8 + 8 × 4 = 40 bytes before the first value.
                offset += 40;

                // The index argument must match the member order that the segment reads back (0
                // ResourceName … 7 Res_AssetBundle_Name); changing the order or the indexes breaks
                // reading of stored data.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 0, value.ResourceName);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.High_Count);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.High_ExtendCount);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Normal_Count);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Normal_ExtendCount);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Low_Count);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Low_ExtendCount);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 7, value.Res_AssetBundle_Name);
                // Writes 7, the last member index, into the header and returns the record length.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 7);
            }
        }
        public override global::Model.Resource_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 marks null; any other value is the total record length.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            return new Resource_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Resource_TableObjectSegment<TTypeResolver> : global::Model.Resource_Table, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;

        readonly DirtyTracker __tracker;

        /// <summary>
        /// The last index stored in the record; ObjectSegmentHelper uses it when locating each
        /// member.
        /// </summary>
        readonly int __binaryLastIndex;

        /// <summary>
        /// Non-null only as decided by CreateExtraFixedBytes from the binary's last index against
        /// 7. When set, a rebuild is required.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        CacheSegment<TTypeResolver, System.String> _ResourceName;
        CacheSegment<TTypeResolver, System.String> _Res_AssetBundle_Name;

        /// <summary>
        /// Sizes by member index: 0 for the two strings at 0 and 7, and 4 for each of the six
        /// int32s at 1–6.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0, 4, 4, 4, 4, 4, 4, 0 };

        public Resource_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);

            // 7 is this type's last member index and must match the sizes table and the serialize
            // calls.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 7, __elementSizes);

            // Each string gets a CacheSegment over the byte range for its index (0 here, 7 next)
            // and shares __tracker, so a set marks the object dirty.
            _ResourceName = new CacheSegment<TTypeResolver, System.String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
            _Res_AssetBundle_Name = new CacheSegment<TTypeResolver, System.String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 7, __binaryLastIndex, __tracker));
        }

        public override System.String ResourceName
        {
            get
            {
                return _ResourceName.Value;
            }
            set
            {
                _ResourceName.Value = value;
            }
        }
        public override global::System.Int32 High_Count
        {
            get
            {
                // The int32 getters differ only by index, 1–6. A getter reads from the original
                // bytes, or from __extraFixedBytes as the helper decides.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // Writes through the helper with the tracker, so the change is seen by
                // CanDirectCopy and Serialize.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 High_ExtendCount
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
        public override global::System.Int32 Normal_Count
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Normal_ExtendCount
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Low_Count
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Low_ExtendCount
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.String Res_AssetBundle_Name
        {
            get
            {
                return _Res_AssetBundle_Name.Value;
            }
            set
            {
                _Res_AssetBundle_Name.Value = value;
            }
        }
        /// <summary>
        /// False once any member has been set through this segment's tracker.
        /// </summary>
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
            // The rebuild writes all eight members in the formatter's order with a 40-byte header.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                int startOffset = offset;
                offset += 40;

                // Strings come from their CacheSegments, so a value that was assigned replaces the
                // original bytes.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 0, ref _ResourceName);
                // Fixed members are copied by index from the current stored value, either the
                // original bytes or the extra bytes.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 7, ref _Res_AssetBundle_Name);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 7);
            }
            else
            {
                // Clean path: the record is copied byte for byte.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

}
