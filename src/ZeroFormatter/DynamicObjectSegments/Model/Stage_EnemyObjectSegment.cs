/*
 * Provides lazy binary views over two model types. Each segment class keeps its serialized byte
 * range, reads members out of it on demand, and routes every write through one dirty tracker.
 * Stage_EnemyListFormatter either wraps a size-prefixed range in a Stage_EnemyListObjectSegment on
 * Deserialize, or writes a header plus DataList on Serialize. Each segment's Serialize copies its
 * original bytes unchanged when the tracker is clean and no extra fixed storage exists. Otherwise
 * it rebuilds the header and every member in index order, so the result depends on edits made
 * before Serialize is called.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// A Stage_Enemy backed by a byte range of 26 indexed members, 0 to 25. The int and byte
    /// members sit at 0, 1 and the odd indices 3 to 25, and the string members at the even indices
    /// 2 to 24, matching the size table at the end of the class.
    /// </summary>
    public class Stage_EnemyObjectSegment<TTypeResolver> : global::Model.Stage_Enemy, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Kept whole and never sliced, so the copy branch of Serialize and GetBufferReference see
        /// the same range the constructor read its header from.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// This single tracker is passed to every fixed getter and setter and to every cache
        /// segment, and its IsDirty decides whether Serialize rebuilds or copies.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The highest member index the stored bytes hold, read from the header. It is passed with
        /// every fixed access so the helpers can compare a member's index against what the data
        /// actually contains.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from the stored last index, the schema's last index 25 and __elementSizes.
        /// Whenever it is non-null, Serialize takes the rebuild branch even if nothing was edited.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One cache per string member, each bound to the slice for its index: Expose_1 at 2,
        /// Expose_2 at 4, and so on up to Expose_12 at 24.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_1;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_2;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_3;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_4;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_5;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_6;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_7;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_8;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_9;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_10;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_11;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_12;
        /// <summary>
        /// The order inside the constructor matters: __tracker and __binaryLastIndex must be set
        /// before the cache segments are built, because every GetSegment call takes both.
        /// </summary>
        public Stage_EnemyObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            // A local copy of the array is needed because ReadInt32 takes it by ref, and a
            // property such as ArraySegment.Array cannot be passed by ref.
            var __bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // Creates a child of the caller's tracker and stores it. Reassigning the parameter
            // only affects the rest of this constructor.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The stored last index sits in the four bytes right after the start of the range.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, (originalBytes.Offset + 4));

            // 25 is the highest index this type defines. __elementSizes gives each member's width:
            // 4 for int, 1 for byte and 0 for strings.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 25, __elementSizes);
            // GetSegment receives __binaryLastIndex along with the member index, so the helper can
            // check each index against the stored data before slicing.
            _Monster_Group_Expose_1 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_2 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_3 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 6, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_4 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 8, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_5 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 10, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_6 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 12, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_7 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 14, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_8 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 16, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_9 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 18, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_10 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 20, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_11 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 22, __binaryLastIndex, __tracker));
            _Monster_Group_Expose_12 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 24, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Index 0, a 4-byte int. Nothing is cached here: each get reads through the helper from
        /// the original bytes or __extraFixedBytes, and each set passes the value, index and
        /// tracker to the helper.
        /// </summary>
        public override int Stage_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 1, one byte wide. The 1 at position 1 of __elementSizes and the byte type used in
        /// Serialize must stay in step with this type.
        /// </summary>
        public override byte Battle_Mode_Type_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, byte>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, byte>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Reads and writes go through the cache segment for index 2 rather than the raw bytes, so
        /// an assigned string is held by the cache until Serialize writes it out.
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
        /// Index 3. Each int sits right after the string it pairs with, so Idx_n is at 2n+1 and
        /// Expose_n at 2n; for n = 12 that gives 25 and 24.
        /// </summary>
        public override int Monster_Group_Idx_1
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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

        public override int Monster_Group_Idx_2
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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

        public override int Monster_Group_Idx_3
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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

        public override int Monster_Group_Idx_4
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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

        public override int Monster_Group_Idx_5
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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

        public override int Monster_Group_Idx_6
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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

        public override int Monster_Group_Idx_7
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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

        public override int Monster_Group_Idx_8
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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

        public override int Monster_Group_Idx_9
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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

        public override int Monster_Group_Idx_10
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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

        public override int Monster_Group_Idx_11
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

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
        /// Index 25 is the last index. It is the same 25 given to CreateExtraFixedBytes and
        /// WriteSize, and it fixes the 26 offset slots counted in the 112-byte header, so all of
        /// these move together.
        /// </summary>
        public override int Monster_Group_Idx_12
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Reports only the tracker state: true while nothing has marked it dirty.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original ArraySegment, which refers to the same backing array, so bytes seen
        /// through it are this object's own bytes.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Returns the number of bytes written at offset. targetBytes is passed by ref, so the
        /// helpers may hand back a different array.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when extra fixed storage exists, so those members reach the output, or when
            // the tracker is dirty. Only an unedited object whose stored data needed no extra
            // storage takes the copy branch.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;

                // Reserves the header: 4 bytes of size, 4 of last index and 4 per offset slot for
                // indices 0 to 25, giving 8 + 26 × 4 = 112. The members are then written after it.
                offset += 112;
                // Members must be written in ascending index order. Each call gets __startOffset
                // and its index so its position can be tied to the record start. Fixed members
                // take their value from the original bytes or __extraFixedBytes.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, byte>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // String members are written from their cache segment, which is passed by ref so
                // the helper can work on the field itself.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 2, ref _Monster_Group_Expose_1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 4, ref _Monster_Group_Expose_2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 6, ref _Monster_Group_Expose_3);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 8, ref _Monster_Group_Expose_4);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 10, ref _Monster_Group_Expose_5);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 12, ref _Monster_Group_Expose_6);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 14, ref _Monster_Group_Expose_7);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 15, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 16, ref _Monster_Group_Expose_8);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 17, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 18, ref _Monster_Group_Expose_9);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 19, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 20, ref _Monster_Group_Expose_10);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 21, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 22, ref _Monster_Group_Expose_11);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 23, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 24, ref _Monster_Group_Expose_12);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 25, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // Writes the size and the last index 25 into the reserved header, measured from
                // __startOffset to the final offset. Its result is this call's byte count.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 25);
            }
            else
            {
                // Unedited data is copied byte for byte from the original range at offset.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

        /// <summary>
        /// The width in bytes of each member by index, with 0 marking variable-length strings; the
        /// 26 entries cover indices 0 to 25. For example, entry 1 is 1 for Battle_Mode_Type_Idx and
        /// entry 2 is 0 for Monster_Group_Expose_1.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 1, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4 };
    }


    /// <summary>
    /// Writes and reads Stage_EnemyList records, whose only member is DataList at index 0.
    /// </summary>
    public class Stage_EnemyListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Stage_EnemyList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Stage_EnemyListFormatter()
        {
        }

        /// <summary>
        /// Null marks a variable-length encoding; the size is carried instead in the first four
        /// bytes of each record.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_EnemyList value)
        {
            // An object that came from Deserialize is already a segment and serializes itself,
            // which can copy its original bytes instead of re-encoding the list.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is stored as a bare size of -1 in four bytes, the marker that Deserialize
            // checks for.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                var __startOffset = offset;

                // The 12-byte header holds the size, the last index and one offset slot for index
                // 0: 4 + 4 + 1 × 4.
                offset += 12;

                // DataList is encoded by the formatter the resolver provides for
                // List<Stage_Enemy>, and its position is tied to index 0.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Enemy>>(ref bytes, __startOffset, offset, 0, value.DataList);
                // The last index is 0 because the list type has a single member.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
            }
        }

        public override global::Model.Stage_EnemyList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is both the record's total size and the null marker. On -1, byteSize
            // is forced to 4 so the caller moves past just that marker.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Nothing is decoded here: the returned segment wraps exactly byteSize bytes from
            // offset and leaves DataList to its cache segment.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Stage_EnemyListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// A Stage_EnemyList backed by its serialized bytes, with DataList held in a cache segment over
    /// index 0.
    /// </summary>
    public class Stage_EnemyListObjectSegment<TTypeResolver> : global::Model.Stage_EnemyList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Enemy>> _DataList;

        public Stage_EnemyListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Uses the same header layout as the enemy segment. For input from Deserialize, the
            // range starts at the size field, so the last index sits right after it.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, (originalBytes.Offset + 4));

            // The schema's last index here is 0, and __elementSizes holds a single 0 because
            // DataList is variable length.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Wraps the stored bytes for index 0 in a cache segment bound to this object's
            // tracker.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Enemy>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Every access goes through _DataList, so a list assigned here is the value
        /// SerializeCacheSegment later writes.
        /// </summary>
        public override System.Collections.Generic.List<global::Model.Stage_Enemy> DataList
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

        /// <summary>
        /// Reports only the tracker state, as the enemy segment does.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds only when extra fixed storage exists or the tracker is dirty; otherwise it
            // falls to the byte copy below.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;

                // Uses the same 12-byte header the formatter writes, so both write paths give the
                // same layout.
                offset += 12;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Enemy>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);

                // Closes the header with the last index 0 and returns the total written from
                // __startOffset.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

        /// <summary>
        /// A single entry for index 0, with width 0 for the variable-length list.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
    }
}
