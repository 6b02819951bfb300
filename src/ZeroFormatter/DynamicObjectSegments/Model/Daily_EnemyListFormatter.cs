/*
 * Converts a Daily_EnemyList to a variable-length byte layout and back. Reading does not decode
 * anything: it wraps the buffer in a lazy segment object. Serialize does one of three things: it
 * hands off to an existing segment, writes a -1 null marker, or writes a 12-byte header followed
 * by element 0 (DataList). Deserialize reads the size and builds Daily_EnemyListObjectSegment over
 * exactly those bytes. That segment and its cached list share one child DirtyTracker, which
 * chooses between a raw copy and a rebuild when the segment is serialized.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter.Comparers;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Daily_EnemyListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_EnemyList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Daily_EnemyListFormatter()
        {
        }

        public override int? GetLength()
        {
            // Null reports no fixed size, so the size comes from each Serialize result instead.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_EnemyList value)
        {
            // A value produced by Deserialize is already a segment and writes itself, possibly as
            // a raw copy of its original bytes.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // Reserve 12 bytes of header: 4 for total size, 4 for last element index and 4 per
            // element slot; with only element 0 that is 8 + 4 × 1 = 12.
            offset += 12;
            
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Daily_Enemy>>(ref bytes, startOffset, offset, 0, value.DataList);
      
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Daily_EnemyList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // -1 is the null marker written above; byteSize becomes 4 so the caller skips just
            // that int.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // The segment gets a slice of exactly byteSize bytes and reads DataList from it on
            // demand.
            return new Daily_EnemyListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Daily_EnemyListObjectSegment<TTypeResolver> : global::Model.Daily_EnemyList, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Only element 0 exists, and its size 0 marks it as variable-length rather than a fixed
        /// int.
        /// </summary>
        static readonly int[] __elementSizes = new int[] {0};

        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
      
        CacheSegment<TTypeResolver, List<global::Model.Daily_Enemy>> _DataList;

        public Daily_EnemyListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // A non-null result sends Serialize down the rebuild path even when nothing is dirty.
            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
      
            _DataList = new CacheSegment<TTypeResolver, List<global::Model.Daily_Enemy>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override List<global::Model.Daily_Enemy> DataList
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
            // Rebuild with the same 12-byte header the formatter writes, taking DataList from its
            // cache.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Daily_Enemy>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
          
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Nothing changed, so the original slice is copied whole.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
