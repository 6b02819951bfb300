/*
 * Serializes several model types to a length-prefixed binary layout and reads them back as segment
 * objects that subclass those model types and keep a reference to the source bytes. Each
 * formatter's Serialize writes a header and then one field per index, with a size of -1 standing
 * for null; Deserialize reads that size and wraps the matching byte range in the corresponding
 * ObjectSegment. A segment routes its properties through helper calls keyed by field index and
 * shares one child DirtyTracker among them. On a later Serialize, an unchanged segment with no
 * extra fixed bytes copies its original range whole; otherwise it rebuilds the layout field by
 * field, so each field's index must agree between formatter, constructor, properties and
 * Serialize.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter.Segments;
using Model;
using ZeroFormatter.Formatters;
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Exposes a String_Ui backed by a byte range, holding each of its eight string fields (indices
    /// 0 to 7) in a CacheSegment built from that field's bytes; properties read and write through
    /// the caches, and Serialize passes the caches back to the helper by ref.
    /// </summary>
    public class String_UiObjectSegment<TTypeResolver> : global::Model.String_Ui, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Byte range this object was built from; GetBufferReference returns it and DirectCopyAll
        /// copies it when nothing forces a rebuild.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker handed to every CacheSegment below; its IsDirty flag is one of the two
        /// conditions that choose the rebuild path in Serialize.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Highest field index recorded in the source bytes, taken from the second Int32 of the
        /// header; the first Int32 is the total byte size.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Result of CreateExtraFixedBytes; when it is non-null, Serialize takes the rebuild path
        /// even if no property was written.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Static, so shared by all instances of one closed generic type; one entry per field index
        /// 0 to 7, left at zero for these string fields, whereas Summon_Info uses 4 for each of its
        /// fixed-size fields.
        /// </summary>
        static readonly int[] __elementSizes = new int[8];
        /// <summary>
        /// Cache for field index 0; each following cache takes the next index, and the same index
        /// is used in the constructor and in Serialize.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Type;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Key_Value;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Kor;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Eng;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Chn_gan;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Chn_bun;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Jpn;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Ind;
         
        /// <summary>
        /// Expects originalBytes to begin at this object's header. It reads the stored last index,
        /// prepares extra fixed bytes against this class's last index 7, then builds one
        /// CacheSegment per field from GetSegment with that field's index.
        /// </summary>
        public String_UiObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            // Local copy of the array reference so it can be passed by ref to ReadInt32 without
            // touching the stored segment.
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes; // store first.
            // The segment works through its own child tracker, and every cache below receives that
            // same child, so IsDirty reflects writes made through this object.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Reads at Offset + 4: for an object starting at offset 100, the size sits at 100 and
            // the last index at 104.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Gets both the stored last index and this class's last index 7, plus the per-field
            // sizes, so the helper can compare the stored layout with this class's; a non-null
            // result forces Serialize to rebuild.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 7, __elementSizes);
            // Field 0 is Type; GetSegment also gets the stored last index and the tracker.
            // Changing this index without changing Serialize would read and write the field in
            // different slots.
            this._Type = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
            this._Key_Value = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
            this._Kor = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
            this._Eng = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
            this._Chn_gan = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
            this._Chn_bun = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, __tracker));
            this._Jpn = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 6, __binaryLastIndex, __tracker));
            this._Ind = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 7, __binaryLastIndex, __tracker));
        }
        
        /// <summary>
        /// Reads and writes pass through the cache for field 0; the cache holds the same tracker as
        /// this object.
        /// </summary>
        public override string Type
        {
            get { return _Type.Value; }
            set { _Type.Value = value; }
        }
        /// <summary>
        /// Same pattern for field 1; the properties below continue with indices 2 to 7 in
        /// declaration order.
        /// </summary>
        public override string Key_Value
        {
            get { return _Key_Value.Value; }
            set { _Key_Value.Value = value; }
        }
        public override string Kor
        {
            get { return _Kor.Value; }
            set { _Kor.Value = value; }
        }
        public override string Eng
        {
            get { return _Eng.Value; }
            set { _Eng.Value = value; }
        }
        public override string Chn_gan
        {
            get { return _Chn_gan.Value; }
            set { _Chn_gan.Value = value; }
        }
        public override string Chn_bun
        {
            get { return _Chn_bun.Value; }
            set { _Chn_bun.Value = value; }
        }
        public override string Jpn
        {
            get { return _Jpn.Value; }
            set { _Jpn.Value = value; }
        }
        public override string Ind
        {
            get { return _Ind.Value; }
            set { _Ind.Value = value; }
        }
            
        #region ZeroFormatter
        /// <summary>
        /// True until the tracker reports a write, meaning the source bytes still describe this
        /// object.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }
        
        /// <summary>
        /// Returns the stored range itself, which still points into the array given to Deserialize.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }
        
        /// <summary>
        /// Returns the number of bytes written at offset. If there are no extra fixed bytes and the
        /// tracker is clean, the original range is copied as is; otherwise the header and each
        /// field are written again.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Either condition alone forces a rebuild: a write through the tracker, or a layout
            // difference reported by CreateExtraFixedBytes.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // Reserves the header before any field: 4 bytes of size, 4 of last index, and 4
                // per field index 0 to 7, so 8 + 8 × 4 = 40.
                offset += 40;
                // Each call receives the header start, the current write position and its field
                // index, and returns the length it wrote, which moves offset on to the next field;
                // the cache is passed by ref so the helper may update it. Calls stay in index
                // order.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 0, ref _Type);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 1, ref _Key_Value);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref _Kor);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref _Eng);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref _Chn_gan);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 5, ref _Chn_bun);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 6, ref _Jpn);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 7, ref _Ind);
                // Called after every field, with last index 7; its return value becomes this
                // method's result.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 7);
            }
            else
            {
                // Clean path: the whole original range is copied to targetBytes at offset without
                // re-encoding any field.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
        #endregion
    }
}
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formats a String_UiList whose only stored field is DataList at index 0: segment values
    /// serialize themselves, null becomes a -1 size, and any other value is laid out fresh.
    /// </summary>
    public class String_UiListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.String_UiList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Null signals a variable encoded length, so callers cannot assume a fixed size for this
        /// type.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }
        
        /// <summary>
        /// Returns bytes written at offset; bytes is passed by ref so the callees may replace the
        /// array.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.String_UiList value)
        {
            // Tested before the null check; a null value fails the cast and falls through to that
            // check.
            var zeroFormatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                // A deserialized object reuses its own copy-or-rebuild logic instead of being
                // re-encoded here.
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // Null marker: only the -1 size is written, taking 4 bytes, which Deserialize
                // recognizes.
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // Header for one field: 4 size + 4 last index + 4 × 1 = 12.
            offset += 12;
            // The list is encoded by whatever formatter TTypeResolver supplies for
            // List<String_Ui>.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.String_Ui>>(ref bytes, startOffset, offset, 0, value.DataList);
            // Last index 0, matching the single field.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }
        
        /// <summary>
        /// Reads the leading Int32 size: -1 yields null with 4 bytes consumed; any other value is
        /// taken as the whole object's length and wrapped in a segment.
        /// </summary>
        public override global::Model.String_UiList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The marker itself occupies 4 bytes, so byteSize goes from -1 to 4 for the
                // caller's offset arithmetic.
                byteSize = 4;
                return null;
            }
            // ArraySegment does not copy, so the new segment keeps reading the caller's array
            // within the byteSize range taken from the header.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.String_UiListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
        
    }
}
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Segment view of String_UiList with a single cached field, DataList at index 0, using the
    /// same copy-or-rebuild scheme as String_UiObjectSegment but a 12-byte header.
    /// </summary>
    public class String_UiListObjectSegment<TTypeResolver> : global::Model.String_UiList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Single entry for field 0, left at zero.
        /// </summary>
        static readonly int[] __elementSizes = new int[1];
        /// <summary>
        /// Cache for field 0, built from GetSegment in the constructor and passed by ref to
        /// SerializeCacheSegment.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.String_Ui>> _DataList;
         
        public String_UiListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes; // store first.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 0 is this class's last field index, passed together with the index stored in the
            // bytes.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.String_Ui>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }
        
        /// <summary>
        /// Setting replaces the list through the cache, which shares this segment's tracker.
        /// </summary>
        public override global::System.Collections.Generic.List<global::Model.String_Ui> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }
            
        #region ZeroFormatter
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
            // Rebuild when written to or when extra fixed bytes exist; otherwise copy the stored
            // range.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // 8 + 1 × 4 = 12 bytes of header for the one field.
                offset += 12;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.String_Ui>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Unchanged object: emits the exact bytes it was read from.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
        #endregion
    }
}
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formats Summon_Info with six Int32 fields (indices 0 to 5) and two Single fields (6 and 7);
    /// segment values serialize themselves, null becomes -1, other values are written field by
    /// field through the resolver's formatters.
    /// </summary>
    public class Summon_InfoFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Summon_Info>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }
        
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Summon_Info value)
        {
            var zeroFormatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // 40-byte header: 8 + 8 × 4 for indices 0 to 7.
            offset += 40;
            // Index and order must match Summon_InfoObjectSegment, which reads index 0 back as
            // Summon_Idx.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Summon_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Sommon_Monster_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Summon_Lv_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Summon_Lv_Value);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Summon_Lv_LevelUp_base);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Summon_Ai_Type_Idx);
            // Fields 6 and 7 use the Single formatter; the segment reads these indices back as
            // float.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 6, value.Summon_Position_X);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 7, value.Summon_Duration);
            // Last index 7 covers all eight fields.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 7);
        }
        
        public override global::Model.Summon_Info Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A -1 size marks null; any other value becomes the length of the wrapped range.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // The segment references the caller's array over offset..offset + byteSize instead of
            // copying it.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Summon_InfoObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
        
    }
}
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Segment view of Summon_Info with no per-field caches: each getter and setter calls the
    /// fixed-property helpers with its index, the source bytes, the stored last index,
    /// __extraFixedBytes and the tracker.
    /// </summary>
    public class Summon_InfoObjectSegment<TTypeResolver> : global::Model.Summon_Info, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Every field is 4 bytes wide, Int32 or Single, one entry per index 0 to 7.
        /// </summary>
        static readonly int[] __elementSizes = new int[] {4,4,4,4,4,4,4,4};
         
        public Summon_InfoObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes; // store first.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // No caches follow; fixed-size values are reached by index on each property access.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 7, __elementSizes);
        }
        public override int Summon_Idx
        {
            // Each access goes back to the helper instead of a stored value; index 0 must match
            // index 0 in the formatter and in Serialize.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            // The setter passes the same buffers and the tracker whose IsDirty flag Serialize
            // checks.
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override int Sommon_Monster_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override int Summon_Lv_Type_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override int Summon_Lv_Value
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override int Summon_Lv_LevelUp_base
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override int Summon_Ai_Type_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override float Summon_Position_X
        {
            // Index 6 switches the type argument to Single; reading it as Int32 would reinterpret
            // the same 4 bytes.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Single>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Single>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override float Summon_Duration
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Single>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Single>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
            
        #region ZeroFormatter
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }
        
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }
        
        /// <summary>
        /// Same copy-or-rebuild choice as the other segments, but each field is written from the
        /// buffers and tracker rather than from a cache.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // 8 + 8 × 4 = 40, matching the header Summon_InfoFormatter reserves.
                offset += 40;
                // SerializeFixedLength is given the original bytes, extra fixed bytes and tracker
                // because the field values live in those buffers, not in fields of this object.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Indices 6 and 7 use Single, as the properties and the formatter do.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Single>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Single>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Last index 7; the result is the total length for this object.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 7);
            }
            else
            {
                // Unchanged object: its stored range is copied whole.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
        #endregion
    }
}
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formats a Summon_InfoList with DataList as its only field at index 0, following the same
    /// segment, null and fresh-layout branches as String_UiListFormatter.
    /// </summary>
    public class Summon_InfoListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Summon_InfoList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }
        
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Summon_InfoList value)
        {
            var zeroFormatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // 12-byte header: 8 + 1 × 4.
            offset += 12;
            // The list is encoded by the formatter TTypeResolver returns for List<Summon_Info>.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Summon_Info>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }
        
        public override global::Model.Summon_InfoList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // First Int32 is the object's byte size, or -1 for null.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Wraps the caller's array without copying it.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Summon_InfoListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
        
    }
}
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Segment view of Summon_InfoList with DataList cached at index 0, rebuilt on write or extra
    /// fixed bytes and copied whole otherwise.
    /// </summary>
    public class Summon_InfoListObjectSegment<TTypeResolver> : global::Model.Summon_InfoList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        static readonly int[] __elementSizes = new int[1];
        /// <summary>
        /// Cache for field 0; the DataList property and Serialize both go through it.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Summon_Info>> _DataList;
         
        public Summon_InfoListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes; // store first.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Last field index 0 for this class, alongside the stored index.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Summon_Info>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }
        
        public override global::System.Collections.Generic.List<global::Model.Summon_Info> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }
            
        #region ZeroFormatter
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
            // Either a tracked write or extra fixed bytes sends this object down the rebuild path.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // Header sized 8 + 1 × 4 = 12.
                offset += 12;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Summon_Info>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Unchanged object: emits its stored bytes.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
        #endregion
    }
}
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formats Survival_NewRecord_Reward with nine Int32 fields at indices 0 to 8; segment values
    /// serialize themselves, null is written as -1, and other values are laid out field by field.
    /// </summary>
    public class Survival_NewRecord_RewardFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Survival_NewRecord_Reward>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }
        
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Survival_NewRecord_Reward value)
        {
            var zeroFormatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // 44-byte header: 8 + 9 × 4 for indices 0 to 8.
            offset += 44;
            // Index order here defines where each value sits; a reader of these bytes must use the
            // same indices.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Accumulate_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Accumulate_Damage_Min);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Accumulate_Damage_Max);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Meterial_Idx_1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Meterial_Idx_1_Cnt);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Meterial_Idx_2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Meterial_Idx_2_Cnt);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Meterial_Idx_3);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Meterial_Idx_3_Cnt);
            // Last index 8 covers all nine fields.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 8);
        }
        
        public override global::Model.Survival_NewRecord_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // -1 means null and takes 4 bytes; any other value is the object's full length.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Wraps the caller's bytes in Survival_NewRecord_RewardObjectSegment without copying
            // them.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Survival_NewRecord_RewardObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
        
    }
}
