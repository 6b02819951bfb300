/*
 * Converts model objects to ZeroFormatter's indexed binary layout and back. Each formatter writes
 * a header and one field after another through ObjectSegmentHelper. The header holds the total
 * size, the last field index and a four-byte offset slot per field. A null object is written as
 * the single value -1. Deserialize does not copy data out: it wraps the byte range in a subclass
 * of the model whose properties read Int32 fields straight from the buffer and load strings and
 * lists through cache segments. Setters mark the segment's child dirty tracker, and a segment's
 * own Serialize copies its original bytes unless it is dirty or has extra fixed bytes, in which
 * case it re-encodes every field.
 */
using System;
using System.Collections.Generic;

using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;
// Guild_Boss_TableList
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for the list wrapper whose only field, DataList at index 0, is variable length, so
    /// an object takes a 12-byte head followed by the list's own bytes.
    /// </summary>
    public class Guild_Boss_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Boss_TableList>
        where TTypeResolver : ITypeResolver, new()
    {

        public Guild_Boss_TableListFormatter()
        {

        }

        /// <summary>
        /// Null marks the encoded size as variable, because the list's length decides how many
        /// bytes follow the header.
        /// </summary>
        public override int? GetLength() { return null; }

        /// <summary>
        /// Returns the number of bytes written at offset; bytes is passed by ref, so the helpers
        /// called here can hand back a different array.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Boss_TableList value)
        {

            // An object made by Deserialize is already a segment over encoded bytes, so it
            // serializes itself and, if unmodified, can copy its original range. A null value
            // fails this cast and falls through to the next check.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is stored as a size of -1 in four bytes; Deserialize checks for the same
            // marker.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Skips the header: 4 bytes of total size, 4 bytes of last index and one 4-byte offset
            // slot for field 0, so 8 + 1 × 4 = 12, and field data starts right after it.
            offset += 12;
            // Writes DataList at the current offset, records its position in slot 0 relative to
            // startOffset and returns the bytes used, which moves offset past the list.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Boss_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
            // Writes the final size and last index 0 into the header at startOffset and returns
            // that size; it has to come after every field, since only then is offset final.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        /// <summary>
        /// Only the size prefix is examined here; the rest stays in the caller's array until a
        /// property is read.
        /// </summary>
        public override global::Model.Guild_Boss_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {

            // The first four bytes give the whole object's length, header included, and that
            // becomes byteSize for the caller to step over.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // -1 is the null marker from Serialize; the bytes consumed are then the four bytes of
            // the marker itself, not -1.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }


            // The segment keeps a reference to bytes, not a copy, so this range of the array must
            // not change while the returned object is in use.
            return new Guild_Boss_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));

        }
    }

    /// <summary>
    /// Model subclass that answers reads from its encoded bytes and records edits, so it can be
    /// written back either by copying its original range or by re-encoding.
    /// </summary>
    public class Guild_Boss_TableListObjectSegment<TTypeResolver>
        :global::Model.Guild_Boss_TableList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()

    {
        /// <summary>
        /// The exact range this object was read from, header included; used to locate fields and as
        /// the source of the raw copy in Serialize.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker made in the constructor; once it is dirty, Serialize re-encodes instead of
        /// copying.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last index read from the stored header, which may differ from this schema's last index
        /// of 0; every helper that locates a field receives it.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Whenever this is non-null, Serialize re-encodes even if nothing is dirty.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Holder for DataList: the list comes from its slice of the buffer when first read, and a
        /// value set through the property is kept here for re-encoding.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Boss_Table>> _DataList;

        /// <summary>
        /// Must receive the exact range the formatter reported, since the header is read at Offset
        /// and Offset + 4.
        /// </summary>
        public Guild_Boss_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var nativeOriginalBytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // The parameter itself is replaced by the child, so both this object and the segment
            // for DataList below work against the same child tracker.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // Offset + 4 steps over the size prefix to the last index that WriteSize stored.
            __binaryLastIndex = BinaryUtil.ReadInt32(ref nativeOriginalBytes, originalBytes.Offset + 4);
            // Compares the stored last index with schema last index 0 and __elementSizes. The
            // static array is declared further down, but C# runs static initialisers before any
            // instance is built, so it is already filled here.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            // GetSegment finds field 0's bytes through the offset table and the stored last index;
            // the cache segment turns them into a list only on demand.
            _DataList = new CacheSegment<TTypeResolver , global::System.Collections.Generic.List<global::Model.Guild_Boss_Table>> (__tracker , ObjectSegmentHelper.GetSegment(originalBytes , 0, __binaryLastIndex , dirtyTracker));
 
        }

        /// <summary>
        /// Fixed byte width per field index; 0 marks a variable-length field, here DataList.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]
        {
            0
        };


        /// <summary>
        /// Both directions go through _DataList, so a list set here is the one Serialize writes
        /// back.
        /// </summary>
        public override global::System.Collections.Generic.List<global::Model.Guild_Boss_Table> DataList
        {
            get
            {
                return _DataList.Value;
            }
            set
            {
                this._DataList.Value = value;
            }
        }


        /// <summary>
        /// True while nothing has marked the tracker dirty; unlike Serialize, this does not look at
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Hands out the original slice itself, so callers share the array this object reads from.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Writes this object at offset in targetBytes and returns its length, either rebuilt or
        /// copied.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // An edit, or a need for extra fixed bytes, means the stored range cannot simply be
            // copied, so the layout is rebuilt.
            if ((__extraFixedBytes != null) || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;
                // Writes field 0 from the cache segment, which holds either a list set through
                // DataList or the list's original bytes.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Boss_Table>> (ref targetBytes, startOffset, offset, 0, ref _DataList); 
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // An untouched object is copied byte for byte from __originalBytes without
                // decoding DataList; the copied length is returned.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

// Guild_Bouns_Payment_Item
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for a 17-field record: indices 0 to 14 are Int32 values and 15 and 16 are strings,
    /// and the order of the calls below fixes where each field lands.
    /// </summary>
    public class Guild_Bouns_Payment_ItemFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Bouns_Payment_Item>
        where TTypeResolver : ITypeResolver, new()
    {

        public Guild_Bouns_Payment_ItemFormatter()
        {

        }

        /// <summary>
        /// Null because the two strings make the encoded size vary.
        /// </summary>
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Bouns_Payment_Item value)
        {

            // A segment from Deserialize re-serializes itself, possibly as a raw copy of its
            // source bytes.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Same four-byte -1 null marker as the list formatters.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header of 8 bytes for size and last index plus 17 offset slots of 4 bytes: 8 + 17 ×
            // 4 = 76.
            offset += 76;
            // Each call writes one field at offset, records it in slot i and returns the bytes
            // used, 4 for an Int32. The indices must match __elementSizes and the property indices
            // in the segment class.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Payment_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Payment_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Vip_Level);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Item_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Buy_Item_Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Reward_Item_Idx1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Reward_Item_Count1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Reward_Item_Idx2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Reward_Item_Count2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Reward_Item_Idx3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.Reward_Item_Count3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.Bonus_Item_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 12, value.Bonus_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 13, value.Bonus_Item_Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 14, value.Bonus_User_Count);
            // Strings come after every fixed field, and their length comes from the string
            // formatter, so offsets from here on depend on the text.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 15, value.Icon_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 16, value.StringKey);
            // Last index 16 goes into the header, and the segment constructor reads it back to see
            // how many fields the buffer holds.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 16);
        }

        public override global::Model.Guild_Bouns_Payment_Item Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {

            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }


            // Wraps exactly byteSize bytes from offset; nothing is decoded until a property is
            // read.
            return new Guild_Bouns_Payment_ItemObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));

        }
    }

    /// <summary>
    /// View over one encoded record: Int32 properties are read and written at their field positions
    /// through ObjectSegmentHelper, and the two strings go through cache segments.
    /// </summary>
    public class Guild_Bouns_Payment_ItemObjectSegment<TTypeResolver>
        :global::Model.Guild_Bouns_Payment_Item, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()

    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from the stored last index against this schema's last index of 16; a non-null
        /// value forces Serialize to re-encode.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Only the variable-length fields have cache segments; the Int32 fields have no backing
        /// fields and always go through the helper.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver,global::System.String> _Icon_Resource;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver,global::System.String> _StringKey;

        public Guild_Bouns_Payment_ItemObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var nativeOriginalBytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // The child tracker is shared with the string segments below and passed to every Int32
            // setter, so edits to any property are recorded on __tracker.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            __binaryLastIndex = BinaryUtil.ReadInt32(ref nativeOriginalBytes, originalBytes.Offset + 4);
            // Schema last index 16 and the 17 widths in __elementSizes describe the layout this
            // class expects.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 16, __elementSizes);

            // Fields 15 and 16 are found through the offset table; each string is decoded only
            // when its property is first read.
            _Icon_Resource = new CacheSegment<TTypeResolver ,global::System.String> (__tracker , ObjectSegmentHelper.GetSegment(originalBytes , 15, __binaryLastIndex , dirtyTracker));
            _StringKey = new CacheSegment<TTypeResolver ,global::System.String> (__tracker , ObjectSegmentHelper.GetSegment(originalBytes , 16, __binaryLastIndex , dirtyTracker));
 
        }

        /// <summary>
        /// Indices 0 to 14 are 4-byte Int32 fields and 15 and 16 are strings with width 0, so the
        /// fixed data after the 76-byte header is 15 × 4 = 60 bytes.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]
        {
            4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,0,0
        };


        /// <summary>
        /// Field index 0; each accessor passes its own index, which must match the index both
        /// Serialize methods use for the same value.
        /// </summary>
        public override global::System.Int32 Payment_Item_Idx
        {
            get
            {
                // The helper gets the stored last index and __extraFixedBytes along with the
                // buffer, so which storage answers the read is decided there, not here.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // Passes __tracker so that the change can be recorded and later seen by
                // CanDirectCopy and Serialize.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Payment_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Vip_Level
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
        public override global::System.Int32 Item_Type_Idx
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
        public override global::System.Int32 Buy_Item_Value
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
        public override global::System.Int32 Reward_Item_Idx1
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
        public override global::System.Int32 Reward_Item_Count1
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
        public override global::System.Int32 Reward_Item_Idx2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Reward_Item_Count2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Reward_Item_Idx3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Reward_Item_Count3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Bonus_Item_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Bonus_Item_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Bonus_Item_Value
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override global::System.Int32 Bonus_User_Count
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        /// <summary>
        /// A value set here replaces the cached string and is what SerializeCacheSegment writes for
        /// index 15.
        /// </summary>
        public override global::System.String Icon_Resource
        {
            get
            {
                return _Icon_Resource.Value;
            }
            set
            {
                this._Icon_Resource.Value = value;
            }
        }
        /// <summary>
        /// Index 16, the last field; handled the same way as Icon_Resource.
        /// </summary>
        public override global::System.String StringKey
        {
            get
            {
                return _StringKey.Value;
            }
            set
            {
                this._StringKey.Value = value;
            }
        }

        /// <summary>
        /// Reports only the tracker's state; __extraFixedBytes is checked in Serialize alone.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Writes this record at offset in targetBytes and returns its length.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // An edit, or extra fixed bytes, rules out the raw copy, so every field is written
            // again.
            if ((__extraFixedBytes != null) || __tracker.IsDirty)
            {
                var startOffset = offset;
                // Same 76-byte header as in the formatter, filled in by WriteSize at the end.
                offset += 76;
                // Gets the same sources as the getters, original bytes, stored last index, extra
                // bytes and tracker, so each Int32 is written with its current value whether it
                // was changed or not.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Strings are written from their cache segments after all fixed fields, index 15
                // then 16.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.String> (ref targetBytes, startOffset, offset, 15, ref _Icon_Resource); 
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.String> (ref targetBytes, startOffset, offset, 16, ref _StringKey); 
                // Writes size and last index 16 into the header and returns the total length.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 16);
            }
            else
            {
                // Untouched record: copies the original range and returns its length.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

// Guild_Bouns_Payment_ItemList
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Same 12-byte layout as the boss table list, but field 0 holds a list of
    /// Guild_Bouns_Payment_Item values.
    /// </summary>
    public class Guild_Bouns_Payment_ItemListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Bouns_Payment_ItemList>
        where TTypeResolver : ITypeResolver, new()
    {

        public Guild_Bouns_Payment_ItemListFormatter()
        {

        }

        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Bouns_Payment_ItemList value)
        {

            // A segment from Deserialize writes itself, possibly by raw copy.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 header bytes plus one offset slot: 8 + 4 = 12.
            offset += 12;
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Bouns_Payment_Item>>(ref bytes, startOffset, offset, 0, value.DataList);
            // Last index 0: the list is the only field.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Guild_Bouns_Payment_ItemList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {

            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }


            // Keeps a reference to bytes; the list inside is decoded only when DataList is read.
            return new Guild_Bouns_Payment_ItemListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));

        }
    }

    /// <summary>
    /// Lazy view over an encoded list wrapper, built the same way as the boss table list segment.
    /// </summary>
    public class Guild_Bouns_Payment_ItemListObjectSegment<TTypeResolver>
        :global::Model.Guild_Bouns_Payment_ItemList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()

    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Bouns_Payment_Item>> _DataList;

        public Guild_Bouns_Payment_ItemListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var nativeOriginalBytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // Child tracker shared with the DataList cache segment, so setting DataList marks this
            // object dirty.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            __binaryLastIndex = BinaryUtil.ReadInt32(ref nativeOriginalBytes, originalBytes.Offset + 4);
            // Schema last index 0; a non-null result forces re-encoding in Serialize.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            _DataList = new CacheSegment<TTypeResolver , global::System.Collections.Generic.List<global::Model.Guild_Bouns_Payment_Item>> (__tracker , ObjectSegmentHelper.GetSegment(originalBytes , 0, __binaryLastIndex , dirtyTracker));
 
        }

        /// <summary>
        /// One variable-length field, so width 0.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]
        {
            0
        };


        public override global::System.Collections.Generic.List<global::Model.Guild_Bouns_Payment_Item> DataList
        {
            get
            {
                return _DataList.Value;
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
            return __originalBytes;
        }

        /// <summary>
        /// Rebuilds the 12-byte layout when dirty or when extra fixed bytes exist, otherwise copies
        /// the original range.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if ((__extraFixedBytes != null) || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Bouns_Payment_Item>> (ref targetBytes, startOffset, offset, 0, ref _DataList); 
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

// Guild_Buff
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for a seven-field record of Int32 values with one string, GBuff_Resource, at index
    /// 5.
    /// </summary>
    public class Guild_BuffFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Buff>
        where TTypeResolver : ITypeResolver, new()
    {

        public Guild_BuffFormatter()
        {

        }

        public override int? GetLength() { return null; }

        /// <summary>
        /// Same structure as the other formatters: segments write themselves, null becomes -1,
        /// anything else is encoded field by field.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Buff value)
        {

            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 bytes of size and last index plus 7 slots of 4 bytes: 8 + 7 × 4 = 36.
            offset += 36;
            // Indices 0 to 4 are Int32 fields of 4 bytes each, so the first five take 20 bytes
            // after the header.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.GBuff_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.GBuff_Level);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Hero_P_Skill_Base_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.GBuff_Upgrade_Num);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.GBuff_Upgrade_Item_Value);
            // The string lies between integers, so fields are written strictly in index order; the
            // offset table lets a reader find index 6 whatever the string's length.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 5, value.GBuff_Resource);
            // Power_Value's position depends on how long GBuff_Resource encoded.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Power_Value);
            // Last index 6 covers all seven fields.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 6);
        }

        /// <summary>
        /// Reads the size prefix; -1 means null and consumes four bytes.
        /// </summary>
        public override global::Model.Guild_Buff Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {

            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }


            // Hands the range to the Guild_Buff segment type, which reads fields from it on
            // demand.
            return new Guild_BuffObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));

        }
    }

}
