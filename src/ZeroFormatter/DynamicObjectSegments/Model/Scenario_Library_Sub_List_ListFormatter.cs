/*
 * Converts several model types to and from a binary layout and gives lazy, byte-backed views of
 * them. Each formatter writes a header of total size, last member index and a table of 4-byte
 * entries. The members follow, each under a fixed index. Deserialize reads the size and returns
 * null for the -1 marker; otherwise it wraps the bytes in an object segment subclass whose
 * properties read members straight from that buffer. Each segment takes a child of the caller's
 * dirty tracker and hands it to every helper and cache segment, and its own Serialize either
 * copies the original bytes whole or rebuilds the header and members.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;
using Model;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Byte-backed Scenario_Library_Sub_ListList with one variable-length member, DataList at index
    /// 0; the list is produced from the stored bytes through a cache segment rather than being
    /// built up front.
    /// </summary>
    public class Scenario_Library_Sub_ListListObjectSegment<TTypeResolver> : global::Model.Scenario_Library_Sub_ListList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// View over the caller's buffer that starts at this object's size field, so it covers the
        /// header too; GetBufferReference returns it and Serialize copies it whole when nothing
        /// changed.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last member index written in the stored data, read from the header in the constructor;
        /// every helper call gets it together with the schema index it wants.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Storage for fixed-size members beyond what the stored data holds; Serialize treats a
        /// non-null value as a reason to rebuild instead of copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Fixed byte width per member index, with 0 for variable-length members; here the only
        /// member is a list, so its entry is 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        /// <summary>
        /// Wraps the bytes of member 0 and the tracker so DataList reads and writes go through one
        /// shared cache.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, List<global::Model.Scenario_Library_Sub_List>> _DataList;
        public override List<global::Model.Scenario_Library_Sub_List> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }

        /// <summary>
        /// Must receive a segment that begins at the object's size field, because the last index is
        /// read 4 bytes past its start.
        /// </summary>
        public Scenario_Library_Sub_ListListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker, not the caller's, is stored and handed to the cache segment
            // below, so edits on this object are recorded on its own tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // ReadInt32 takes the whole underlying array, so the position is made absolute with
            // originalBytes.Offset; passing plain 4 would read the start of the array instead of
            // this object.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // The 0 is this type's schema last index, compared here against the stored last index
            // with the element sizes.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, List<global::Model.Scenario_Library_Sub_List>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// True only while no edit has been recorded on this object's tracker.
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
            // Both conditions must hold: an unchanged object with no extra fixed storage is
            // identical to its source bytes, so they are copied as they stand.
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            // Reserves the header: 8 bytes for size and last index plus one 4-byte entry per
            // index; with last index 0 that is 8 + 4 * 1 = 12 bytes.
            offset += (8 + 4 * (0 + 1));
            // The helper writes member 0 at the current offset and records it against startOffset;
            // passing the field by ref lets the helper update it.
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Scenario_Library_Sub_List>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
            // Finishes the header for last index 0; its result is what this method reports as the
            // number of bytes written.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
        }
    }

    /// <summary>
    /// Formatter for Scenario_Stage_Info; both plain instances and byte-backed segments go through
    /// Serialize, and Deserialize always hands back a segment or null.
    /// </summary>
    public class Scenario_Stage_InfoFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Scenario_Stage_Info>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Null signals a variable-length encoding, as the size depends on the strings written.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Scenario_Stage_Info value)
        {
            // An object that was itself deserialized serializes itself, which lets an unchanged
            // one copy its source bytes instead of re-encoding each member.
            var zeroFormatterSegment = value as IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            // A null object is encoded as the single int -1, so 4 bytes are consumed; Deserialize
            // reverses this.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for five members, indices 0 to 4: 8 + 4 * (4 + 1) = 28 bytes before the first
            // member.
            offset += (8 + 4 * (4 + 1));
            // The indices here must match the ones the object segment reads from, or a round trip
            // would attach values to the wrong properties.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Stage_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 1, value.Map_Bundle_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 2, value.Stage_Map_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 3, value.BG_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 4, value.Bg_Bundle_Name);
            // The 4 is the last index used above; changing the member count needs this, the header
            // size and every index updated together.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 4);
        }

        public override global::Model.Scenario_Stage_Info Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int of an encoded object is its total size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Reports the 4 bytes of the null marker so the caller can step past it.
                byteSize = 4;
                return null;
            }

            // The ArraySegment is a view over the same array without a copy, so the returned
            // object keeps reading from bytes and sees any later writes made to them.
            return new Scenario_Stage_InfoObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize)) ;
        }
    }

    /// <summary>
    /// Byte-backed Scenario_Stage_Info: Stage_Idx is fixed-size and read or written in place, and
    /// the four strings go through cache segments.
    /// </summary>
    public class Scenario_Stage_InfoObjectSegment<TTypeResolver> : global::Model.Scenario_Stage_Info, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Widths by index: 4 for the int at index 0, 0 for the strings at indices 1 to 4.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 0, 0, 0, 0 };

        
        public override int Stage_Idx
        {
            // Fixed members have no cache; each get reads index 0 from the original bytes, or from
            // the extra storage, through the helper, and each set writes back through it with the
            // tracker.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        /// <summary>
        /// One cache segment per string member, built in the constructor from that member's stored
        /// bytes.
        /// </summary>
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Map_Bundle_Name;
        public override string Map_Bundle_Name
        {
            get { return _Map_Bundle_Name.Value; }
            set { _Map_Bundle_Name.Value = value; }
        }
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Stage_Map_Resource;
        public override string Stage_Map_Resource
        {
            get { return _Stage_Map_Resource.Value; }
            set { _Stage_Map_Resource.Value = value; }
        }
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _BG_Resource;
        public override string BG_Resource
        {
            get { return _BG_Resource.Value; }
            set { _BG_Resource.Value = value; }
        }
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Bg_Bundle_Name;
        public override string Bg_Bundle_Name
        {
            get { return _Bg_Bundle_Name.Value; }
            set { _Bg_Bundle_Name.Value = value; }
        }

        /// <summary>
        /// Shares the layout rules of the list segment above: the buffer must start at the size
        /// field.
        /// </summary>
        public Scenario_Stage_InfoObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Schema last index 4 is given with the widths so the helper can size extra space for
            // any of indices 0 to 4 that the stored data lacks.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 4, __elementSizes);
            // Only the variable-length members, indices 1 to 4, get cache segments; index 0 stays
            // with the fixed-property helpers.
            this._Map_Bundle_Name = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
            this._Stage_Map_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
            this._BG_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
            this._Bg_Bundle_Name = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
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
            // Fast path as in the list segment: no edits and no extra fixed storage mean the
            // source bytes are copied as they stand.
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            // Same 28-byte header as the formatter writes, so both encodings share one layout.
            offset += (8 + 4 * (4 + 1));
            // The int at index 0 is copied from wherever it now lives (original bytes or extra
            // storage); the tracker is passed with it.
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 1, ref _Map_Bundle_Name);
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref _Stage_Map_Resource);
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref _BG_Resource);
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref _Bg_Bundle_Name);
            // Closes the header with last index 4 and yields the total byte count.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 4);
        }
    }

    /// <summary>
    /// Formatter for Scenario_Stage_InfoList; the object holds one member, a list of
    /// Scenario_Stage_Info, at index 0.
    /// </summary>
    public class Scenario_Stage_InfoListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Scenario_Stage_InfoList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Scenario_Stage_InfoList value)
        {
            // A list object that was read from bytes serializes itself.
            var zeroFormatterSegment = value as IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null list objects use the same 4-byte -1 marker as the other formatters.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for a single member: 8 + 4 * 1 = 12 bytes.
            offset += (8 + 4 * (0 + 1));
            // The list is written by whatever formatter the resolver supplies for List of
            // Scenario_Stage_Info.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Scenario_Stage_Info>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Scenario_Stage_InfoList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 means null; any other value is taken as the object's total length.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The view starts at offset and spans byteSize bytes of the caller's array.
            return new Scenario_Stage_InfoListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize)) ;
        }
    }

    /// <summary>
    /// Byte-backed Scenario_Stage_InfoList with DataList at index 0, read through a cache segment.
    /// </summary>
    public class Scenario_Stage_InfoListObjectSegment<TTypeResolver> : global::Model.Scenario_Stage_InfoList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Single variable-length member, so its width is 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        /// <summary>
        /// Cache for the list member's bytes; the property reads and writes go through it.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Scenario_Stage_Info>> _DataList;
        public override System.Collections.Generic.List<global::Model.Scenario_Stage_Info> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }

        public Scenario_Stage_InfoListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Absolute position of the stored last index, 4 bytes past the size field.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // The stored last index is passed so the helper can tell whether index 0 exists in
            // these bytes.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Scenario_Stage_Info>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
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
            // Copies the source bytes whole only when the object is unchanged and has no extra
            // fixed storage.
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            offset += (8 + 4 * (0 + 1));
            // Rebuilds member 0 after the 12-byte header.
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Scenario_Stage_Info>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
        }
    }

    /// <summary>
    /// Formatter for Shop_Base_Info, which has thirteen members mixing ints, bytes and strings.
    /// </summary>
    public class Shop_Base_InfoFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Shop_Base_Info>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Shop_Base_Info value)
        {
            var zeroFormatterSegment = value as IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                // Delegates to a byte-backed instance so it can copy its source bytes when
                // unchanged.
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is written as -1 and costs 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for indices 0 to 12: 8 + 4 * 13 = 60 bytes.
            offset += (8 + 4 * (12 + 1));
            // Each member is written in index order at the advancing offset, and its index ties it
            // to the header entry the segment reads later.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Shop_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 1, value.Shop_Type);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Battle_Mode_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Category_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 4, value.Category_Type);
            // Renewal and Time_Setting are bytes, so their fixed width is 1 rather than 4.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, byte>(ref bytes, startOffset, offset, 5, value.Renewal);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Renewal_idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 7, value.Renewal_Time);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.User_Renewal_Forced);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Free_Renewal);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, byte>(ref bytes, startOffset, offset, 10, value.Time_Setting);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 11, value.Start_Time);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 12, value.End_Time);
            // 12 is the last index written above and sets how many header entries are closed.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 12);
        }

        public override global::Model.Shop_Base_Info Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the size field; -1 means the stored object was null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps the object's bytes without copying them; the result reads members lazily from
            // this array.
            return new Shop_Base_InfoObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize)) ;
        }
    }

    /// <summary>
    /// Byte-backed Shop_Base_Info: the eight fixed-size members are read and written in place by
    /// index, and the five strings go through cache segments.
    /// </summary>
    public class Shop_Base_InfoObjectSegment<TTypeResolver> : global::Model.Shop_Base_Info, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Widths by index, for example 4 at 0 for Shop_Type_Idx, 0 at 1 for the string Shop_Type,
        /// 1 at 5 for the byte Renewal; each entry must match the property type at that index.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 0, 4, 4, 0, 1, 4, 0, 4, 4, 1, 0, 0 };

        
        public override int Shop_Type_Idx
        {
            // Passes index 0 with the stored last index and the extra storage so the helper can
            // pick where the value lives.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Shop_Type;
        public override string Shop_Type
        {
            get { return _Shop_Type.Value; }
            set { _Shop_Type.Value = value; }
        }
        public override int Battle_Mode_Type_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override int Category_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Category_Type;
        public override string Category_Type
        {
            get { return _Category_Type.Value; }
            set { _Category_Type.Value = value; }
        }
        public override byte Renewal
        {
            // Byte member at index 5, matching width 1 in the table.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, byte>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, byte>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override int Renewal_idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Renewal_Time;
        public override string Renewal_Time
        {
            get { return _Renewal_Time.Value; }
            set { _Renewal_Time.Value = value; }
        }
        public override int User_Renewal_Forced
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override int Free_Renewal
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override byte Time_Setting
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, byte>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, byte>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Start_Time;
        public override string Start_Time
        {
            get { return _Start_Time.Value; }
            set { _Start_Time.Value = value; }
        }
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _End_Time;
        public override string End_Time
        {
            get { return _End_Time.Value; }
            set { _End_Time.Value = value; }
        }

        /// <summary>
        /// Same construction order as the other segments: store the buffer, make the child tracker,
        /// read the stored last index, then build the caches.
        /// </summary>
        public Shop_Base_InfoObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Schema last index 12 with the width table; if the stored data ends at a lower index,
            // missing fixed members may need extra room.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 12, __elementSizes);
            // Caches only for the string indices 1, 4, 7, 11 and 12; the fixed ones are handled by
            // the property helpers.
            this._Shop_Type = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
            this._Category_Type = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
            this._Renewal_Time = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 7, __binaryLastIndex, __tracker));
            this._Start_Time = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 11, __binaryLastIndex, __tracker));
            this._End_Time = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 12, __binaryLastIndex, __tracker));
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
            // Source bytes are copied whole only when there are no edits and no extra fixed
            // storage.
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            // Same 60-byte header as the formatter, so either writer produces one layout.
            offset += (8 + 4 * (12 + 1));
            // Fixed members are copied with their type so the width used matches the table: int
            // for 0, 2, 3, 6, 8 and 9, byte for 5 and 10.
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 1, ref _Shop_Type);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref _Category_Type);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, byte>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            // Cache segments are passed by ref, as in the other segments, so the helper can update
            // the stored field.
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 7, ref _Renewal_Time);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, byte>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 11, ref _Start_Time);
            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 12, ref _End_Time);
            // Closes the header with last index 12 and returns the total number of bytes written.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 12);
        }
    }

    /// <summary>
    /// Formatter for Shop_Base_InfoList; one member, a list of Shop_Base_Info, at index 0.
    /// </summary>
    public class Shop_Base_InfoListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Shop_Base_InfoList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Shop_Base_InfoList value)
        {
            var zeroFormatterSegment = value as IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                // A byte-backed list object serializes itself.
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is written as the 4-byte -1 marker.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for one member: 8 + 4 * 1 = 12 bytes.
            offset += (8 + 4 * (0 + 1));
            // The list goes through the resolver's formatter for List of Shop_Base_Info; each
            // non-null element is written in the Shop_Base_Info layout above.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Shop_Base_Info>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Shop_Base_InfoList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is the total size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Reports 4 so the caller moves past the null marker.
                byteSize = 4;
                return null;
            }

            // Returns a segment over the same array, from offset for byteSize bytes, without
            // copying.
            return new Shop_Base_InfoListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize)) ;
        }
    }
}
