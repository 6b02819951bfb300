/*
 * Binary serialization for String_Base, an int Idx plus six string fields, and for
 * String_BaseList, which holds one DataList. Each formatter writes a header holding the total
 * size, the last field index and one offset per field, then the field values. On read, each
 * formatter returns an ObjectSegment subclass that wraps the byte slice instead of building a
 * plain object. The segment reads the int in place and decodes strings lazily through cache
 * segments, while a child DirtyTracker records edits. When nothing has been edited, reserializing
 * copies the original bytes unchanged; otherwise the record is rebuilt field by field, in the same
 * index order the formatter used.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Internal;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Generic over the type resolver, which supplies the formatters that ObjectSegmentHelper uses
    /// for the int and string fields.
    /// </summary>
    public class String_BaseFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.String_Base>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public String_BaseFormatter()
        {
        }
        /// <summary>
        /// A null length means the size varies per value, so callers take it from the return value
        /// of Serialize or from the size word.
        /// </summary>
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.String_Base value)
        {
            // A value that came from Deserialize is already a segment, so it serializes itself,
            // and it can copy its original bytes when it has not been edited.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if(segment != null) return segment.Serialize(ref bytes, offset);

            // Null is stored as a lone size word of -1, four bytes long, and Deserialize turns it
            // back into null.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;

            // Reserves the header before any field: 4 bytes of total size, 4 of last index, and a
            // 4-byte offset for each of the seven indices 0 to 6, so 8 + 7 × 4 = 36.
            offset += 36;
            // Each call puts this field's start position into its header slot, writes the value at
            // the current offset and returns the bytes written, so offset keeps advancing. Indices
            // 0 to 6 must match the ones the segment reads, or existing data would decode into the
            // wrong fields.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 1, value.Kor);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 2, value.Eng);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 3, value.Chn_gan);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 4, value.Chn_bun);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 5, value.Jpn);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 6, value.Ind);
            // Fills in the total size and last index 6 at the start of the header and returns the
            // byte count, which the caller uses to advance.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 6);
        }

        /// <summary>
        /// The returned object only references the given array, because ArraySegment does not copy
        /// it, so changing that array later changes what the fields read.
        /// </summary>
        public override global::Model.String_Base Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // -1 is the null marker written by Serialize; 4 bytes are reported so the caller still
            // skips past it.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps exactly byteSize bytes from offset; nothing is decoded until a property is
            // read.
            return new String_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// String_Base view over serialized bytes that also implements IZeroFormatterSegment, so the
    /// formatter can hand it back for fast reserialization.
    /// </summary>
    public class String_BaseObjectSegment<TTypeResolver> : global::Model.String_Base, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The record's own slice, starting at its size word; fixed fields are read from it and
        /// written into it.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker shared by every field; any setter marks it dirty, which turns off direct
        /// copying.
        /// </summary>
        readonly ZeroFormatter.DirtyTracker __tracker;
        /// <summary>
        /// Last field index present in the stored data, which can be lower than the 6 this type
        /// defines.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Extra storage for fixed fields beyond the stored last index; when it is non-null,
        /// Serialize must rebuild instead of copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One lazily decoding cache per string field, at indices 1 to 6.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Kor;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Eng;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Chn_gan;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Chn_bun;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Jpn;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Ind;

        /// <summary>
        /// Fixed byte width per field index: 4 for the int at index 0, and 0 marking the
        /// variable-length strings.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{4, 0, 0, 0, 0, 0, 0};

        public String_BaseObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // BinaryUtil.ReadInt32 takes the array by ref, and a property cannot be passed by ref,
            // so the array goes into a local first.
            var nullCheck = originalBytes.Array;

            this.__originalBytes = originalBytes;
            // Creating a child tracker lets an edit on this object also count as dirty for the
            // tracker it came from.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The second int of the header, after the size word, is the stored last index.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref nullCheck, originalBytes.Offset + sizeof(int));
            // Compares the stored last index with the schema's last index 6 and yields null when
            // no fixed field is missing.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 6, __elementSizes);

            // Each cache gets the slice for its field index from the header offsets; decoding
            // waits until the first read.
            _Kor = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
            _Eng = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
            _Chn_gan = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
            _Chn_bun = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
            _Jpn = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, __tracker));
            _Ind = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 6, __binaryLastIndex, __tracker));
        }

        public override int Idx
        {
            get
            {
                // Decoded from the bytes by field index 0 on every access rather than cached.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // Written into the bytes in place and recorded in the tracker, so the next
                // Serialize rebuilds instead of copying.
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override string Kor
        {
            get
            {
                // Each string property reads through its cache and is decoded once; setters
                // replace the cached value and mark the tracker dirty.
                return _Kor.Value;
            }
            set
            {
                _Kor.Value = value;
            }
        }
        public override string Eng
        {
            get
            {
                return _Eng.Value;
            }
            set
            {
                _Eng.Value = value;
            }
        }
        public override string Chn_gan
        {
            get
            {
                return _Chn_gan.Value;
            }
            set
            {
                _Chn_gan.Value = value;
            }
        }
        public override string Chn_bun
        {
            get
            {
                return _Chn_bun.Value;
            }
            set
            {
                _Chn_bun.Value = value;
            }
        }
        public override string Jpn
        {
            get
            {
                return _Jpn.Value;
            }
            set
            {
                _Jpn.Value = value;
            }
        }
        public override string Ind
        {
            get
            {
                return _Ind.Value;
            }
            set
            {
                _Ind.Value = value;
            }
        }

        /// <summary>
        /// True only while no field has been set since deserialization.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Exposes the original slice so callers can copy it unchanged.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when fields were edited or when extra fixed storage exists, since the
            // original bytes alone would lack those values.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;

                offset += 36;
                // Uses the same 36-byte header and index order as the formatter; the int comes
                // from the original or extra bytes, and each string from its cache or its original
                // slice.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 1, ref _Kor);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref _Eng);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref _Chn_gan);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref _Chn_bun);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 5, ref _Jpn);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 6, ref _Ind);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 6);
            }
            else
            {
                // Unchanged record: copies the original slice, header included, and returns its
                // length.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    /// <summary>
    /// Serializes String_BaseList, whose single field DataList sits at index 0.
    /// </summary>
    public class String_BaseListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.String_BaseList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public String_BaseListFormatter()
        {
        }
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.String_BaseList value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if(segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;

            // The header here is 4 bytes of size + 4 of last index + one 4-byte offset for index
            // 0, which gives 12 bytes.
            offset += 12;
            // The list is written by whatever formatter the resolver supplies for
            // List<String_Base>.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.String_Base>>(ref bytes, startOffset, offset, 0, value.DataList);
            // Last index is 0 because the list is the only field.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.String_BaseList Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // Uses the same -1 null marker and 4-byte skip as the element formatter.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new String_BaseListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Lazy view over a serialized list record, built like String_BaseObjectSegment but with a
    /// single cached field.
    /// </summary>
    public class String_BaseListObjectSegment<TTypeResolver> : global::Model.String_BaseList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.String_Base>> _DataList;

        /// <summary>
        /// A single variable-length field, so its fixed width is 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{0};

        public String_BaseListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var nullCheck = originalBytes.Array;

            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref nullCheck, originalBytes.Offset + sizeof(int));
            // The schema's last index is 0 here.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            // DataList is decoded from slot 0 only when it is first read.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.String_Base>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override global::System.Collections.Generic.List<global::Model.String_Base> DataList
        {
            get
            {
                return _DataList.Value;
            }
            // Assigning a new list marks the tracker dirty, so the next Serialize rebuilds.
            set
            {
                _DataList.Value = value;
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

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds with the 12-byte header when dirty or when extra storage exists; otherwise
            // copies the original bytes.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;

                offset += 12;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.String_Base>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
