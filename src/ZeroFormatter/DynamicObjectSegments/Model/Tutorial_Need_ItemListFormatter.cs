/*
 * Encodes and decodes four model types in a binary layout where each object begins with its byte
 * size, its last member index and one 4-byte offset slot per member index, followed by the member
 * values in index order. Each formatter's Serialize hands off to a value that is already a
 * segment, writes -1 for null, or reserves the header, writes every member through
 * ObjectSegmentHelper and lets WriteSize complete the header. Deserialize does not decode members
 * up front: it wraps the object's bytes in a segment subclass whose fixed-width members are read
 * from the buffer on each access and whose variable-length members go through CacheSegment fields.
 * Each segment owns a child DirtyTracker, and while that tracker is clean and no extra fixed bytes
 * were built, re-serializing copies the original bytes unchanged.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::Model;
    using global::System;
    using global::System.Collections.Generic;
    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // Tutorial_Need_ItemList
    public class Tutorial_Need_ItemListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Tutorial_Need_ItemList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Tutorial_Need_ItemListFormatter()
        {
        }
        /// <summary>
        /// Returning null tells callers this type has no fixed encoded size, so they must advance
        /// by the count Serialize returns or the byteSize Deserialize reports.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Tutorial_Need_ItemList value)
        {
            {
                // A value produced by Deserialize is itself a segment, so it serializes itself: it
                // either copies its original bytes or rebuilds from its tracked state, instead of
                // being read back through the model's properties.
                var segment = value as IZeroFormatterSegment;
                if (segment != null) return segment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // Null is a lone 4-byte -1 in the size slot, which Deserialize checks before
                // reading anything else; 4 is returned because nothing more is written.
                BinaryUtil.WriteInt32(ref bytes, offset, -1); /* IsNull */
                return 4;
            }
            else
            {
                // The object's start is kept so that the header at that position can be completed
                // after the members have been written.
                var __tmp_offset__ = offset;
                // The header takes 8 + 4 × (lastIndex + 1) bytes: 4 for the total size, 4 for the
                // last index and one 4-byte slot per index. With only index 0 that is 8 + 4 = 12,
                // so DataList is written 12 bytes past the start.
                offset += 12;
                // The helper receives the object start, the current write position and member
                // index 0, and returns how many bytes it wrote, which moves offset to the end of
                // the object.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Tutorial_Need_Item>>(ref bytes, __tmp_offset__, offset, 0, value.DataList);
                // WriteSize gets the start, the end position and last index 0; its result becomes
                // this method's byte count, which callers add to their own offset.
                return ObjectSegmentHelper.WriteSize(ref bytes, __tmp_offset__, offset, 0);
            }
        }
        public override global::Model.Tutorial_Need_ItemList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int of an encoded object is its byte size; -1 marks the null written by
            // Serialize.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // byteSize is reset to 4 so the caller steps past only the null marker instead of
                // moving by -1.
                byteSize = 4;
                return null; /* IsNull */
            }
            else
            {
                // The segment views the caller's array through an ArraySegment of exactly byteSize
                // bytes; ArraySegment does not copy, so later changes to those bytes show through
                // the segment.
                return new Tutorial_Need_ItemListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }

    /// <summary>
    /// Subclasses the model so a decoded list can be used wherever Tutorial_Need_ItemList is
    /// expected, with DataList read through a cache over the encoded bytes.
    /// </summary>
    public class Tutorial_Need_ItemListObjectSegment<TTypeResolver> : global::Model.Tutorial_Need_ItemList, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Encoded width per member index; 0 marks index 0 as variable-length, because a list has
        /// no fixed size.
        /// </summary>
        static int[] __elementSizes = new[] { 0 };
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last member index as stored in the buffer header, which CreateExtraFixedBytes compares
        /// against this type's own last index of 0.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from the stored and schema last indexes; whenever it is non-null, Serialize
        /// rebuilds the object instead of copying the original bytes.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Holds the encoded slice for index 0 together with the tracker; both the getter and the
        /// setter of DataList go through its Value.
        /// </summary>
        CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Tutorial_Need_Item>> _DataList;
        public override global::System.Collections.Generic.List<global::Model.Tutorial_Need_Item> DataList
        {
            get { return _DataList.Value; }
            // Assigning replaces the value held in _DataList, and Serialize later writes from that
            // same field.
            set { this._DataList.Value = value; }
        }
        public Tutorial_Need_ItemListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // Each segment takes its own child of the passed tracker; that child is the one handed
            // to the cache and checked by CanDirectCopy and Serialize.
            dirtyTracker = dirtyTracker.CreateChild();
            this.__tracker = dirtyTracker;
            // Skips the 4-byte size to read the stored last index. Adding originalBytes.Offset is
            // required because the object may start anywhere inside the shared array.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
            // GetSegment is given index 0 and the stored last index to pick out the list's bytes
            // inside the original buffer.
            _DataList = new CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Tutorial_Need_Item>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, __tracker));
        }
        public bool CanDirectCopy()
        {
            // True whenever the child tracker is clean; unlike Serialize, this method does not
            // look at __extraFixedBytes.
            return !this.__tracker.IsDirty;
        }
        public ArraySegment<byte> GetBufferReference()
        {
            // Returns the view the segment was built on, size header included.
            return __originalBytes;
        }
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A full rebuild happens when members changed or extra fixed bytes exist; otherwise
            // the original encoding is written as it is.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __tmp_offset__ = offset;
                offset += 12;
                // The cache field is passed by ref, so the helper works on the segment's own
                // cached state rather than on a copy of the struct or class reference.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Tutorial_Need_Item>>(ref targetBytes, __tmp_offset__, offset, 0, ref _DataList);
                // Last index 0 is written as this type's schema index, whatever __binaryLastIndex
                // was read from the buffer.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __tmp_offset__, offset, 0);
            }
            else
            {
                // Copies the whole original slice, header included, to targetBytes at offset; its
                // result is the number of bytes written.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    // Tutorial_EventList
    public class Tutorial_EventListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Tutorial_EventList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Tutorial_EventListFormatter()
        {
        }
        /// <summary>
        /// Null means a variable size, because the event list's length depends on its contents.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Tutorial_EventList value)
        {
            {
                // Decoded event lists serialize themselves, which allows a raw copy when nothing
                // was changed.
                var segment = value as IZeroFormatterSegment;
                if (segment != null) return segment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // Null event list: only the -1 marker, 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1); /* IsNull */
                return 4;
            }
            else
            {
                var __tmp_offset__ = offset;
                // One member at index 0 gives a header of 8 + 4 × 1 = 12 bytes.
                offset += 12;
                // The List of Tutorial_Event is written through the formatter the resolver
                // supplies for that type, right after the header.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Tutorial_Event>>(ref bytes, __tmp_offset__, offset, 0, value.DataList);
                // Completes the header with last index 0 and returns the total written since
                // __tmp_offset__.
                return ObjectSegmentHelper.WriteSize(ref bytes, __tmp_offset__, offset, 0);
            }
        }
        public override global::Model.Tutorial_EventList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the size slot; -1 again means null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Null consumes only the 4-byte marker.
                byteSize = 4;
                return null; /* IsNull */
            }
            else
            {
                // Wraps exactly byteSize bytes of the caller's array; events are decoded only when
                // DataList is read.
                return new Tutorial_EventListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }

    public class Tutorial_EventListObjectSegment<TTypeResolver> : global::Model.Tutorial_EventList, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Index 0 is the event list, a variable-length member, so its width is 0.
        /// </summary>
        static int[] __elementSizes = new[] { 0 };
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Cache over the encoded event list; DataList reads and writes only through this field.
        /// </summary>
        CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Tutorial_Event>> _DataList;
        public override global::System.Collections.Generic.List<global::Model.Tutorial_Event> DataList
        {
            get { return _DataList.Value; }
            set { this._DataList.Value = value; }
        }
        public Tutorial_EventListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // The segment keeps a child tracker of its own rather than the tracker passed in.
            dirtyTracker = dirtyTracker.CreateChild();
            this.__tracker = dirtyTracker;
            // Stored last index read 4 bytes after the object start, past the size.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Schema last index 0 and the width table go to the helper together with the stored
            // index.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
            // The slice for index 0 is located using the stored last index from the buffer.
            _DataList = new CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Tutorial_Event>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, __tracker));
        }
        public bool CanDirectCopy()
        {
            // Reports whether the original bytes may be reused, based only on the tracker.
            return !this.__tracker.IsDirty;
        }
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A changed tracker or extra fixed bytes forces the rebuild path below.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __tmp_offset__ = offset;
                // 12-byte header for a single member index.
                offset += 12;
                // Writes the cached event list at index 0 directly after the header.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Tutorial_Event>>(ref targetBytes, __tmp_offset__, offset, 0, ref _DataList);
                // Finishes with schema last index 0.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __tmp_offset__, offset, 0);
            }
            else
            {
                // Unchanged segment: the original bytes are copied as a whole.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    // Tutorial_Need_Item
    public class Tutorial_Need_ItemFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Tutorial_Need_Item>
        where TTypeResolver : ITypeResolver, new()
    {
        public Tutorial_Need_ItemFormatter()
        {
        }
        /// <summary>
        /// Although all five members are fixed-width ints, GetLength still reports no fixed size,
        /// so callers use the returned counts.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Tutorial_Need_Item value)
        {
            {
                var segment = value as IZeroFormatterSegment;
                if (segment != null) return segment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1); /* IsNull */
                return 4;
            }
            else
            {
                var __tmp_offset__ = offset;
                // Five member indexes, 0 to 4, give a header of 8 + 4 × 5 = 28 bytes.
                offset += 28;
                // Members are written in index order 0 to 4, and each call returns 4 for an int,
                // so the body ends 48 bytes after the start.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __tmp_offset__, offset, 0, value.Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __tmp_offset__, offset, 1, value.Tutorial_Base_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __tmp_offset__, offset, 2, value.Item_Type_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __tmp_offset__, offset, 3, value.Item_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __tmp_offset__, offset, 4, value.Item_Cnt);
                // Last index 4 matches the five slots reserved above.
                return ObjectSegmentHelper.WriteSize(ref bytes, __tmp_offset__, offset, 4);
            }
        }
        public override global::Model.Tutorial_Need_Item Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Size slot first; -1 marks null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null; /* IsNull */
            }
            else
            {
                // Returns a lazy view; each int property is read from these bytes when accessed.
                return new Tutorial_Need_ItemObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }

    public class Tutorial_Need_ItemObjectSegment<TTypeResolver> : global::Model.Tutorial_Need_Item, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Five 4-byte widths, one per int member; with no variable-length member there is no
        /// CacheSegment field.
        /// </summary>
        static int[] __elementSizes = new[] { 4, 4, 4, 4, 4 };
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        public override int Idx
        {
            // Nothing is cached here: each read calls GetFixedProperty for index 0 with the
            // original bytes, the stored last index, the extra fixed bytes and the tracker.
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            // Writes go through SetFixedProperty with the same arguments plus the new value and
            // the child tracker.
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Tutorial_Base_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Item_Type_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Item_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Item_Cnt
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public Tutorial_Need_ItemObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            this.__tracker = dirtyTracker;
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Schema last index 4 and the five widths are compared against the stored last index.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 4, __elementSizes);
        }
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Same rule as the list segments: rebuild if changed or extra bytes exist, otherwise
            // copy.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __tmp_offset__ = offset;
                // 28-byte header for indexes 0 to 4.
                offset += 28;
                // SerializeFixedLength gets the original bytes, the extra fixed bytes and the
                // tracker for each index, so every int is taken from the segment's current state.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Closes the header with last index 4.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __tmp_offset__, offset, 4);
            }
            else
            {
                // Raw copy of the original slice.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    // Tutorial_Event
    public class Tutorial_EventObjectSegment<TTypeResolver> : global::Model.Tutorial_Event, IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Thirteen widths for indexes 0 to 12; index 5 is 0 because it holds the string, every
        /// other entry is a 4-byte int or float.
        /// </summary>
        static int[] __elementSizes = new[] { 4, 4, 4, 4, 4, 0, 4, 4, 4, 4, 4, 4, 4 };
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Only variable-length member, at index 5; the twelve fixed members are read straight from
        /// the buffer.
        /// </summary>
        CacheSegment<TTypeResolver, string> _Resoure_Name;
        public override int Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Event_Type_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override float PosX
        {
            // Floats also occupy 4 bytes and go through the same fixed-property helpers, with
            // float as the type argument.
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override float PosY
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Box_Shape_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override string Resoure_Name
        {
            // Reads come from the cached string segment rather than from GetFixedProperty.
            get { return _Resoure_Name.Value; }
            set { this._Resoure_Name.Value = value; }
        }
        public override int String_Idx
        {
            // Index numbering continues at 6 after the string, so fixed indexes are not contiguous
            // with property order alone.
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Battle_Mode_Type_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Battle_Mode_Type_Value
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override float Delay
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Button_Type_Number
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Button_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public override int Sound_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker); }
        }
        public Tutorial_EventObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            this.__tracker = dirtyTracker;
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Schema last index 12 is passed with the thirteen widths.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 12, __elementSizes);
            // Locates the string's bytes at index 5 using the stored last index.
            _Resoure_Name = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 5, this.__binaryLastIndex, __tracker));
        }
        public bool CanDirectCopy()
        {
            // True whenever the child tracker is clean.
            return !this.__tracker.IsDirty;
        }
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when changed or extra fixed bytes exist; otherwise the original bytes are
            // reused.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __tmp_offset__ = offset;
                // Thirteen indexes give 8 + 4 × 13 = 60 header bytes.
                offset += 60;
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Indexes 2 and 3 are floats; the type argument must match the property type or
                // the 4 bytes are read as the wrong kind.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __tmp_offset__, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __tmp_offset__, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // At index 5 the writer switches to the cached string, keeping strict index order
                // so the header slots stay in sequence.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __tmp_offset__, offset, 5, ref _Resoure_Name);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __tmp_offset__, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __tmp_offset__, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Closes the header with last index 12, matching the 60-byte reservation.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __tmp_offset__, offset, 12);
            }
            else
            {
                // Unchanged event: its original bytes are copied in full.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

}
