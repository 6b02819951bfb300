/*
 * Writes Model.Option_Table and Model.Option_TableList in an object layout and reads them back
 * lazily. Each formatter's Serialize writes a header and then the property values in index order;
 * the header holds the total size, the last index and one 4-byte slot per index. Deserialize reads
 * only the leading size and wraps the byte range in an ObjectSegment subclass whose accessors work
 * on that range when called. Each segment owns a child DirtyTracker. While the tracker is clean
 * and __extraFixedBytes is null, serializing the segment again copies its original bytes;
 * otherwise it rebuilds the layout property by property.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for Option_Table: four Int32 properties at indexes 0 to 3, behind a 24-byte header
    /// for any non-null value that is not already a segment.
    /// </summary>
    public class Option_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Option_Table>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Option_TableFormatter() { }


        /// <summary>
        /// Null tells callers the encoded size is not fixed, so the size has to come from each
        /// Serialize result or from the stored size.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }
        /// <summary>
        /// Returns the number of bytes written from offset onward; bytes is passed by ref, so a
        /// callee may replace the array.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Option_Table value)
        {
            // A value produced by Deserialize below is already a segment, and it serializes
            // itself; that path lets an unchanged object copy its original bytes instead of
            // encoding them again.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);
            // Null is encoded as a lone size field of -1, which takes 4 bytes and is the marker
            // that Deserialize checks for.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            // The start is kept so each helper can record its property under an index relative to
            // it, and so WriteSize can complete the header there.
            var __startOffset = offset;
            // The header is 4 bytes of size, 4 bytes of last index, and 4 bytes for each of
            // indexes 0..3: 8 + 4 × 4 = 24. Property data begins right after it.
            offset += 24;// fixed property size is 24.
            // Each call writes one property at offset, registers it under its index, and returns
            // the bytes it used, which moves offset forward. Indexes 0..3 must match the segment
            // class and __elementSizes. Four 4-byte Int32 values put the end at __startOffset + 24
            // + 16 = __startOffset + 40.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 0, value.Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 1, value.High_Value);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 2, value.Normal_Value);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 3, value.Low_Value);
            // Last index 3 is the highest index written above, and WriteSize's result is what this
            // method returns.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 3);
        }

        /// <summary>
        /// Reads the int at offset as the object's total size. The value -1 means null; in that
        /// case 4 bytes are consumed and null is returned.
        /// </summary>
        public override global::Model.Option_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // No field is decoded at this point. ArraySegment is a view over the same array, so
            // the segment reads from bytes and changes nothing in it until a property is used.
            return new Option_TableObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Option_Table subclass whose overridden properties read from and write to the encoded byte
    /// range instead of holding fields.
    /// </summary>
    public class Option_TableObjectSegment<TTypeResolver> : global::Model.Option_Table, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Range that covers the whole encoded object, header included; GetBufferReference and the
        /// direct-copy path both return or copy this range.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// This object's own tracker. Its IsDirty flag decides whether Serialize copies the
        /// original bytes or re-encodes them.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last index stored in the data; it can differ from 3, the last index this class declares.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Null or a buffer; when it is non-null, Serialize takes the rebuild branch even if
        /// nothing is dirty.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        public Option_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            // CreateChild gives the segment a tracker of its own, derived from the caller's
            // tracker; every accessor and Serialize use only __tracker.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The last index sits 4 bytes after the size, the same place the formatter's 24-byte
            // header reserved for it.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Built from the stored last index, this class's last index 3 and the per-index sizes;
            // the result decides the first condition in Serialize.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);

        }

        /// <summary>
        /// Byte size of each property, in index order: 4 for each Int32. A size of 0 would mark a
        /// variable-length value.
        /// </summary>
        static readonly int[] __elementSizes = new int[]
        {
            4,
            4,
            4,
            4,
        };

        /// <summary>
        /// Index 0 here must equal the index used for Idx in the formatter's Serialize and in this
        /// class's Serialize; renumbering one place alone breaks decoding.
        /// </summary>
        public override System.Int32 Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // The setter hands over __tracker, the same tracker whose IsDirty flag later picks
                // the rebuild branch in Serialize.
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 1; the same accessor pattern as Idx.
        /// </summary>
        public override System.Int32 High_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 2.
        /// </summary>
        public override System.Int32 Normal_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 3, the last index, which is why the constructor and both Serialize methods pass 3.
        /// </summary>
        public override System.Int32 Low_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// True while the tracker records no change. Unlike Serialize, it does not look at
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the stored view itself, which refers to the shared array rather than a copy of
        /// it.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A rebuild is needed when extra fixed bytes exist or any change was recorded;
            // otherwise the original encoding is still valid.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Same 24-byte header as in the formatter, because the layout must be identical
                // whichever path writes it.
                offset += 24;//fixed is
                // Each fixed-length call receives the stored last index, the original bytes, the
                // extra buffer and the tracker for its index, and writes that property's current
                // 4-byte value.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Completes the header with last index 3, as the formatter does.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 3);
            }
            else
            {
                // Copies __originalBytes into targetBytes at offset without decoding anything.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    /// <summary>
    /// Formatter for Option_TableList: a single List&lt;Option_Table&gt; property at index 0.
    /// </summary>
    public class Option_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Option_TableList>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Option_TableListFormatter() { }


        public override int? GetLength()
        {
            return null;
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Option_TableList value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __startOffset = offset;
            // 12 = 4 bytes of size + 4 bytes of last index + one 4-byte slot for index 0.
            offset += 12;// fixed property size is 12.
            // The list has variable length, so only the helper's return value moves offset past
            // it; the list is encoded by whatever formatter TTypeResolver provides for
            // List<Option_Table>.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Option_Table>>(ref bytes, __startOffset, offset, 0, value.DataList);
            // 0 is the last and only index.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        /// <summary>
        /// Same null handling as Option_TableFormatter.Deserialize: a size of -1 yields null and 4
        /// consumed bytes.
        /// </summary>
        public override global::Model.Option_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Returns a lazy view over the same array; nothing is decoded yet.
            return new Option_TableListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Option_TableList subclass that serves DataList from the encoded range through a cache.
    /// </summary>
    public class Option_TableListObjectSegment<TTypeResolver> : global::Model.Option_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        public Option_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Reads the last index stored 4 bytes after the size.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // This class declares last index 0, and the one element size is 0 for the
            // variable-length list.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            
            // DataList is wrapped here, once, in a CacheSegment over the range recorded for index
            // 0. Reads and writes then go through that wrapper, not through per-call helpers as
            // the Int32 properties do.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Option_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));

        }

        /// <summary>
        /// 0 marks index 0 as variable-length.
        /// </summary>
        static readonly int[] __elementSizes = new int[]
        {
            0,
        };
        /// <summary>
        /// Not readonly, because Serialize passes it by ref to SerializeCacheSegment.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Option_Table>> _DataList;
        /// <summary>
        /// Both accessors go through _DataList.Value, so the cache decides when the list is decoded
        /// and keeps any assigned list.
        /// </summary>
        public override System.Collections.Generic.List<global::Model.Option_Table> DataList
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
        /// True while the tracker has recorded no change.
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
        /// Rebuilds when extra fixed bytes exist or the tracker is dirty, and otherwise copies the
        /// original bytes.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Same 12-byte header as the list formatter writes.
                offset += 12;//fixed is
                // The cache is passed by ref and writes the list at offset; its return value is
                // the list's encoded length.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Option_Table>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                // Nothing recorded as changed, so the original bytes are copied as they are.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
