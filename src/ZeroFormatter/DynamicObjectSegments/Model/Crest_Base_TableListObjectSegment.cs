/*
 * Converts several table models to and from a binary object layout: a header with the total byte
 * size, the last member index and one offset slot per member, followed by the member data. Each
 * formatter's Deserialize does not copy member values. It returns a subclass of the model that
 * reads its members straight from the source bytes. Each such segment owns a child DirtyTracker.
 * While that tracker is clean and no extra buffer was made, the segment's Serialize copies its
 * original bytes in one block; otherwise it rebuilds the header and members. Each formatter's
 * Serialize hands segment instances back to their own Serialize, so an unchanged object
 * round-trips byte for byte.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// View of a Crest_Base_TableList over serialized bytes. Its only member, index 0, is a list
    /// held in a CacheSegment, so the list is reached through that cache rather than through a
    /// field of its own.
    /// </summary>
    public class Crest_Base_TableListObjectSegment<TTypeResolver> : global::Model.Crest_Base_TableList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Covers the whole stored object, header included. GetBufferReference returns it and
        /// DirectCopyAll copies it when nothing changed.
        /// </summary>
        private readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker created in the constructor. CanDirectCopy and Serialize test its IsDirty
        /// flag, and the list cache segment is built with the same tracker.
        /// </summary>
        private readonly DirtyTracker __tracker;
        /// <summary>
        /// Last member index as recorded in the stored header, read from the object's offset plus
        /// 4. It may differ from this class's own last index, 0.
        /// </summary>
        private readonly int __binaryLastIndex;
        /// <summary>
        /// Result of CreateExtraFixedBytes. Whenever it is non-null, Serialize takes the rebuild
        /// path even if the tracker is clean.
        /// </summary>
        private readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Byte size per member index. The single 0 marks the list at index 0 as not fixed-length,
        /// unlike the 4-byte int members of the segments further down.
        /// </summary>
        private readonly static int[] __elementSizes = new int[]{
            0
        };
        /// <summary>
        /// Left non-readonly because Serialize passes it by ref to SerializeCacheSegment.
        /// </summary>
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Crest_Base_Table>> _DataList;
        /// <summary>
        /// Both accessors go through the cache segment, which shares __tracker with this object.
        /// </summary>
        public override System.Collections.Generic.List<global::Model.Crest_Base_Table> DataList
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
        /// Assumes originalBytes starts at this object's size field. The order matters: the tracker
        /// and __binaryLastIndex must exist before CreateExtraFixedBytes and GetSegment use them.
        /// </summary>
        public Crest_Base_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // ReadInt32 takes the whole underlying array, so the position must be absolute: the
            // segment's Offset plus 4 skips the leading size int.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // Compares the stored last index with this class's last index 0, using the size table
            // above.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // GetSegment uses the stored header to locate member 0's bytes, and the cache segment
            // is created over that slice with the shared tracker.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Crest_Base_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// True only while the child tracker is clean. A caller may then reuse the bytes from
        /// GetBufferReference without re-encoding.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Returns the number of bytes written at offset. Either path yields a complete object:
        /// header plus member data.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if ((__extraFixedBytes != null || __tracker.IsDirty))
            {
                var startOffset = offset;
                // Reserves the header before writing the member: 4 bytes of size, 4 of last index
                // and one 4-byte offset slot for index 0, so 8 + 4 × 1 = 12.
                offset += 12;
                // Writes the list at the current offset, records its position in slot 0 relative
                // to startOffset, and returns the byte count so offset moves past it.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Crest_Base_Table>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                // Fills in the reserved size and last index 0. The count it returns is this
                // method's result.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }

            // Clean path: the stored object is copied unchanged.
            return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }
    }

    /// <summary>
    /// Writes a Cumulative_SellItem_Price as four int members at indexes 0 to 3, and reads one back
    /// as a Cumulative_SellItem_PriceObjectSegment.
    /// </summary>
    public class Cumulative_SellItem_PriceFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Cumulative_SellItem_Price> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// No fixed length: the size depends on the value and on null, so callers rely on the
        /// counts returned by Serialize and Deserialize.
        /// </summary>
        public override System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Cumulative_SellItem_Price value)
        {
            // Checked before null: a value that came from Deserialize serializes itself, which
            // keeps untouched bytes as they were. A null value fails this cast and falls through
            // to the null branch.
            var reference = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (reference != null)
            {
                return reference.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // A size of -1 is the null marker. Only these 4 bytes are written, and Deserialize
                // tests for the same value.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            
            var startOffset = offset;
            // Header for last index 3: 8 bytes plus four 4-byte slots, 8 + 4 × 4 = 24.
            offset += 24;
            // Each call writes one int at offset, stores that position in the given slot, and
            // returns the bytes used. Slot numbers must match the indexes the segment's properties
            // read.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Cumulative_SellItem_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Buy_Count);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Sell_Item_Value);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Buy_Item_Value);
            // The last index passed here, 3, must equal the highest slot written above, or readers
            // would see the wrong member count.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.Cumulative_SellItem_Price Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is either the object's total size or the -1 null marker.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);

            if (byteSize == -1)
            {
                // Reports the 4 bytes of the marker as consumed, so a caller reading a sequence
                // moves past it.
                byteSize = 4;
                return null;
            }
            // The ArraySegment refers to the caller's array without copying it. The returned
            // object therefore reads its members from that buffer, and the given tracker becomes
            // the parent of the segment's child tracker.
            return new Cumulative_SellItem_PriceObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Cumulative_SellItem_Price backed by stored bytes. All four members are 4-byte ints read from
    /// and written to their header slots through ObjectSegmentHelper.
    /// </summary>
    public class Cumulative_SellItem_PriceObjectSegment<TTypeResolver> : global::Model.Cumulative_SellItem_Price, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        private readonly System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One 4-byte entry per int member, indexes 0 to 3. CreateExtraFixedBytes uses these when
        /// the stored last index is compared with 3.
        /// </summary>
        private readonly static int[] __elementSizes = new int[]{
            4, 
            4, 
            4, 
            4
        };
        /// <summary>
        /// Slot 0. The getter, the setter and the first SerializeFixedLength call in Serialize must
        /// all name the same index.
        /// </summary>
        public override int Cumulative_SellItem_Idx
        {
            // The helper is given the original bytes, the stored last index and the extra buffer,
            // so it can decide where slot 0's value is read from.
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            // Goes through the helper with the same arguments as the getter, plus the tracker.
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        
        /// <summary>
        /// Slot 1, paired with the second SerializeFixedLength call.
        /// </summary>
        public override int Buy_Count
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Slot 2, paired with the third SerializeFixedLength call.
        /// </summary>
        public override int Sell_Item_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Slot 3, the highest index, matching the last index 3 used in the constructor and in
        /// WriteSize.
        /// </summary>
        public override int Buy_Item_Value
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

        /// <summary>
        /// Same setup order as the list segments, but no cache segment is created because every
        /// member is fixed-length and read through the helper on access.
        /// </summary>
        public Cumulative_SellItem_PriceObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // 3 is this class's own last index.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
        }

        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Same two paths as the list segment. The rebuild reserves 24 bytes and then writes slots
        /// 0 to 3 in order.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if ((__extraFixedBytes != null || __tracker.IsDirty))
            {
                var startOffset = offset;
                offset += 24;
                // Writes slot 0's int from whichever source the helper selects from the original
                // bytes and the extra buffer, records its position, and returns its size.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Writes the total size and last index 3 into the reserved header.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);
            }

            // Clean path with no extra buffer: the stored object is copied as a whole.
            return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }
    }

    /// <summary>
    /// Writes a Cumulative_SellItem_PriceList as one list member at index 0, and reads one back as
    /// a Cumulative_SellItem_PriceListObjectSegment.
    /// </summary>
    public class Cumulative_SellItem_PriceListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Cumulative_SellItem_PriceList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Cumulative_SellItem_PriceList value)
        {
            // As in the other formatters, a deserialized instance serializes itself before the
            // null check is reached.
            var reference = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (reference != null)
            {
                return reference.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // Null marker: size -1, 4 bytes.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            
            var startOffset = offset;
            // 12 bytes of header: size, last index and the single offset slot for index 0.
            offset += 12;
            // The list formatter is resolved through TTypeResolver. Its output follows the header,
            // and its position goes into slot 0.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Cumulative_SellItem_Price>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Cumulative_SellItem_PriceList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Total size, or -1 for null.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);

            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Wraps the caller's bytes for this object without copying them.
            return new Cumulative_SellItem_PriceListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Same structure as the Crest_Base_TableList segment at the top, here for a list of
    /// Cumulative_SellItem_Price.
    /// </summary>
    public class Cumulative_SellItem_PriceListObjectSegment<TTypeResolver> : global::Model.Cumulative_SellItem_PriceList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        private readonly System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        private readonly static int[] __elementSizes = new int[]{
            0
        };
        /// <summary>
        /// Passed by ref to SerializeCacheSegment, so it cannot be readonly.
        /// </summary>
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Cumulative_SellItem_Price>> _DataList;
        public override System.Collections.Generic.List<global::Model.Cumulative_SellItem_Price> DataList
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
        /// The tracker and stored last index are set before the cache segment is built, because
        /// GetSegment needs both.
        /// </summary>
        public Cumulative_SellItem_PriceListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // The cache for member 0 is built over the slice GetSegment finds through the stored
            // header.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Cumulative_SellItem_Price>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Rebuilds when the extra buffer exists or the tracker is dirty; otherwise copies the
        /// stored object.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if ((__extraFixedBytes != null || __tracker.IsDirty))
            {
                var startOffset = offset;
                offset += 12;
                // Writes the cached list and records its position in slot 0.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Cumulative_SellItem_Price>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }

            // Returns the length copied from the stored object.
            return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }
    }

    /// <summary>
    /// Writes a CumulConnect_Table as four int members at indexes 0 to 3, mirroring the
    /// Cumulative_SellItem_Price formatter.
    /// </summary>
    public class CumulConnect_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.CumulConnect_Table> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.CumulConnect_Table value)
        {
            // Deserialized segments take their own path before the null check.
            var reference = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (reference != null)
            {
                return reference.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // Writes the -1 null marker, which uses 4 bytes.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            
            var startOffset = offset;
            // 8 + 4 × 4 = 24 bytes of header for four slots.
            offset += 24;
            // Slot order 0 to 3 must match the indexes used by CumulConnect_TableObjectSegment.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Check_Day_Number);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Reward_Item_Type_Idx);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Reward_Item_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Reward_Item_Cnt);
            // Last index 3, equal to the highest slot written.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.CumulConnect_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);

            if (byteSize == -1)
            {
                // A null consumes only its 4-byte marker.
                byteSize = 4;
                return null;
            }
            // The object reads its members from the caller's array through this segment.
            return new CumulConnect_TableObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// CumulConnect_Table backed by stored bytes, with four 4-byte int members accessed by slot
    /// through ObjectSegmentHelper.
    /// </summary>
    public class CumulConnect_TableObjectSegment<TTypeResolver> : global::Model.CumulConnect_Table, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        private readonly System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Four fixed 4-byte sizes, one per int member.
        /// </summary>
        private readonly static int[] __elementSizes = new int[]{
            4, 
            4, 
            4, 
            4
        };
        /// <summary>
        /// Slot 0. The setter and the matching SerializeFixedLength call use the same index.
        /// </summary>
        public override int Check_Day_Number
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
        /// Slot 1.
        /// </summary>
        public override int Reward_Item_Type_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Slot 2.
        /// </summary>
        public override int Reward_Item_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Slot 3, the last index this class declares.
        /// </summary>
        public override int Reward_Item_Cnt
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

        /// <summary>
        /// No cache segment is needed: every member is fixed-length.
        /// </summary>
        public CumulConnect_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // Checks the stored last index against this class's last index 3.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
        }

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
            // Rebuild path for a dirty tracker or an existing extra buffer: 24-byte header, then
            // slots 0 to 3 in order.
            if ((__extraFixedBytes != null || __tracker.IsDirty))
            {
                var startOffset = offset;
                offset += 24;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Writes the total size and last index 3 into the header.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);
            }

            // Clean path: copies the stored object.
            return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }
    }

    /// <summary>
    /// Writes a CumulConnect_TableList as a single list member at index 0, and reads one back as a
    /// CumulConnect_TableListObjectSegment.
    /// </summary>
    public class CumulConnect_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.CumulConnect_TableList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.CumulConnect_TableList value)
        {
            var reference = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (reference != null)
            {
                return reference.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // A null list object is written as the 4-byte -1 marker.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            
            var startOffset = offset;
            // 12-byte header with one offset slot.
            offset += 12;
            // Writes the list through its resolved formatter and records its position in slot 0.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.CumulConnect_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.CumulConnect_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);

            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // The segment reads from the caller's array without copying it.
            return new CumulConnect_TableListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// List-of-CumulConnect_Table counterpart of the list segments above, with member 0 held in a
    /// CacheSegment.
    /// </summary>
    public class CumulConnect_TableListObjectSegment<TTypeResolver> : global::Model.CumulConnect_TableList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        private readonly System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        private readonly static int[] __elementSizes = new int[]{
            0
        };
        /// <summary>
        /// Passed by ref when serialized, so it is not readonly.
        /// </summary>
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.CumulConnect_Table>> _DataList;
        public override System.Collections.Generic.List<global::Model.CumulConnect_Table> DataList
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

        public CumulConnect_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Built last, once __tracker and __binaryLastIndex hold their values.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.CumulConnect_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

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
            // Rebuilds the 12-byte header and the list when the tracker is dirty or the extra
            // buffer exists; otherwise copies the stored object.
            if ((__extraFixedBytes != null || __tracker.IsDirty))
            {
                var startOffset = offset;
                offset += 12;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.CumulConnect_Table>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }

            return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }
    }

    /// <summary>
    /// Writes a CumulLogin_Table as five int members at indexes 0 to 4, and reads one back as a
    /// CumulLogin_TableObjectSegment.
    /// </summary>
    public class CumulLogin_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.CumulLogin_Table> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.CumulLogin_Table value)
        {
            // A deserialized instance takes its own Serialize path, so untouched bytes are kept.
            var reference = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (reference != null)
            {
                return reference.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // Null is written as the 4-byte -1 marker.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            
            var startOffset = offset;
            // Five slots need 8 + 4 × 5 = 28 bytes of header.
            offset += 28;
            // Slots 0 to 4 are written in order, and each call's byte count advances offset.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Check_Connect_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Check_Day_Number);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Reward_Item_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Reward_Item_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Reward_Item_Cnt);
            // Last index 4, equal to the highest slot written above.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 4);
        }

        public override global::Model.CumulLogin_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Either the total size or the -1 null marker.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);

            if (byteSize == -1)
            {
                // A null consumes just its 4-byte marker.
                byteSize = 4;
                return null;
            }
            // Builds the segment over the caller's bytes for this object, with the given tracker
            // as its parent.
            return new CumulLogin_TableObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
