/*
 * Writes Model.Pvp_BestHeroMatch_Rule and Model.Pvp_BestHeroMatch_RuleList in an object layout and
 * reads them back lazily. Serialize writes a header of size, last index and one slot per index,
 * then each property in index order. Deserialize only checks the leading size before wrapping the
 * range in a segment subclass. The rule has a string at index 0 held in a CacheSegment and an
 * Int32 at index 1 read through helpers. Its list type has a single list at index 0. A segment
 * copies its bytes unchanged on reserialization unless its child tracker is dirty or
 * __extraFixedBytes is non-null.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for Pvp_BestHeroMatch_Rule: a string at index 0 and an Int32 at index 1.
    /// </summary>
    public class Pvp_BestHeroMatch_RuleFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Pvp_BestHeroMatch_Rule>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Pvp_BestHeroMatch_RuleFormatter() { }


        /// <summary>
        /// Null means the length varies, because the string makes the size depend on the data.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_BestHeroMatch_Rule value)
        {
            // An existing segment serializes itself and may copy its original bytes.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);
            // Null is written as a size of -1 in 4 bytes.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __startOffset = offset;
            // 16 = 4 bytes of size + 4 bytes of last index + two 4-byte slots for indexes 0 and 1.
            offset += 16;// fixed property size is 16.
            // The string comes first, so the Int32 starts at __startOffset + 16 + the string's
            // encoded length.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __startOffset, offset, 0, value.Value_Name);
            // Index 1 adds 4 bytes, matching __elementSizes in the segment class.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 1, value.Value);
            // 1 is the last index written.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 1);
        }

        public override global::Model.Pvp_BestHeroMatch_Rule Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 means null, with 4 bytes consumed.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Returns a view over the same array without decoding anything.
            return new Pvp_BestHeroMatch_RuleObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Pvp_BestHeroMatch_Rule subclass that serves its properties from the encoded range.
    /// </summary>
    public class Pvp_BestHeroMatch_RuleObjectSegment<TTypeResolver> : global::Model.Pvp_BestHeroMatch_Rule, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// When non-null, Serialize rebuilds even if nothing is dirty.
        /// </summary>
        readonly byte[] __extraFixedBytes;


        public Pvp_BestHeroMatch_RuleObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            // A child tracker whose IsDirty flag chooses between copying and re-encoding.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The stored last index is read right after the size.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Compares the stored last index with this class's last index 1, using the sizes
            // below.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);
            
            // Index 0, the string, gets its cache once here over the range recorded for that
            // index.
            this._Value_Name = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));

        }

        /// <summary>
        /// 0 marks index 0 as variable-length; 4 is the Int32 at index 1.
        /// </summary>
        static readonly int[] __elementSizes = new int[]
        {
            0,
            4,
        };
        /// <summary>
        /// Not readonly, because Serialize passes it by ref.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Value_Name;
        /// <summary>
        /// Reads and writes go through the cache, which handles decoding of the string.
        /// </summary>
        public override System.String Value_Name
        {
            get
            {
                return _Value_Name.Value;
            }
            set
            {
                _Value_Name.Value = value;
            }
        }

        /// <summary>
        /// Index 1, which must match both Serialize methods.
        /// </summary>
        public override System.Int32 Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // The tracker passed here is the one whose IsDirty flag Serialize checks.
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Looks at the tracker only, not at __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original view itself.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Re-encodes when extra fixed bytes exist or a change was recorded.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // Same 16-byte header as the formatter.
                offset += 16;//fixed is
                // The string is written first through its cache, and its length moves offset.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, __startOffset, offset, 0, ref _Value_Name);
                // The Int32 at index 1 is written from the original bytes, the extra buffer or the
                // tracker state passed in.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Last index 1 completes the header.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 1);
            }
            else
            {
                // Copies the unchanged encoded range.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    /// <summary>
    /// Formatter for Pvp_BestHeroMatch_RuleList: one list property at index 0.
    /// </summary>
    public class Pvp_BestHeroMatch_RuleListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Pvp_BestHeroMatch_RuleList>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Pvp_BestHeroMatch_RuleListFormatter() { }


        public override int? GetLength()
        {
            return null;
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_BestHeroMatch_RuleList value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __startOffset = offset;
            // 12 = 4 bytes of size + 4 bytes of last index + one 4-byte slot.
            offset += 12;// fixed property size is 12.
            // The list length varies; the resolver's formatter for List<Pvp_BestHeroMatch_Rule>
            // writes it and returns the byte count.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_BestHeroMatch_Rule>>(ref bytes, __startOffset, offset, 0, value.DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        public override global::Model.Pvp_BestHeroMatch_RuleList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 means null, with 4 bytes consumed.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Lazy view; nothing is decoded yet.
            return new Pvp_BestHeroMatch_RuleListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Pvp_BestHeroMatch_RuleList subclass that exposes DataList through a cache.
    /// </summary>
    public class Pvp_BestHeroMatch_RuleListObjectSegment<TTypeResolver> : global::Model.Pvp_BestHeroMatch_RuleList, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        public Pvp_BestHeroMatch_RuleListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Last index 0 with the single size 0.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            
            // The list's cache is created once, over the range recorded for index 0.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_BestHeroMatch_Rule>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));

        }

        static readonly int[] __elementSizes = new int[]
        {
            0,
        };
        /// <summary>
        /// Passed by ref from Serialize.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_BestHeroMatch_Rule>> _DataList;
        public override System.Collections.Generic.List<global::Model.Pvp_BestHeroMatch_Rule> DataList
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
        /// True while the tracker records no change.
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
        /// Either rebuilds the header and list, or copies the original bytes.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // 12-byte header, as in the list formatter.
                offset += 12;//fixed is
                // The cache writes the list and returns its length.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_BestHeroMatch_Rule>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                // Copy of the original encoded range.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
