/*
 * Writes global::Model.Pvp_DeathMatch_Rule, a String Value_Name at index 0 and an Int32 Value at
 * index 1, to bytes and reads it back. The formatter writes a header and both values, and
 * Deserialize returns a Pvp_DeathMatch_RuleObjectSegment over the source bytes. In that segment,
 * the variable-length string lives in a CacheSegment over its byte range, while the fixed Int32 is
 * read and written in place by index. Serialize handles each kind with its own helper, unless the
 * whole object can be copied as it is.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Pvp_DeathMatch_RuleFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Pvp_DeathMatch_Rule>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Pvp_DeathMatch_RuleFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_DeathMatch_Rule value)
        {
            var zeroFormatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A null rule is written as length -1.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;

            // With last index 1, the header is 4 size + 4 last index + 2 × 4 slots = 16 bytes.
            offset += 16;

            // The string comes first, at index 0; its length varies, so the Int32's position
            // depends on it and is kept in the header slot for index 1.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 0, value.Value_Name);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Value);

            // The header gets the total size and last index 1.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
        }

        public override global::Model.Pvp_DeathMatch_Rule Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            return new Pvp_DeathMatch_RuleObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Pvp_DeathMatch_RuleObjectSegment<TTypeResolver> : global::Model.Pvp_DeathMatch_Rule, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Size 0 marks the string at index 0 as variable length; 4 is the Int32 at index 1.
        /// </summary>
        static readonly int[] __elementSizes = new int[2] { 0, 4 };

        public Pvp_DeathMatch_RuleObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;

            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // The value 1 is the last index this type defines, compared against the stored
            // __binaryLastIndex.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);
            // Only the string gets a CacheSegment; the Int32 is read from the bytes on each
            // access.
            _Value_Name = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Value_Name;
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
        public override System.Int32 Value
        {
            get
            {
                // Index 1, matching the formatter and the Serialize below.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Copying as is requires that no value was set and that there is no extra buffer for a
            // property missing from the data.
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            offset += 16;

            // The two properties need different helpers: the string comes from its CacheSegment,
            // the Int32 from the bytes or the extra buffer.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 0, ref _Value_Name);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 1);
        }
    }
}
