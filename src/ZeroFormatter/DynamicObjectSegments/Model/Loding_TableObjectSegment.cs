/*
 * Lets several table records be read and written in ZeroFormatter's object layout without decoding
 * every field up front. Each formatter writes a plain model object by reserving a header, writing
 * each property in field-index order, and then filling in the header through WriteSize. On
 * reading, it does not copy fields out; it returns an ObjectSegment subclass of the model that
 * wraps the byte range. In that subclass, int properties are read and written through
 * ObjectSegmentHelper at their field index, and strings and lists go through CacheSegment fields.
 * Each segment keeps its own child DirtyTracker, and its Serialize copies the original bytes
 * verbatim unless the tracker is dirty or extra fixed bytes exist. A stored size of -1 stands for
 * a null object in every formatter here.
 */
#pragma warning disable 219
#pragma warning disable 168
#pragma warning disable 162
#pragma warning disable 164

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Loding_Table backed by an already-serialized object. Fields 0–4 are ints reached through
    /// ObjectSegmentHelper by index, and field 5 is a string held in a cache segment. The helpers
    /// all receive the same buffer, header data and tracker.
    /// </summary>
    public class Loding_TableObjectSegment<TTypeResolver> : global::Model.Loding_Table, ZeroFormatter.Segments.IZeroFormatterSegment
      where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// __originalBytes is the slice holding the whole object, header included. Serialize copies
        /// it out unchanged on the clean path, and GetBufferReference returns it as-is.
        /// </summary>
        readonly global::System.ArraySegment<byte> __originalBytes; readonly global::ZeroFormatter.DirtyTracker __tracker;
        /// <summary>
        /// __binaryLastIndex is the highest field index recorded in the stored header, which can be
        /// lower than this type's last index of 5. __extraFixedBytes is whatever
        /// CreateExtraFixedBytes built from that gap, and any non-null value forces Serialize onto
        /// the rebuild path.
        /// </summary>
        readonly int __binaryLastIndex; readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Field 5 has a variable length, so it gets a CacheSegment built from its slice instead of
        /// the fixed-offset helpers that the int fields use.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Loding_Image_Resource;

        public Loding_TableObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var __array = originalBytes.Array;
            __originalBytes = originalBytes;
            // The caller's tracker is replaced by a child before it is stored, so every helper
            // call below and every later accessor uses the child rather than the tracker passed
            // in.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // The header is laid out as [int byteSize][int lastIndex][int offset per index].
            // Offset 0 holds the size that Deserialize already read, and offset 4 holds the last
            // index. For a Loding_Table written with all six fields, this reads 5.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __array, originalBytes.Offset + 4);
            // This must run after __binaryLastIndex is set. It reads __elementSizes, which is
            // declared further down but is a static field, so it is initialized before any
            // instance constructor runs.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 5, __elementSizes);
            // Index 5 is the only non-fixed field, so it is the only one wrapped here. Its slice
            // is located through the header, and the segment shares the child tracker.
            this._Loding_Image_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Byte widths by field index: 4 for each int at 0–4, and 0 for the string at 5, whose
        /// length varies. The array length of 6 is the last index plus one, matching the 5 passed
        /// to CreateExtraFixedBytes.
        /// </summary>
        private static readonly int[] __elementSizes = new[] { 4, 4, 4, 4, 4, 0 };

        /// <summary>
        /// Each int property passes its own field index (0 here, then 1–4 below) together with the
        /// header data. That index must stay equal to the position used in Serialize and in
        /// __elementSizes, or reads and writes would hit another field's bytes.
        /// </summary>
        public override int Loding_Idx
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

        public override int Output_Val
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

        public override int String_Index_Min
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

        public override int String_Index_Max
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

        public override int Hero_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// The string goes through the cache segment, so a value set here is what
        /// SerializeCacheSegment sees for index 5. No byte offsets are involved, unlike the int
        /// properties.
        /// </summary>
        public override string Loding_Image_Resource
        {
            get
            {
                return this._Loding_Image_Resource.Value;
            }
            set
            {
                this._Loding_Image_Resource.Value = value;
            }
        }

        /// <summary>
        /// Returns true only while the child tracker is not dirty, meaning __originalBytes still
        /// stands for this object as stored.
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
        /// Returns the number of bytes written starting at offset. The object is re-encoded when
        /// extra fixed bytes exist or the tracker is dirty; otherwise the stored bytes are copied
        /// whole.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Reserves the header: 32 = 4 for the size + 4 for the last index + 6 × 4 offsets
                // for indexes 0–5. The fields are written after it, and the header is filled in
                // last.
                offset += 32;

                // Each call writes one field at offset, records where it starts relative to
                // __startOffset, and returns its length so that offset advances. The calls must
                // run in index order 0 to 5. The int helpers receive both __originalBytes and
                // __extraFixedBytes as possible sources of the current value.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The string is written last from its cache segment, passed by ref.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 5, ref _Loding_Image_Resource);

                // WriteSize fills in the size and last index 5 at __startOffset, and its result
                // becomes the return value.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 5);
            }
            else
            {
                // Nothing changed and no fields were added, so the stored bytes are copied
                // verbatim and no field is re-encoded.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for Loding_TableList, whose only field is DataList at index 0.
    /// </summary>
    public class Loding_TableListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Loding_TableList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Loding_TableListFormatter()
        {
        }

        /// <summary>
        /// A null length marks the type as variable-size, so no fixed byte count is promised to
        /// callers.
        /// </summary>
        public override int? GetLength()
        {
            return default(int?);
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Loding_TableList value)
        {
            // A value produced by Deserialize is already a segment, so it serializes itself and
            // may copy its stored bytes directly. For a null value the cast also yields null, so
            // null falls through to the next check.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);
            // Null is written as a size of -1 and takes 4 bytes. Deserialize maps -1 back to null.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __startOffset = offset;
            // 12 = 4 + 4 + 1 × 4, the header for a single field at index 0.
            offset += 12;

            // DataList is encoded by the resolver's formatter for List<Loding_Table>, and its
            // start is recorded under index 0.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Loding_Table>>(ref bytes, __startOffset, offset, 0, value.DataList);

            // The last index written to the header is 0.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        /// <summary>
        /// Reads the size at offset. For -1 it returns null and reports 4 bytes consumed. Otherwise
        /// it wraps exactly byteSize bytes from offset in a segment over the same array, with no
        /// copy. For example, a stored size of 40 gives ArraySegment(bytes, offset, 40) and reports
        /// byteSize 40.
        /// </summary>
        public override global::Model.Loding_TableList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new global::ZeroFormatter.DynamicObjectSegments.Model.Loding_TableListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Loding_TableList backed by stored bytes, with DataList as its single field at index 0.
    /// </summary>
    public class Loding_TableListObjectSegment<TTypeResolver> : global::Model.Loding_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
      where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes; readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex; readonly byte[] __extraFixedBytes;
        /// <summary>
        /// The list is held in a cache segment, not decoded when the segment is built.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Loding_Table>> _DataList;

        public Loding_TableListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var __array = originalBytes.Array;
            __originalBytes = originalBytes;
            // The stored tracker is a child of the caller's one, shared by the list cache below.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // This reads the last index recorded in the header, which is 0 for a list written by
            // Loding_TableListFormatter.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __array, originalBytes.Offset + 4);
            // The schema's last index is 0 here, because DataList is the only field.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Loding_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// One entry, left at 0, because index 0 is a list and has no fixed width.
        /// </summary>
        private static readonly int[] __elementSizes = new int[1];

        public override global::System.Collections.Generic.List<global::Model.Loding_Table> DataList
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
        /// Either re-encodes the header plus DataList, or copies __originalBytes when the tracker
        /// is clean and no extra fixed bytes exist.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                offset += 12;

                // The list is written from the cache segment, passed by ref, as field 0.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Loding_Table>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);

                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                // Unchanged list object: the stored bytes are copied as they are.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for Mail_Type_Info, with an int at index 0 and four strings at indexes 1–4.
    /// </summary>
    public class Mail_Type_InfoFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Mail_Type_Info>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Mail_Type_InfoFormatter()
        {
        }

        /// <summary>
        /// The type has no fixed length, because four of its fields are strings.
        /// </summary>
        public override int? GetLength()
        {
            return default(int?);
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Mail_Type_Info value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            // Segments from Deserialize write themselves, so an unchanged record is copied instead
            // of re-encoded.
            if (segment != null) return segment.Serialize(ref bytes, offset);
            if (value == null)
            {
                // A null record becomes a 4-byte size of -1.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __startOffset = offset;
            // 28 = 4 + 4 + 5 × 4 offsets for indexes 0–4.
            offset += 28;

            // Fields are written in index order 0–4. Each index here must match the one the
            // segment class uses for the same property.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Mail_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 1, value.Mail_Type_Icon_Res);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 2, value.Mail_Type_String_Key);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 3, value.Mail_Type_Title_String_Key);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 4, value.Mail_Type_SendName_String_Key);

            // WriteSize records 4 as the last index, together with the total size.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 4);
        }

        /// <summary>
        /// Returns null for a size of -1, with 4 bytes consumed. Otherwise it returns a segment
        /// over byteSize bytes of the same array without decoding any field.
        /// </summary>
        public override global::Model.Mail_Type_Info Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new global::ZeroFormatter.DynamicObjectSegments.Model.Mail_Type_InfoObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Mail_Type_Info backed by stored bytes. Mail_Type_Idx is read at index 0 through the
    /// fixed-property helpers, and the four strings each have their own cache segment.
    /// </summary>
    public class Mail_Type_InfoObjectSegment<TTypeResolver> : global::Model.Mail_Type_Info, ZeroFormatter.Segments.IZeroFormatterSegment
      where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes; readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex; readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One cache segment per string index, 1–4. Index 0 has none because it is an int read in
        /// place.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Mail_Type_Icon_Res;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Mail_Type_String_Key;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Mail_Type_Title_String_Key;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Mail_Type_SendName_String_Key;

        public Mail_Type_InfoObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var __array = originalBytes.Array;
            __originalBytes = originalBytes;
            // A child tracker is created, and the int helpers and all four caches share it.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // The last index stored in the header lets the helpers tell which fields this buffer
            // actually holds.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __array, originalBytes.Offset + 4);
            // 4 is this type's last index, and __elementSizes has 4 + 1 entries.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 4, __elementSizes);
            // Each string is found through its own index in the header, and the order 1–4 matches
            // the formatter.
            this._Mail_Type_Icon_Res = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
            this._Mail_Type_String_Key = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
            this._Mail_Type_Title_String_Key = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
            this._Mail_Type_SendName_String_Key = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// 4 bytes for the int at index 0, and 0 for the variable-length strings at 1–4.
        /// </summary>
        private static readonly int[] __elementSizes = new[] { 4, 0, 0, 0, 0 };

        /// <summary>
        /// Index 0 here must match the first SerializeFixedLength call and the formatter's first
        /// field.
        /// </summary>
        public override int Mail_Type_Idx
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

        public override string Mail_Type_Icon_Res
        {
            get
            {
                return this._Mail_Type_Icon_Res.Value;
            }
            set
            {
                this._Mail_Type_Icon_Res.Value = value;
            }
        }

        public override string Mail_Type_String_Key
        {
            get
            {
                return this._Mail_Type_String_Key.Value;
            }
            set
            {
                this._Mail_Type_String_Key.Value = value;
            }
        }

        public override string Mail_Type_Title_String_Key
        {
            get
            {
                return this._Mail_Type_Title_String_Key.Value;
            }
            set
            {
                this._Mail_Type_Title_String_Key.Value = value;
            }
        }

        public override string Mail_Type_SendName_String_Key
        {
            get
            {
                return this._Mail_Type_SendName_String_Key.Value;
            }
            set
            {
                this._Mail_Type_SendName_String_Key.Value = value;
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
        /// The same two-way choice as the other segments: rebuild when dirty or when fields were
        /// added, otherwise copy the stored bytes verbatim.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // The 28-byte header for indexes 0–4, filled in by WriteSize once all fields are
                // written.
                offset += 28;

                // The int is written first at index 0, taken from the stored bytes or
                // __extraFixedBytes.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The strings follow from their caches in index order. Each call returns its byte
                // count, which advances offset.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 1, ref _Mail_Type_Icon_Res);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 2, ref _Mail_Type_String_Key);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 3, ref _Mail_Type_Title_String_Key);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 4, ref _Mail_Type_SendName_String_Key);

                // The size and last index 4 go into the header, and the result is the byte count.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 4);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for Mail_Type_InfoList, whose single field DataList sits at index 0.
    /// </summary>
    public class Mail_Type_InfoListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Mail_Type_InfoList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Mail_Type_InfoListFormatter()
        {
        }

        public override int? GetLength()
        {
            return default(int?);
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Mail_Type_InfoList value)
        {
            // A segment from Deserialize handles its own output, including the verbatim copy when
            // unchanged.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);
            if (value == null)
            {
                // The -1 size marker for null uses 4 bytes.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __startOffset = offset;
            // 12 = 4 + 4 + 4, the header for one field.
            offset += 12;

            // The list is written by the resolver's formatter for List<Mail_Type_Info>.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Mail_Type_Info>>(ref bytes, __startOffset, offset, 0, value.DataList);

            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        public override global::Model.Mail_Type_InfoList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The size at offset decides between null (-1, counted as 4 bytes) and a segment
            // spanning byteSize bytes.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new global::ZeroFormatter.DynamicObjectSegments.Model.Mail_Type_InfoListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Mail_Type_InfoList backed by stored bytes, with its list kept in a cache segment at index 0.
    /// </summary>
    public class Mail_Type_InfoListObjectSegment<TTypeResolver> : global::Model.Mail_Type_InfoList, ZeroFormatter.Segments.IZeroFormatterSegment
      where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes; readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex; readonly byte[] __extraFixedBytes;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Mail_Type_Info>> _DataList;

        public Mail_Type_InfoListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var __array = originalBytes.Array;
            __originalBytes = originalBytes;
            // A child tracker shared with the list cache decides between copy and rebuild in
            // Serialize.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // The header's last-index field sits 4 bytes after the size.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __array, originalBytes.Offset + 4);
            // The schema's last index is 0, the single list field.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Mail_Type_Info>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// A single zero entry, because the list at index 0 has no fixed width.
        /// </summary>
        private static readonly int[] __elementSizes = new int[1];

        public override global::System.Collections.Generic.List<global::Model.Mail_Type_Info> DataList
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
        /// Copies __originalBytes when the tracker is clean and no extra fixed bytes exist;
        /// otherwise it re-encodes.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Reserves size, last index and one offset: 12 bytes.
                offset += 12;

                // DataList is written from its cache by ref as field 0.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Mail_Type_Info>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);

                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                // An unchanged object is copied verbatim.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for Monster_Ai_Table, a record of 20 fields at indexes 0–19 that mixes ints,
    /// floats and strings.
    /// </summary>
    public class Monster_Ai_TableFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Monster_Ai_Table>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Monster_Ai_TableFormatter()
        {
        }

        /// <summary>
        /// The length is variable because several fields are strings.
        /// </summary>
        public override int? GetLength()
        {
            return default(int?);
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Monster_Ai_Table value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            // Values that are already segments serialize themselves, skipping the per-field writes
            // below.
            if (segment != null) return segment.Serialize(ref bytes, offset);
            if (value == null)
            {
                // Null is stored as a 4-byte size of -1.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __startOffset = offset;
            // 88 = 4 + 4 + 20 × 4 offsets for indexes 0–19.
            offset += 88;

            // Each field is written through the resolver's formatter for its declared type. The
            // indexes run 0 to 19 with no gaps, and every position's offset is recorded in the
            // header reserved above.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.num);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 1, value.idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 2, value.target);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 3, value.ran_cent_x);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 4, value.ran_cent_y);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 5, value.ran_range_x);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 6, value.ran_range_y);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 7, value.ran_compare);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 8, value.ran_value);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 9, value.att_attribute);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 10, value.att_condition);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 11, value.att_compare);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 12, value.att_value);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 13, value.att_compare2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 14, value.att_targetcnt);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 15, value.normalattack);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 16, value.askill01);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 17, value.askill02);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 18, value.askill03);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 19, value.retreat);

            // The last index passed here is 19, matching the final field written and the 20
            // offsets reserved.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 19);
        }

        /// <summary>
        /// Reads the size prefix first. -1 yields null with 4 bytes consumed, and any other value
        /// yields a segment over byteSize bytes of the same array.
        /// </summary>
        public override global::Model.Monster_Ai_Table Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new global::ZeroFormatter.DynamicObjectSegments.Model.Monster_Ai_TableObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
