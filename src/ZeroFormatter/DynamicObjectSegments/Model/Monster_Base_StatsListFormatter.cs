/*
 * Provides ZeroFormatter binary formatters for four model types: a stats list, a monthly
 * connection row, a list of those rows, and a monthly goods row. It also provides lazy "object
 * segment" subclasses that read these types straight from a byte buffer. Each formatter's
 * Serialize writes a header of 4-byte slots (total size, last member index, one offset per index)
 * and then the members. Its Deserialize reads the size and, unless that size is the -1 null
 * marker, wraps the bytes in the matching segment. A segment keeps the original buffer and a child
 * dirty tracker: it copies those bytes unchanged while nothing is dirty and no extra fixed bytes
 * exist, and otherwise rebuilds the layout member by member using the same indexes as the
 * formatter.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;

#pragma warning disable 0414
#pragma warning disable 0168

namespace ZeroFormatter.DynamicObjectSegments.Model {
    /// <summary>
    /// Writes and reads Monster_Base_StatsList as an object with a single member, DataList, at
    /// index 0.
    /// </summary>
    public class Monster_Base_StatsListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Monster_Base_StatsList> where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {

        public Monster_Base_StatsListFormatter() {
        }

        /// <summary>
        /// Returns null because the encoded size depends on the list contents, so callers can't
        /// treat the type as fixed length.
        /// </summary>
        public override int? GetLength() {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Monster_Base_StatsList value) {
            // A value that came from Deserialize is already a segment over bytes, so it serializes
            // itself and can be copied without decoding its list. A null value also fails this
            // cast and falls through to the next check.
            var d = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (d != null)
            {
                return d.Serialize(ref bytes, offset);
            }

            // Null is written as a lone -1 size with no header, and the 4 bytes returned match
            // what Deserialize reports for that marker.
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Reserves the header before writing members: 4 bytes of size, 4 bytes of last index,
            // and one 4-byte offset for index 0, giving 4 * 3 = 12. With last index n the header
            // is 4 * (n + 3).
            offset += (4 * 3);
            // DataList(0)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Monster_Base_Stats>>(ref bytes, startOffset, offset, 0, value.DataList);
            // The header is filled only after the body, once the end offset is known; WriteSize
            // gets the start, the end and the last index 0, and its result is returned as the
            // object's byte count.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Monster_Base_StatsList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize) {
            // The first 4 bytes hold the total size of the encoded object, or -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the 4-byte marker was consumed, so the reported size is corrected from -1
                // to 4, the same count Serialize returned for null.
                byteSize = 4;
                return null;
            }
            
            // No members are decoded here; the segment gets a view of exactly byteSize bytes from
            // offset, and an ArraySegment shares the caller's array rather than copying it.
            return new Monster_Base_StatsListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>Dynamic object segment of Monster_Base_StatsList</summary>
    public class Monster_Base_StatsListObjectSegment<TTypeResolver> : global::Model.Monster_Base_StatsList, global::ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {
        /// <summary>
        /// Buffer view this object was decoded from; members are read from it, and it is copied
        /// back unchanged when nothing is dirty.
        /// </summary>
        readonly global::System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker made in the constructor; the cache and Serialize both use it, and its
        /// IsDirty flag chooses between copying and rebuilding.
        /// </summary>
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        /// <summary>
        /// Highest member index present in the stored bytes, read from the header; member lookups
        /// are bounded by it.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Result of CreateExtraFixedBytes for the stored last index; while it is not null,
        /// Serialize rebuilds instead of copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Byte size per member index; 0 marks DataList as variable length.
        /// </summary>
        private static readonly int[] __elementSizes = new int[] { 0 };
        /// <summary>
        /// Decodes DataList from its stored slice on demand and keeps the result.
        /// </summary>
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Monster_Base_Stats>> _DataList;

        /// <summary>
        /// Parses only the header: the last index sits at Offset + 4, right after the size, and the
        /// list itself stays undecoded until DataList is read.
        /// </summary>
        public Monster_Base_StatsListObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes) {
            byte[] bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // GetSegment is given the stored last index so it can locate the slice for index 0
            // through the header offsets.
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Monster_Base_Stats>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Both accessors go through the cache, which was built with __tracker, the same tracker
        /// Serialize checks before deciding to copy.
        /// </summary>
        public override global::System.Collections.Generic.List<global::Model.Monster_Base_Stats> DataList {
            get {
                return this._DataList.Value;
            }

            set {
                this._DataList.Value = value;
            }
        }

        /// <summary>
        /// True while no change has been recorded on this object's tracker.
        /// </summary>
        public bool CanDirectCopy() {
            return !this.__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the view the segment was built from, not a copy.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference() {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset) {
            // Rebuild when the tracker is dirty or extra fixed bytes exist; otherwise the stored
            // bytes are already a complete encoding and go out as one block.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                int startOffset = offset;
                offset += (4 * 3);
                // DataList(0)
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Monster_Base_Stats>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                // Last index 0 matches the formatter, so data written by either path has the same
                // header shape.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Copies the whole original view into targetBytes at offset and returns its
                // length.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes and reads MonthConnect_Table with eight members: seven Int32 fields at indexes 0 to 6
    /// and the string Vip_String at index 7.
    /// </summary>
    public class MonthConnect_TableFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.MonthConnect_Table> where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {

        public MonthConnect_TableFormatter() {
        }

        public override int? GetLength() {
            return null;
        }

        /// <summary>
        /// Same order as the other formatters: a segment serializes itself, null becomes -1, and
        /// only then is the layout built.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.MonthConnect_Table value) {
            var d = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (d != null)
            {
                return d.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for last index 7 is size, last index and eight offsets, 4 * (7 + 3) = 40
            // bytes; the seven ints follow, then the string.
            offset += (4 * 10);
            // Month_Connect_Idx(0)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Month_Connect_Idx);
            // Month_Sequ(1)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Month_Sequ);
            // Daily_Sequ(2)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Daily_Sequ);
            // Reward_Item_Idx(3)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Reward_Item_Idx);
            // Reward_Item_Cnt(4)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Reward_Item_Cnt);
            // Vip_Level(5)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Vip_Level);
            // Reward_Item_Vip_Level_Value(6)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Reward_Item_Vip_Level_Value);
            // Vip_String(7)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 7, value.Vip_String);
            // Must be 7, the highest index written, since a segment later reads it back to bound
            // every member lookup.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 7);
        }

        /// <summary>
        /// A leading -1 means null and counts as 4 bytes; any other value is the object's length
        /// and becomes the segment's view.
        /// </summary>
        public override global::Model.MonthConnect_Table Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize) {
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            
            // Members are read later from this view, not here.
            return new MonthConnect_TableObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>Dynamic object segment of MonthConnect_Table</summary>
    public class MonthConnect_TableObjectSegment<TTypeResolver> : global::Model.MonthConnect_Table, global::ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Depends only on the stored last index, the schema's last index 7 and __elementSizes;
        /// getters, setters and Serialize all receive it alongside the original buffer.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Indexed by member: 4 bytes for each Int32 at 0 to 6, and 0 for the variable-length
        /// string at 7.
        /// </summary>
        private static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 0 };
        /// <summary>
        /// Only the string needs a cache; the ints are read from fixed positions on every access.
        /// </summary>
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String> _Vip_String;

        /// <summary>
        /// Parses only the header: the last index at Offset + 4, the extra fixed bytes against
        /// schema index 7, and a cache over the index 7 slice.
        /// </summary>
        public MonthConnect_TableObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes) {
            byte[] bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 7, __elementSizes);
            this._Vip_String = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 7, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Each int property passes its own index to GetFixedProperty together with the stored last
        /// index and the extra bytes; the index must equal the one the formatter writes, 0 for this
        /// property.
        /// </summary>
        public override global::System.Int32 Month_Connect_Idx {
            get {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            // Setters hand the tracker to SetFixedProperty, the tracker Serialize checks before
            // deciding whether to copy or rebuild.
            set {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Month_Sequ {
            get {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Daily_Sequ {
            get {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Reward_Item_Idx {
            get {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Reward_Item_Cnt {
            get {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Vip_Level {
            get {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 6 is the last fixed int; everything after it is variable length.
        /// </summary>
        public override global::System.Int32 Reward_Item_Vip_Level_Value {
            get {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// The string goes through its cache, unlike the ints, which are looked up in the buffer
        /// each time.
        /// </summary>
        public override global::System.String Vip_String {
            get {
                return this._Vip_String.Value;
            }

            set {
                this._Vip_String.Value = value;
            }
        }

        public bool CanDirectCopy() {
            return !this.__tracker.IsDirty;
        }

        public global::System.ArraySegment<byte> GetBufferReference() {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset) {
            // Rebuild when changed or when extra fixed bytes exist; an untouched object with none
            // is copied as is.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                int startOffset = offset;
                // Same 40-byte header as the formatter; the ints are written by
                // SerializeFixedLength from the buffer and extra bytes, and the string from its
                // cache.
                offset += (4 * 10);
                // Month_Connect_Idx(0)
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Month_Sequ(1)
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Daily_Sequ(2)
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Reward_Item_Idx(3)
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Reward_Item_Cnt(4)
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Vip_Level(5)
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Reward_Item_Vip_Level_Value(6)
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Vip_String(7)
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.String>(ref targetBytes, startOffset, offset, 7, ref this._Vip_String);
                // Last index 7 again, matching the formatter's header.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 7);
            }
            else
            {
                // Unchanged path: one block copy of the original view.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes and reads MonthConnect_TableList as a single DataList of rows at index 0, with the
    /// same shape as the stats list.
    /// </summary>
    public class MonthConnect_TableListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.MonthConnect_TableList> where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {

        public MonthConnect_TableListFormatter() {
        }

        public override int? GetLength() {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.MonthConnect_TableList value) {
            var d = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (d != null)
            {
                return d.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Last index 0 gives a 4 * 3 = 12 byte header.
            offset += (4 * 3);
            // DataList(0)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.MonthConnect_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        /// <summary>
        /// Same -1 null marker, reported as 4 bytes.
        /// </summary>
        public override global::Model.MonthConnect_TableList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize) {
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            
            // Wraps exactly byteSize bytes; the list is decoded only when DataList is read.
            return new MonthConnect_TableListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>Dynamic object segment of MonthConnect_TableList</summary>
    public class MonthConnect_TableListObjectSegment<TTypeResolver> : global::Model.MonthConnect_TableList, global::ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// 0 marks the list as variable length.
        /// </summary>
        private static readonly int[] __elementSizes = new int[] { 0 };
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.MonthConnect_Table>> _DataList;

        public MonthConnect_TableListObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes) {
            byte[] bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Schema last index 0 is checked against the stored one.
            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.MonthConnect_Table>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override global::System.Collections.Generic.List<global::Model.MonthConnect_Table> DataList {
            get {
                return this._DataList.Value;
            }

            set {
                this._DataList.Value = value;
            }
        }

        public bool CanDirectCopy() {
            return !this.__tracker.IsDirty;
        }

        public global::System.ArraySegment<byte> GetBufferReference() {
            return __originalBytes;
        }

        /// <summary>
        /// Copies when clean and no extra fixed bytes exist; otherwise the header is rebuilt and
        /// the list is written from its cache.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset) {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                int startOffset = offset;
                offset += (4 * 3);
                // DataList(0)
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.MonthConnect_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes and reads Monthly_Goods_Table as twelve Int32 members at indexes 0 to 11, with no
    /// variable-length members.
    /// </summary>
    public class Monthly_Goods_TableFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Monthly_Goods_Table> where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {

        public Monthly_Goods_TableFormatter() {
        }

        public override int? GetLength() {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Monthly_Goods_Table value) {
            var d = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (d != null)
            {
                return d.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for last index 11 is 4 * (11 + 3) = 56 bytes; with the 4-byte Int32 size used
            // by the element sizes above, a non-null row written here totals 56 + 12 * 4 = 104
            // bytes.
            offset += (4 * 14);
            // Monthly_Goods_Idx(0)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Monthly_Goods_Idx);
            // Cash_Real_Goods_Idx(1)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Cash_Real_Goods_Idx);
            // Reward_Day(2)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Reward_Day);
            // Post_Destroy_Day(3)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Post_Destroy_Day);
            // Buy_Item_Give_Type_Idx(4)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Buy_Item_Give_Type_Idx);
            // Buy_Item_Give_Item_Idx(5)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Buy_Item_Give_Item_Idx);
            // Buy_Item_Give_Item_Cnt(6)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Buy_Item_Give_Item_Cnt);
            // Daily_Give_Item_Type_Idx(7)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Daily_Give_Item_Type_Idx);
            // Daily_Give_Item_Idx(8)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Daily_Give_Item_Idx);
            // Daily_Give_Item_Cnt(9)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Daily_Give_Item_Cnt);
            // Vip_Lv(10)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.Vip_Lv);
            // Mail_Type_Idx(11)
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.Mail_Type_Idx);
            // Last index 11 is the highest index written above.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 11);
        }

        public override global::Model.Monthly_Goods_Table Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize) {
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            
            // A non-null row becomes a segment over exactly byteSize bytes starting at offset.
            return new Monthly_Goods_TableObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
