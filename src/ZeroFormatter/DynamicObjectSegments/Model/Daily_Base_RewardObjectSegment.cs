/*
 * Maps several reward and destroyer record types to and from a binary object layout that is read
 * lazily. Each type has a formatter that writes or reads it, and a segment subclass that overrides
 * the model's properties so they read and write straight in the source bytes. Deserialize reads
 * the leading size int and returns null for -1; otherwise it wraps the bytes in a segment without
 * parsing any field, and the segment's constructor reads the last field index from the second int.
 * Serialize either copies the untouched original bytes in one block or rebuilds the header and
 * fields in index order. The list wrapper types hold one field, DataList, at index 0.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Segment view of a Daily_Base_Reward that keeps its eight fields (indexes 0 to 7) in the byte
    /// buffer it was built on. Index 1 is a string held in a CacheSegment, and the other seven are
    /// ints read and written in place through ObjectSegmentHelper.
    /// </summary>
    public class Daily_Base_RewardObjectSegment<TTypeResolver> : global::Model.Daily_Base_Reward, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The view this object was deserialized from; every fixed-length property reads from it,
        /// and DirectCopyAll copies it whole when nothing has changed.
        /// </summary>
        readonly global::System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker created in the constructor and shared by every accessor and the
        /// CacheSegment, so a write to any field shows up in IsDirty and switches Serialize to the
        /// rebuild path.
        /// </summary>
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        /// <summary>
        /// Highest field index present in the stored bytes, read from the second int of the header;
        /// the helpers compare requested indexes against it.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Buffer from CreateExtraFixedBytes for the fixed fields above the stored last index;
        /// Serialize treats a non-null value like a dirty tracker and rebuilds instead of copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Lazily held value for field index 1; it is passed by ref to SerializeCacheSegment, so
        /// that helper may replace the instance.
        /// </summary>
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Battle_Mode_Type;

        /// <summary>
        /// Does not parse any field value up front: it records the buffer, reads the header's last
        /// index and prepares the string cache. The bytes must begin with the size int at Offset
        /// and the last index int at Offset + 4.
        /// </summary>
        public Daily_Base_RewardObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var __array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Both the field and the parameter now point at a child of the caller's tracker, so
            // marking this object dirty reaches the parent through that child rather than being a
            // separate flag.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The second header int, read through a local copy of the array because ReadInt32
            // takes the array by ref.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __array, originalBytes.Offset + 4);
            // 7 is the last index this class knows and __elementSizes gives each field's fixed
            // width, so the helper can size storage for fixed fields beyond the binary's own last
            // index.
            this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 7, __elementSizes);

            // Only the raw segment for index 1 is located here; the string itself is produced when
            // Value is first used.
            this._Battle_Mode_Type = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
        }
        /// <summary>
        /// Index 0 in the layout; the getter and setter work on the four bytes the helper finds for
        /// that index, and the setter reports the change to __tracker.
        /// </summary>
        public override int Battle_Mode_Group_Idx
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Delegates to the CacheSegment, so a set replaces the cached value instead of writing
        /// into __originalBytes.
        /// </summary>
        public override string Battle_Mode_Type
        {
            get
            {
                return this._Battle_Mode_Type.Value;
            }
            set
            {
                this._Battle_Mode_Type.Value = value;
            }
        }
        /// <summary>
        /// Indexes 2 to 7 follow the same fixed int pattern as index 0; each accessor's number must
        /// match its position in Serialize and in __elementSizes.
        /// </summary>
        public override int Item_Idx_1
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
        public override int Item_Idx_2
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Item_Idx_3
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
        public override int Item_Idx_4
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Item_Idx_5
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
        public override int Item_Idx_6
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// True while no field has been written through this object's tracker; unlike Serialize, it
        /// does not look at __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Exposes the original view itself, not a copy, so callers can reach the underlying array.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Returns the number of bytes written at offset. Extra fixed bytes or a dirty tracker
        /// force a field-by-field rebuild; otherwise the original bytes are copied as they are.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Reserves the header before writing any field: two leading ints plus one
                // four-byte slot per index 0 to 7, which is 8 + 4 × 8 = 40 bytes.
                offset += 40;

                // Each call gets the object start and the current write position, and returns the
                // bytes it added, which advances offset for the next index. The calls must stay in
                // ascending index order matching the property indexes.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The string goes through its CacheSegment instead of the fixed-length path
                // because its width in __elementSizes is 0.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 1, ref _Battle_Mode_Type);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // Passes 7, the same last index the constructor reads back at Offset + 4 when the
                // output is deserialized again; its return is the count this method reports.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 7);
            }
            else
            {
                // Fast path used when nothing changed and no extra fixed bytes exist: the stored
                // bytes are emitted unchanged.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

        /// <summary>
        /// Byte widths per field index: 4 for each int and 0 for the variable-length string at
        /// index 1. There are eight entries for indexes 0 to 7.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 0, 4, 4, 4, 4, 4, 4 };
    }
    /// <summary>
    /// Formatter for Daily_Base_RewardList. Its length is variable, so GetLength returns null, and
    /// Deserialize returns a lazy segment rather than a built list.
    /// </summary>
    public class Daily_Base_RewardListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_Base_RewardList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Daily_Base_RewardListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// Handles three cases: an existing segment serializes itself, null writes the -1 marker,
        /// and a plain object is laid out with one DataList field at index 0.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Base_RewardList value)
        {
            // A value that came from Deserialize is already a segment, which can direct-copy its
            // original bytes when unchanged.
            var formatterSegment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (formatterSegment != null)
            {
                return formatterSegment.Serialize(ref bytes, offset);
            }
            else
            {
                // Null is encoded as a lone int -1 in the size slot, taking 4 bytes; Deserialize
                // checks for exactly that value.
                if (value == null)
                {
                    global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }

                var __startOffset = offset;
                // Header for last index 0 is 8 + 4 × 1 = 12 bytes.
                offset += 12;
                
                // The list is written by the formatter the resolver supplies for
                // List<Daily_Base_Reward>; the helper returns the bytes used.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Base_Reward>>(ref bytes, __startOffset, offset, 0, value.DataList);
                
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
            }
        }

        /// <summary>
        /// Reads the size int first; byteSize tells the caller how far to advance past this object.
        /// </summary>
        public override global::Model.Daily_Base_RewardList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The -1 marker occupies only its own 4 bytes, so byteSize is reset from -1 to 4
                // before returning null.
                byteSize = 4;

                return null;
            }
            else
            {
                // The ArraySegment spans exactly byteSize bytes of the same array, so the returned
                // object reads from the caller's buffer rather than a copy.
                return new Daily_Base_RewardListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }

    /// <summary>
    /// Segment view of Daily_Base_RewardList, whose single field DataList sits at index 0 and is
    /// held in a CacheSegment.
    /// </summary>
    public class Daily_Base_RewardListObjectSegment<TTypeResolver> : global::Model.Daily_Base_RewardList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        
        /// <summary>
        /// Cache for the list at index 0; SerializeCacheSegment receives it by ref.
        /// </summary>
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Base_Reward>> _DataList;

        public Daily_Base_RewardListObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var __array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __array, originalBytes.Offset + 4);
            // Passes 0 as this class's last index; with the single width-0 entry in __elementSizes
            // there is no fixed-length field.
            this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            // Only locates the raw bytes for index 0; the list is produced when DataList is first
            // read.
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Base_Reward>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }
        /// <summary>
        /// Reads and writes go through the cache; a set replaces the whole list.
        /// </summary>
        public override global::System.Collections.Generic.List<global::Model.Daily_Base_Reward> DataList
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

        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Same decision as the item segment: rebuild when dirty or when extra fixed bytes exist,
        /// otherwise copy the original bytes.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Header of 12 bytes: the size int, the last-index int and one slot for index 0.
                offset += 12;

                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Base_Reward>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);

                // Last index 0 here must match the 12-byte header reserved above.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

        /// <summary>
        /// One entry, width 0, for the variable-length DataList.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
    }
    /// <summary>
    /// Formatter for Daily_Destroyer_GoldReward, with three int fields at indexes 0 to 2;
    /// Deserialize wraps the bytes in Daily_Destroyer_GoldRewardObjectSegment.
    /// </summary>
    public class Daily_Destroyer_GoldRewardFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_Destroyer_GoldReward>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Daily_Destroyer_GoldRewardFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Destroyer_GoldReward value)
        {
            var formatterSegment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (formatterSegment != null)
            {
                return formatterSegment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }

                var __startOffset = offset;
                // Header for last index 2 is 8 + 4 × 3 = 20 bytes. If the three ints take the 4
                // bytes each that __elementSizes lists, the object totals 20 + 12 = 32 bytes.
                offset += 20;
                
                // Fields are written in index order 0, 1, 2, matching the indexes the segment's
                // accessors use for Destoryer_Level, Wave and Reward_Gold.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Destoryer_Level);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 1, value.Wave);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 2, value.Reward_Gold);
                
                // The last index 2 passed here is what the segment constructor later reads at
                // Offset + 4.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 2);
            }
        }

        /// <summary>
        /// Returns null with byteSize 4 for the -1 marker; otherwise returns a segment over
        /// byteSize bytes starting at offset.
        /// </summary>
        public override global::Model.Daily_Destroyer_GoldReward Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;

                return null;
            }
            else
            {
                return new Daily_Destroyer_GoldRewardObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }

    /// <summary>
    /// Segment view of Daily_Destroyer_GoldReward with only fixed-length int fields, so there is no
    /// CacheSegment and each property reads its four bytes on demand.
    /// </summary>
    public class Daily_Destroyer_GoldRewardObjectSegment<TTypeResolver> : global::Model.Daily_Destroyer_GoldReward, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        /// <summary>
        /// Reads the last index and prepares extra fixed storage; there are no variable-length
        /// fields to locate.
        /// </summary>
        public Daily_Destroyer_GoldRewardObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var __array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __array, originalBytes.Offset + 4);
            // 2 is this class's last index; if the stored bytes carry fewer fields, the extra
            // buffer gives the missing ones a place to live.
            this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 2, __elementSizes);

            
        }
        /// <summary>
        /// Index 0; the getter reads from __originalBytes or the extra buffer through the helper,
        /// and the setter records the write on __tracker.
        /// </summary>
        public override int Destoryer_Level
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Wave
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Reward_Gold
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

        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Rebuilds with a 20-byte header and three fixed ints when dirty or extended; otherwise
        /// copies the original bytes in one block.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Must agree with the 20-byte header written by the formatter for last index 2.
                offset += 20;

                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // Last index 2 keeps the rebuilt header readable by this class's constructor.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 2);
            }
            else
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

        /// <summary>
        /// Three 4-byte ints at indexes 0, 1 and 2.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4 };
    }
    public class Daily_Destroyer_GoldRewardListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_Destroyer_GoldRewardList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Daily_Destroyer_GoldRewardListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Destroyer_GoldRewardList value)
        {
            var formatterSegment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (formatterSegment != null)
            {
                return formatterSegment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }

                var __startOffset = offset;
                // 12 bytes of header: size, last index 0 and one offset slot.
                offset += 12;
                
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_GoldReward>>(ref bytes, __startOffset, offset, 0, value.DataList);
                
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
            }
        }

        /// <summary>
        /// The size int at offset decides between null (marker -1, consumes 4 bytes) and a lazy
        /// list segment spanning byteSize bytes.
        /// </summary>
        public override global::Model.Daily_Destroyer_GoldRewardList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;

                return null;
            }
            else
            {
                // No data is copied; the segment keeps a view into the same bytes array.
                return new Daily_Destroyer_GoldRewardListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }

    /// <summary>
    /// Segment view of Daily_Destroyer_GoldRewardList whose only field, DataList at index 0, is
    /// materialized lazily through a CacheSegment.
    /// </summary>
    public class Daily_Destroyer_GoldRewardListObjectSegment<TTypeResolver> : global::Model.Daily_Destroyer_GoldRewardList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_GoldReward>> _DataList;

        public Daily_Destroyer_GoldRewardListObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var __array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __array, originalBytes.Offset + 4);
            // Last index 0 and a single width-0 entry mean this class has no fixed-length fields.
            this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_GoldReward>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }
        public override global::System.Collections.Generic.List<global::Model.Daily_Destroyer_GoldReward> DataList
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

        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A write to DataList through the cache marks __tracker dirty, which sends
            // serialization down the rebuild path.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                offset += 12;

                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_GoldReward>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);

                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

        /// <summary>
        /// Width 0 marks DataList as variable length.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
    }
    /// <summary>
    /// Formatter for Daily_Destroyer_HP_Inc, with two int fields: Destroy_Lv at index 0 and
    /// Destroy_HP_Inc at index 1.
    /// </summary>
    public class Daily_Destroyer_HP_IncFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_Destroyer_HP_Inc>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Daily_Destroyer_HP_IncFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Destroyer_HP_Inc value)
        {
            var formatterSegment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (formatterSegment != null)
            {
                return formatterSegment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }

                var __startOffset = offset;
                // Header for last index 1 is 8 + 4 × 2 = 16 bytes; with two 4-byte ints the object
                // is 24 bytes.
                offset += 16;
                
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Destroy_Lv);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 1, value.Destroy_HP_Inc);
                
                // Passes last index 1, matching the segment's expected layout.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 1);
            }
        }

        public override global::Model.Daily_Destroyer_HP_Inc Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;

                return null;
            }
            else
            {
                return new Daily_Destroyer_HP_IncObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }

    /// <summary>
    /// Segment view of Daily_Destroyer_HP_Inc; both int properties read and write in place in the
    /// wrapped bytes through the helper.
    /// </summary>
    public class Daily_Destroyer_HP_IncObjectSegment<TTypeResolver> : global::Model.Daily_Destroyer_HP_Inc, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        public Daily_Destroyer_HP_IncObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var __array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __array, originalBytes.Offset + 4);
            // 1 is this class's last index; extra fixed storage is prepared when the stored last
            // index is lower.
            this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);

            
        }
        public override int Destroy_Lv
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Destroy_HP_Inc
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Reports whether the original bytes can be reused unchanged, judged by the tracker alone.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Rebuild path writes a 16-byte header and then indexes 0 and 1 in order; the copy path
        /// emits __originalBytes as they are.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Must match the 16 bytes the formatter reserves for last index 1.
                offset += 16;

                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 1);
            }
            else
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

        /// <summary>
        /// Two fixed 4-byte ints, for index 0 and index 1.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4 };
    }
    /// <summary>
    /// Formatter for Daily_Destroyer_HP_IncList: a list wrapper with DataList at index 0, null
    /// written as -1, and Deserialize returning a lazy Daily_Destroyer_HP_IncListObjectSegment.
    /// </summary>
    public class Daily_Destroyer_HP_IncListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_Destroyer_HP_IncList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Daily_Destroyer_HP_IncListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Destroyer_HP_IncList value)
        {
            var formatterSegment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (formatterSegment != null)
            {
                return formatterSegment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }

                var __startOffset = offset;
                // 12-byte header for a single field at index 0.
                offset += 12;
                
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Daily_Destroyer_HP_Inc>>(ref bytes, __startOffset, offset, 0, value.DataList);
                
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
            }
        }

        /// <summary>
        /// byteSize comes from the first int; a -1 marker yields null and a consumed size of 4.
        /// </summary>
        public override global::Model.Daily_Destroyer_HP_IncList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;

                return null;
            }
            else
            {
                // Wraps exactly byteSize bytes of the caller's array, so the segment's fields are
                // read from that buffer when accessed.
                return new Daily_Destroyer_HP_IncListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }
}
