/*
 * Reads and writes several model types and their list wrappers in a length-prefixed binary layout.
 * Each record holds a 4-byte total size, a 4-byte last field index, one 4-byte slot per field
 * index, and then the field data. A formatter writes a plain model object by reserving that header
 * and serializing the fields in index order. It reads a record by wrapping the byte range in an
 * object segment rather than decoding it up front. Each segment overrides the model's properties:
 * ints go straight to the buffer through ObjectSegmentHelper, while strings and lists go through
 * CacheSegment fields. A child DirtyTracker records edits, so Serialize can copy unchanged bytes
 * verbatim instead of rebuilding the record.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using ZeroFormatter.Formatters;

    /// <summary>
    /// Serves a serialized Gacha_Slot_Base straight from its bytes, with four int fields at indices
    /// 0 to 3. Every getter and setter goes through ObjectSegmentHelper against the stored range,
    /// so values are read from the buffer on each access. The constructor requires a range whose
    /// first 8 bytes are the size and the last-index header.
    /// </summary>
    public class Gacha_Slot_BaseObjectSegment<TTypeResolver> : global::Model.Gacha_Slot_Base, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The exact range handed to the constructor, header included. GetBufferReference hands it
        /// out, and DirectCopyAll copies it unchanged when nothing needs rebuilding.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// A child of the tracker passed in, so edits made through this segment show up in IsDirty
        /// here and are reported through the parent chain.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The last field index stored in the data, so the stored header holds this value plus one
        /// offset slots. It is passed to every field access, letting the helper compare a requested
        /// index with what the bytes contain.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built once from the stored last index and this type's own last index. A non-null value
        /// makes Serialize rebuild the record even when nothing was edited.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Byte width of each field by index. All four fields are 4-byte ints, so every entry is 4.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{ 4, 4, 4, 4 };


        /// <summary>
        /// The order matters here. The range is stored first, then the tracker is made a child,
        /// then the header is read, and the extra bytes are computed last because they depend on
        /// that header.
        /// </summary>
        public Gacha_Slot_BaseObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            this.__tracker = dirtyTracker;
            // The last index sits right after the 4-byte size. For a range starting at Offset 100,
            // it is read from bytes 104 to 107 of the underlying array.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // The 3 is this type's highest field index (0 to 3), which is compared against the
            // stored value using the sizes above.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
        }

        /// <summary>
        /// Field index 0. The getter reads the int from the buffer or the extra fixed bytes, and
        /// the setter writes it back and passes the tracker so the change is recorded.
        /// </summary>
        public override int Gacha_Slot
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Field index 1. It follows the same read-through and write-back path as Gacha_Slot, with
        /// only the index changed.
        /// </summary>
        public override int Accumulate_Reward_Count
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Accumulate_Reward_Item_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Accumulate_Reward_Item_Count
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Reports true only while the tracker is clean, meaning no setter or cache has marked an
        /// edit since the segment was built.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the view over the caller's array, not a copy. Writes into that array also show
        /// here.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Takes one of two paths. It rebuilds the record when extra fixed bytes exist or an edit
        /// was tracked, and otherwise it copies the original range. It returns the number of bytes
        /// written at offset.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // With last index 3, this reserves 4 + 4 + 16 = 24 bytes, so field 0 starts at
                // startOffset + 24.
                offset += 4 + 4 + 4 * (3 + 1); // WriteSize(4) + WriteCount(4) + (WriteOffset(4) * PropSize)
                // Fields are written in index order, and each call returns its byte count to
                // advance offset. startOffset is passed so the field's position can be recorded in
                // the header slot for its index. The values come from the original bytes, the
                // extra bytes or the edits.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                // Finishes the header at startOffset with the total length (offset minus
                // startOffset) and last index 3. For four ints, that gives 24 + 16 = 40 bytes.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);
            }
            else
            {
                // The clean path. The original range, header included, is copied to targetBytes at
                // offset.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes Gacha_Slot_BaseList as a one-field record whose only field, index 0, is DataList. It
    /// reads the record back as Gacha_Slot_BaseListObjectSegment.
    /// </summary>
    public class Gacha_Slot_BaseListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Gacha_Slot_BaseList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Gacha_Slot_BaseListFormatter()
        {
        }

        /// <summary>
        /// Returns null because the encoded length depends on the list contents, so no fixed size
        /// can be reserved ahead.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Gacha_Slot_BaseList value)
        {
            // A value that came from Deserialize is already a segment. It serializes itself and
            // can copy its bytes unchanged when clean.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                // A null value is encoded as the size -1 alone, using 4 bytes. Deserialize checks
                // for exactly this marker.
                if (value == null)
                {
                    ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }
    
                var startOffset = offset;
                // With last index 0, this reserves 4 + 4 + 4 = 12 bytes, so DataList starts at
                // startOffset + 12.
                offset += 4 + 4 + 4 * (0 + 1); // WriteSize(4) + WriteCount(4) + (WriteOffset(4) * PropSize)
                // Serializes DataList with the List formatter resolved through TTypeResolver and
                // records its position in slot 0.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Slot_Base>>(ref bytes, startOffset, offset, 0, value.DataList);
                // Writes the total size and last index 0 at startOffset, then returns the record
                // length.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }

        /// <summary>
        /// The first int at offset is the record size. It comes back through byteSize so the caller
        /// can step past the whole record.
        /// </summary>
        public override global::Model.Gacha_Slot_BaseList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            // The -1 null marker occupies only its own 4 bytes. byteSize is therefore reset to 4,
            // or the caller would step by -1.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
    
            // Wraps bytes[offset, offset + byteSize) without copying. The given tracker becomes
            // the parent of the segment's own tracker.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Gacha_Slot_BaseListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Serves a serialized Gacha_Slot_BaseList from its bytes. It exposes the single DataList field
    /// through a CacheSegment instead of decoding the list up front.
    /// </summary>
    public class Gacha_Slot_BaseListObjectSegment<TTypeResolver> : global::Model.Gacha_Slot_BaseList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Size 0 marks field 0 as variable-length. Its bytes are located by its header offset, not
        /// by a fixed width.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{ 0 };

        /// <summary>
        /// Holds field 0's byte range and returns the list through Value. It shares this segment's
        /// tracker so that assigning through it is tracked.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Slot_Base>> _DataList;

        public Gacha_Slot_BaseListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            this.__tracker = dirtyTracker;
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // GetSegment slices out field 0's bytes using the stored header. The cache is built
            // from that slice and the same tracker.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Slot_Base>>(this.__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Both the getter and the setter go through the cache, so the list comes from or goes to
        /// _DataList rather than a plain field.
        /// </summary>
        public override System.Collections.Generic.List<global::Model.Gacha_Slot_Base> DataList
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

        /// <summary>
        /// True while no edit has been tracked for this segment or its cache.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// The rebuild path is the same as Gacha_Slot_BaseObjectSegment.Serialize, but field 0 is
        /// written from the cache.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 4 + 4 + 4 * (0 + 1); // WriteSize(4) + WriteCount(4) + (WriteOffset(4) * PropSize)
                // Passed by ref so the helper can work on the stored CacheSegment field itself
                // rather than a copy of the reference slot.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Slot_Base>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // An unedited list with no extra fixed bytes is copied out exactly as it was read.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes Give_Free_Energy as a six-field record, with ints at indices 0, 3, 4 and 5 and
    /// strings at 1 and 2. It reads the record back as Give_Free_EnergyObjectSegment.
    /// </summary>
    public class Give_Free_EnergyFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Give_Free_Energy>
        where TTypeResolver : ITypeResolver, new()
    {
        public Give_Free_EnergyFormatter()
        {
        }

        /// <summary>
        /// Returns null because the two strings make the record length vary.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Give_Free_Energy value)
        {
            // Segments produced by Deserialize serialize themselves, which keeps their
            // unchanged-bytes copy path.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                // Null becomes the single int -1, which is 4 bytes. Deserialize maps it back to
                // null.
                if (value == null)
                {
                    ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }
    
                var startOffset = offset;
                // With last index 5, this reserves 4 + 4 + 24 = 32 bytes, so field 0 starts at
                // startOffset + 32.
                offset += 4 + 4 + 4 * (5 + 1); // WriteSize(4) + WriteCount(4) + (WriteOffset(4) * PropSize)
                // The indices here must match the ones Give_Free_EnergyObjectSegment uses, or a
                // round trip would read fields from the wrong slots.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Give_Free_Energy_Order);
                // The strings are written through the string formatter from TTypeResolver. Their
                // width comes from that formatter, not from a fixed size.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 1, value.Give_Free_Energy_Start_Time);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 2, value.Give_Free_Energy_End_Time);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Give_Energy_Count);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Sell_Item_Idx);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Sell_Item_Count);
                // Records last index 5 and the total size. With empty-length strings aside, the
                // ints alone add 16 bytes after the 32-byte header.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
            }
        }

        public override global::Model.Give_Free_Energy Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
    
            // The returned segment views the caller's array, so later writes into that array are
            // visible through its properties.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Give_Free_EnergyObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Serves a serialized Give_Free_Energy from its bytes. The four ints are read and written in
    /// place through ObjectSegmentHelper, and the two strings go through CacheSegment fields.
    /// </summary>
    public class Give_Free_EnergyObjectSegment<TTypeResolver> : global::Model.Give_Free_Energy, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Index 1 and index 2 are 0 because they are strings. The rest are 4-byte ints.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{ 4, 0, 0, 4, 4, 4 };

        /// <summary>
        /// Only the string fields get caches. The int fields have no backing field and live in the
        /// buffer or the extra fixed bytes.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Give_Free_Energy_Start_Time;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Give_Free_Energy_End_Time;

        public Give_Free_EnergyObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            this.__tracker = dirtyTracker;
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // The 5 is this type's highest field index, compared with the stored last index.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 5, __elementSizes);
            // Each cache is built from the byte slice of its own field index. Index 1 here and
            // index 2 on the next line must match the order used in Serialize.
            this._Give_Free_Energy_Start_Time = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(this.__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, this.__tracker));
            this._Give_Free_Energy_End_Time = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(this.__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Field index 0, an int read from and written to the buffer through the helper with this
        /// segment's tracker.
        /// </summary>
        public override int Give_Free_Energy_Order
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Field index 1. Reads and writes go through the cache, which shares this segment's
        /// tracker.
        /// </summary>
        public override string Give_Free_Energy_Start_Time
        {
            get
            {
                return this._Give_Free_Energy_Start_Time.Value;
            }
            set
            {
                this._Give_Free_Energy_Start_Time.Value = value;
            }
        }

        public override string Give_Free_Energy_End_Time
        {
            get
            {
                return this._Give_Free_Energy_End_Time.Value;
            }
            set
            {
                this._Give_Free_Energy_End_Time.Value = value;
            }
        }

        /// <summary>
        /// Field index 3. Indices 1 and 2 are the strings, so the ints resume here and run through
        /// index 5.
        /// </summary>
        public override int Give_Energy_Count
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Sell_Item_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Sell_Item_Count
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// True until any int setter or string cache marks the shared tracker dirty.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// The rebuild path mixes two helpers in index order: fixed-length copies for the ints and
        /// cache serialization for the strings. Each call advances offset by what it wrote.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // This reserves the same 32-byte header as the formatter, for last index 5.
                offset += 4 + 4 + 4 * (5 + 1); // WriteSize(4) + WriteCount(4) + (WriteOffset(4) * PropSize)
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                // The string caches are passed by ref so the helper works on the stored fields
                // themselves.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 1, ref this._Give_Free_Energy_Start_Time);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._Give_Free_Energy_End_Time);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                // Writes the total size and last index 5 at startOffset, then returns the record
                // length.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 5);
            }
            else
            {
                // When clean, the stored record is copied as is.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes Give_Free_EnergyList as a one-field record holding DataList at index 0. It reads the
    /// record back as Give_Free_EnergyListObjectSegment.
    /// </summary>
    public class Give_Free_EnergyListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Give_Free_EnergyList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Give_Free_EnergyListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Give_Free_EnergyList value)
        {
            // Segments serialize themselves, and other values are built field by field below.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }
    
                var startOffset = offset;
                // This is a 12-byte header for last index 0, so the list data begins at
                // startOffset + 12.
                offset += 4 + 4 + 4 * (0 + 1); // WriteSize(4) + WriteCount(4) + (WriteOffset(4) * PropSize)
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Give_Free_Energy>>(ref bytes, startOffset, offset, 0, value.DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }

        /// <summary>
        /// Returns null for the -1 marker and steps 4 bytes. Otherwise it wraps the sized range
        /// without copying.
        /// </summary>
        public override global::Model.Give_Free_EnergyList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
    
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Give_Free_EnergyListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Serves a serialized Give_Free_EnergyList, with DataList exposed through a CacheSegment over
    /// field 0.
    /// </summary>
    public class Give_Free_EnergyListObjectSegment<TTypeResolver> : global::Model.Give_Free_EnergyList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// 0 marks the single list field as variable-length.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{ 0 };

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Give_Free_Energy>> _DataList;

        public Give_Free_EnergyListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            this.__tracker = dirtyTracker;
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // The cache takes field 0's slice, located by the stored header, and shares this
            // segment's tracker.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Give_Free_Energy>>(this.__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, this.__tracker));
        }

        public override System.Collections.Generic.List<global::Model.Give_Free_Energy> DataList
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
            return !this.__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Rebuilds when extra fixed bytes exist or an edit was tracked, and copies the original
        /// bytes otherwise.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 4 + 4 + 4 * (0 + 1); // WriteSize(4) + WriteCount(4) + (WriteOffset(4) * PropSize)
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Give_Free_Energy>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes GuildLevel_Open_Contents as four int fields at indices 0 to 3. It reads the record
    /// back as GuildLevel_Open_ContentsObjectSegment.
    /// </summary>
    public class GuildLevel_Open_ContentsFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.GuildLevel_Open_Contents>
        where TTypeResolver : ITypeResolver, new()
    {
        public GuildLevel_Open_ContentsFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.GuildLevel_Open_Contents value)
        {
            // A value from Deserialize serializes itself, so an unedited value can be copied byte
            // for byte.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                // Null is written as the 4-byte size -1.
                if (value == null)
                {
                    ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }
    
                var startOffset = offset;
                // This reserves 24 bytes, 4 + 4 + 4 * 4, for last index 3.
                offset += 4 + 4 + 4 * (3 + 1); // WriteSize(4) + WriteCount(4) + (WriteOffset(4) * PropSize)
                // The index order 0 to 3 here must match the indices used by the segment's
                // getters.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Guild_Level);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Battle_Mode_Type_Idx);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Area_Idx);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Lobby_Show);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
            }
        }

        /// <summary>
        /// The first int is the record size, and -1 means null with a 4-byte step.
        /// </summary>
        public override global::Model.GuildLevel_Open_Contents Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
    
            return new global::ZeroFormatter.DynamicObjectSegments.Model.GuildLevel_Open_ContentsObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Serves a serialized GuildLevel_Open_Contents from its bytes. All four int fields are read
    /// from and written to the buffer through ObjectSegmentHelper.
    /// </summary>
    public class GuildLevel_Open_ContentsObjectSegment<TTypeResolver> : global::Model.GuildLevel_Open_Contents, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Four 4-byte ints, one entry per field index.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{ 4, 4, 4, 4 };


        /// <summary>
        /// Keeps the range, makes a child tracker, reads the last index from 4 bytes past the
        /// start, and then computes the extra fixed bytes in that order.
        /// </summary>
        public GuildLevel_Open_ContentsObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            this.__tracker = dirtyTracker;
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
        }

        /// <summary>
        /// Field index 0. The setter passes the tracker so CanDirectCopy turns false after a write.
        /// </summary>
        public override int Guild_Level
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Battle_Mode_Type_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Area_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Lobby_Show
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// True while nothing has been written through the setters.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// For four ints, the rebuilt record is 24 header bytes plus 16 data bytes, 40 in total.
        /// When clean, the original range is copied instead.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 4 + 4 + 4 * (3 + 1); // WriteSize(4) + WriteCount(4) + (WriteOffset(4) * PropSize)
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, this.__tracker);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes GuildLevel_Open_ContentsList as a one-field record with DataList at index 0. It reads
    /// the record back as GuildLevel_Open_ContentsListObjectSegment.
    /// </summary>
    public class GuildLevel_Open_ContentsListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.GuildLevel_Open_ContentsList>
        where TTypeResolver : ITypeResolver, new()
    {
        public GuildLevel_Open_ContentsListFormatter()
        {
        }

        /// <summary>
        /// Returns null because the length depends on how many entries DataList holds.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.GuildLevel_Open_ContentsList value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }
    
                var startOffset = offset;
                // With last index 0, this reserves 12 bytes ahead of the list data.
                offset += 4 + 4 + 4 * (0 + 1); // WriteSize(4) + WriteCount(4) + (WriteOffset(4) * PropSize)
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.GuildLevel_Open_Contents>>(ref bytes, startOffset, offset, 0, value.DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }

        /// <summary>
        /// A size of -1 means null and a 4-byte step. Any other size becomes the range handed to
        /// the list segment.
        /// </summary>
        public override global::Model.GuildLevel_Open_ContentsList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
    
            // The segment gets the caller's tracker as its parent and a view over the caller's
            // array, not a copy.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.GuildLevel_Open_ContentsListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}

#pragma warning restore 168, 219, 414
