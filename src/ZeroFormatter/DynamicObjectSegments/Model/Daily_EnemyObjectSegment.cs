/*
 * Gives lazy read and write access to a serialized Daily_Enemy laid out as 25 indexed elements.
 * The int Daily_Idx is at index 0, each Monster_Group_Expose_n string is at odd index 2n − 1, and
 * each Monster_Group_Idx_n int is at even index 2n. The int properties read and write through
 * ObjectSegmentHelper against the original bytes or __extraFixedBytes. Each string lives in its
 * own CacheSegment, built once in the constructor. All of them are handed one child DirtyTracker,
 * and Serialize checks it and __extraFixedBytes to either copy the original bytes unchanged or
 * rewrite every element in index order under a 108-byte header.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter.Comparers;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Daily_EnemyObjectSegment<TTypeResolver> : global::Model.Daily_Enemy, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// One size per element index: 4 for each int at an even index, 0 for each variable-length
        /// string at an odd index, 25 entries covering indexes 0 to 24. The order must match the
        /// indexes used by the properties and by Serialize.
        /// </summary>
        static readonly int[] __elementSizes = new int[] {4,0,4,0,4,0,4,0,4,0,4,0,4,0,4,0,4,0,4,0,4,0,4,0,4};

        /// <summary>
        /// The whole serialized object, header included; GetBufferReference returns it and the
        /// direct-copy path copies it.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Highest element index present in the source bytes, read from the second header int; the
        /// fixed getters, setters and the extra-bytes check are all measured against it.
        /// </summary>
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
      
        /// <summary>
        /// Each string field holds one odd-indexed element, starting from that element's bytes in
        /// the original slice; Serialize passes each one by ref to write its current value.
        /// </summary>
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_1;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_2;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_3;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_4;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_5;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_6;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_7;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_8;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_9;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_10;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_11;
        CacheSegment<TTypeResolver, string> _Monster_Group_Expose_12;

        public Daily_EnemyObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // CreateChild runs once and its result goes to both the field and the parameter; every
            // CacheSegment and fixed-property call below uses this same child tracker, whose
            // IsDirty flag CanDirectCopy and Serialize read.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The header holds the total size at Offset and the last index at Offset + 4.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 24 is the highest index this type defines. The helper compares it with
            // __binaryLastIndex using __elementSizes, and a non-null result forces Serialize to
            // rebuild.
            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 24, __elementSizes);
      
            // Strings sit only at odd indexes: Expose_1 at 1, Expose_2 at 3, and so on up to
            // Expose_12 at 23, that is 2n − 1 for Expose_n.
            _Monster_Group_Expose_1 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_2 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_3 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_4 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 7, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_5 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 9, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_6 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 11, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_7 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 13, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_8 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 15, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_9 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 17, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_10 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 19, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_11 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 21, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_12 = new CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 23, __binaryLastIndex, __tracker));
        }

        public override int Daily_Idx
        {
            get
            {
                // Daily_Idx is element 0, a 4-byte int with no cached copy, so each get goes back
                // to the buffer or the extra fixed bytes.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // The new value is written through the helper with the tracker, so it lives in the
                // byte storage rather than in a field of this class.
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 1; get and set both go through _Monster_Group_Expose_1, which Serialize writes
        /// at index 1.
        /// </summary>
        public override string Monster_Group_Expose_1
        {
            get
            {
                return _Monster_Group_Expose_1.Value;
            }
            set
            {
                
                _Monster_Group_Expose_1.Value = value;
            }
        }

        /// <summary>
        /// Element 2, the int after Expose_1; set writes through SetFixedProperty at index 2 and
        /// leaves the string caches alone.
        /// </summary>
        public override int Monster_Group_Idx_1
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 3, held by _Monster_Group_Expose_2.
        /// </summary>
        public override string Monster_Group_Expose_2
        {
            get
            {
                return _Monster_Group_Expose_2.Value;
            }
            set
            {
                
                _Monster_Group_Expose_2.Value = value;
            }
        }

        /// <summary>
        /// Element 4, following the 2n rule for Idx_n with n = 2.
        /// </summary>
        public override int Monster_Group_Idx_2
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 5, held by _Monster_Group_Expose_3 (2 × 3 − 1 = 5).
        /// </summary>
        public override string Monster_Group_Expose_3
        {
            get
            {
                return _Monster_Group_Expose_3.Value;
            }
            set
            {
                
                _Monster_Group_Expose_3.Value = value;
            }
        }

        /// <summary>
        /// Element 6, read and written as a 4-byte int at that index.
        /// </summary>
        public override int Monster_Group_Idx_3
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 7, held by _Monster_Group_Expose_4.
        /// </summary>
        public override string Monster_Group_Expose_4
        {
            get
            {
                return _Monster_Group_Expose_4.Value;
            }
            set
            {
                
                _Monster_Group_Expose_4.Value = value;
            }
        }

        /// <summary>
        /// Element 8, twice the suffix 4, like every Idx property.
        /// </summary>
        public override int Monster_Group_Idx_4
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 9, held by _Monster_Group_Expose_5.
        /// </summary>
        public override string Monster_Group_Expose_5
        {
            get
            {
                return _Monster_Group_Expose_5.Value;
            }
            set
            {
                
                _Monster_Group_Expose_5.Value = value;
            }
        }

        /// <summary>
        /// Element 10, a fixed int at index 10.
        /// </summary>
        public override int Monster_Group_Idx_5
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 11, held by _Monster_Group_Expose_6.
        /// </summary>
        public override string Monster_Group_Expose_6
        {
            get
            {
                return _Monster_Group_Expose_6.Value;
            }
            set
            {
                
                _Monster_Group_Expose_6.Value = value;
            }
        }

        /// <summary>
        /// Element 12, a fixed int at index 12.
        /// </summary>
        public override int Monster_Group_Idx_6
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 13, held by _Monster_Group_Expose_7.
        /// </summary>
        public override string Monster_Group_Expose_7
        {
            get
            {
                return _Monster_Group_Expose_7.Value;
            }
            set
            {
                
                _Monster_Group_Expose_7.Value = value;
            }
        }

        /// <summary>
        /// Element 14, a fixed int at index 14.
        /// </summary>
        public override int Monster_Group_Idx_7
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 15, held by _Monster_Group_Expose_8.
        /// </summary>
        public override string Monster_Group_Expose_8
        {
            get
            {
                return _Monster_Group_Expose_8.Value;
            }
            set
            {
                
                _Monster_Group_Expose_8.Value = value;
            }
        }

        /// <summary>
        /// Element 16, a fixed int at index 16.
        /// </summary>
        public override int Monster_Group_Idx_8
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 17, held by _Monster_Group_Expose_9.
        /// </summary>
        public override string Monster_Group_Expose_9
        {
            get
            {
                return _Monster_Group_Expose_9.Value;
            }
            set
            {
                
                _Monster_Group_Expose_9.Value = value;
            }
        }

        /// <summary>
        /// Element 18, a fixed int at index 18.
        /// </summary>
        public override int Monster_Group_Idx_9
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 19, held by _Monster_Group_Expose_10.
        /// </summary>
        public override string Monster_Group_Expose_10
        {
            get
            {
                return _Monster_Group_Expose_10.Value;
            }
            set
            {
                
                _Monster_Group_Expose_10.Value = value;
            }
        }

        /// <summary>
        /// Element 20, a fixed int at index 20.
        /// </summary>
        public override int Monster_Group_Idx_10
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 21, held by _Monster_Group_Expose_11.
        /// </summary>
        public override string Monster_Group_Expose_11
        {
            get
            {
                return _Monster_Group_Expose_11.Value;
            }
            set
            {
                
                _Monster_Group_Expose_11.Value = value;
            }
        }

        /// <summary>
        /// Element 22, a fixed int at index 22.
        /// </summary>
        public override int Monster_Group_Idx_11
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Element 23, the last string, held by _Monster_Group_Expose_12.
        /// </summary>
        public override string Monster_Group_Expose_12
        {
            get
            {
                return _Monster_Group_Expose_12.Value;
            }
            set
            {
                
                _Monster_Group_Expose_12.Value = value;
            }
        }

        /// <summary>
        /// Element 24, the highest index, matching the 24 passed to CreateExtraFixedBytes and
        /// WriteSize.
        /// </summary>
        public override int Monster_Group_Idx_12
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// True while the shared tracker is not dirty; unlike Serialize, it does not look at
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original slice itself; ArraySegment points at the same array the segment
        /// reads from.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when extra fixed bytes exist or the tracker is dirty; otherwise the original
            // bytes are copied as they are.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // Reserve a 108-byte header: 4 for size, 4 for last index and 4 per slot for 25
                // elements, 8 + 4 × 25 = 108. Element data starts right after it.
                offset += 108;
                
                // Elements are written in index order 0 to 24, alternating ints taken from the
                // source or extra bytes with strings taken from the caches. Each call returns its
                // byte count, which moves offset to where the next element starts.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 1, ref _Monster_Group_Expose_1);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref _Monster_Group_Expose_2);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 5, ref _Monster_Group_Expose_3);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 7, ref _Monster_Group_Expose_4);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 9, ref _Monster_Group_Expose_5);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 11, ref _Monster_Group_Expose_6);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 13, ref _Monster_Group_Expose_7);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 15, ref _Monster_Group_Expose_8);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 17, ref _Monster_Group_Expose_9);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 18, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 19, ref _Monster_Group_Expose_10);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 20, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 21, ref _Monster_Group_Expose_11);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 22, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 23, ref _Monster_Group_Expose_12);
                // Index 24 is the last element, so after this call offset marks the end of the
                // object.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 24, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
          
                // WriteSize fills the reserved header from startOffset, offset and the last index
                // 24, and its result is returned as the byte count.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 24);
            }
            else
            {
                // The original slice, header included, is copied to targetBytes at offset.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

    }
}
