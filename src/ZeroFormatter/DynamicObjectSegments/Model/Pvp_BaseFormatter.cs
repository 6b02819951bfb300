/*
 * Writes Model.Pvp_Base and Model.Pvp_BaseList in an object layout and reads them back as lazy
 * views. Each formatter's Serialize writes a size/last-index header with one slot per index, then
 * the properties in index order. Deserialize checks the leading size and wraps the range in a
 * segment subclass. Pvp_Base mixes Int32 values, read through helpers on each access, with a
 * string at index 2 that is held in a CacheSegment. The list type carries one List<Pvp_Base> at
 * index 0. A segment copies its original bytes when reserialized unless its child DirtyTracker is
 * dirty or __extraFixedBytes is non-null.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for Pvp_Base: Int32 at indexes 0, 1 and 3 and a string at index 2.
    /// </summary>
    public class Pvp_BaseFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Pvp_Base>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Pvp_BaseFormatter() { }


        /// <summary>
        /// Null means the length varies; with a string inside, the size cannot be a constant.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_Base value)
        {
            // Segments from Deserialize serialize themselves and can copy their original bytes
            // unchanged.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);
            // Null is written as the 4-byte size -1, the marker Deserialize checks for.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __startOffset = offset;
            // 24 = size 4 + last index 4 + four index slots of 4 bytes each, even though index 2
            // is variable-length.
            offset += 24;// fixed property size is 24.
            // Order and indexes 0..3 must match Pvp_BaseObjectSegment and its __elementSizes (4,
            // 4, 0, 4).
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 0, value.Pvp_Category_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 1, value.Pvp_Type_Idx);
            // The string's length depends on its content, so only this call's return value moves
            // offset past it; the three Int32 calls add 4 each.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __startOffset, offset, 2, value.Pvp_Type);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 3, value.Pvp_Mod_Idx);
            // 3 is the highest index written; the result is the byte count this method returns.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 3);
        }

        /// <summary>
        /// A size of -1 means null and a 4-byte read; any other size becomes the length of the
        /// range the segment views.
        /// </summary>
        public override global::Model.Pvp_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // The segment shares the bytes array, and properties are decoded only when accessed.
            return new Pvp_BaseObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Pvp_Base subclass whose properties work directly on the encoded bytes, with the string held
    /// in a cache.
    /// </summary>
    public class Pvp_BaseObjectSegment<TTypeResolver> : global::Model.Pvp_Base, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last index found in the data; it is compared with this class's last index 3.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// When non-null, Serialize re-encodes even if nothing is dirty.
        /// </summary>
        readonly byte[] __extraFixedBytes;


        public Pvp_BaseObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            // A child tracker, so changes are recorded on this object's own tracker; IsDirty on it
            // drives CanDirectCopy and Serialize.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The last index is the int right after the 4-byte size.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Compares the stored last index with 3 using __elementSizes; the result is the first
            // condition checked in Serialize.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
            
            // Only the string gets a CacheSegment, built once over the range recorded for index 2;
            // the Int32 properties have no field.
            this._Pvp_Type = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));

        }

        /// <summary>
        /// Index-ordered sizes: 4 for each Int32, and 0 at index 2, which marks the string as
        /// variable-length.
        /// </summary>
        static readonly int[] __elementSizes = new int[]
        {
            4,
            4,
            0,
            4,
        };
        /// <summary>
        /// Not readonly, because Serialize passes it by ref.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Pvp_Type;
        /// <summary>
        /// Index 0; the index must agree with both Serialize methods.
        /// </summary>
        public override System.Int32 Pvp_Category_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // __tracker is passed to the setter and is the same tracker Serialize consults
                // through IsDirty.
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 1.
        /// </summary>
        public override System.Int32 Pvp_Type_Idx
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
        /// Index 2 is read and written through the cache rather than through GetFixedProperty or
        /// SetFixedProperty.
        /// </summary>
        public override System.String Pvp_Type
        {
            get
            {
                return _Pvp_Type.Value;
            }
            set
            {
                _Pvp_Type.Value = value;
            }
        }

        /// <summary>
        /// Index 3 comes after the string in the layout, but it is still a fixed 4-byte slot
        /// addressed by index.
        /// </summary>
        public override System.Int32 Pvp_Mod_Idx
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
        /// Reports only the tracker state and does not check __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original view over the shared array.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // The rebuild branch runs if extra fixed bytes exist or a change was recorded.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Same 24-byte header as Pvp_BaseFormatter.Serialize.
                offset += 24;//fixed is
                // Fixed-length values are written from the sources passed in: original bytes,
                // extra buffer and tracker.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The string goes through its cache by ref; the length returned moves offset.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, __startOffset, offset, 2, ref _Pvp_Type);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Finishes the header with last index 3.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 3);
            }
            else
            {
                // Copies the unchanged encoded range to targetBytes at offset.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    /// <summary>
    /// Formatter for Pvp_BaseList, whose only property is the list at index 0.
    /// </summary>
    public class Pvp_BaseListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Pvp_BaseList>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Pvp_BaseListFormatter() { }


        public override int? GetLength()
        {
            return null;
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_BaseList value)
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
            // The list's length varies, so offset advances by the returned byte count; element
            // encoding comes from the resolver's formatter for List<Pvp_Base>.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_Base>>(ref bytes, __startOffset, offset, 0, value.DataList);
            // 0 is the only index.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        public override global::Model.Pvp_BaseList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 yields null and a 4-byte read.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Lazy view; the list is not decoded here.
            return new Pvp_BaseListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Pvp_BaseList subclass that exposes DataList through a cache over the encoded range.
    /// </summary>
    public class Pvp_BaseListObjectSegment<TTypeResolver> : global::Model.Pvp_BaseList, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        public Pvp_BaseListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Last index 0 and size 0: the single property is variable-length.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            
            // The cache for index 0 is created in the constructor, so DataList always has a
            // backing CacheSegment.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_Base>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));

        }

        static readonly int[] __elementSizes = new int[]
        {
            0,
        };
        /// <summary>
        /// Passed by ref in Serialize, so it is not readonly.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_Base>> _DataList;
        /// <summary>
        /// Decoding and assignment both happen through _DataList.Value.
        /// </summary>
        public override System.Collections.Generic.List<global::Model.Pvp_Base> DataList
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
        /// True while no change is recorded.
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
        /// The same two branches as the other segments: re-encode, or copy the original bytes.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Header of 12 bytes, matching Pvp_BaseListFormatter.
                offset += 12;//fixed is
                // The cache writes the list and returns its length.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_Base>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                // Copy of the original range when nothing requires re-encoding.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
