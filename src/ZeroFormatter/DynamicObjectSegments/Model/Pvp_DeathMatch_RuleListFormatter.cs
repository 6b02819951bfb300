/*
 * Stores global::Model.Pvp_DeathMatch_RuleList, whose one property DataList at index 0 is a List
 * of Pvp_DeathMatch_Rule, and loads it back. A plain object is written as a 12-byte header
 * followed by the list. Reading returns a Pvp_DeathMatch_RuleListObjectSegment that decodes the
 * list through a CacheSegment. That segment can write itself back either as a byte copy or from
 * the cached list, which is where a list set through DataList ends up.
 */
using System.Collections.Generic;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Pvp_DeathMatch_RuleListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Pvp_DeathMatch_RuleList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Pvp_DeathMatch_RuleListFormatter()
        {
        }

        public override int? GetLength()
        {
            // The size is variable and set by the list contents.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_DeathMatch_RuleList value)
        {
            var zeroFormatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                // Segments skip the generic path and write themselves, which may be a raw copy.
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;

            // Reserves the 12-byte header for a single property at index 0.
            offset += 12;

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_DeathMatch_Rule>>(ref bytes, startOffset, offset, 0, value.DataList);

            // WriteSize receives offset after the list, so the size it stores and returns covers
            // both header and list.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Pvp_DeathMatch_RuleList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The null marker takes 4 bytes, which byteSize reports back.
                byteSize = 4;
                return null;
            }
            // Wraps the caller's array from offset for byteSize bytes; no bytes are copied.
            return new Pvp_DeathMatch_RuleListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Pvp_DeathMatch_RuleListObjectSegment<TTypeResolver> : global::Model.Pvp_DeathMatch_RuleList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Size 0 means the list at index 0 is variable length.
        /// </summary>
        static readonly int[] __elementSizes = new int[1] { 0 };

        public Pvp_DeathMatch_RuleListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;

            // The last index present in the data, taken from the second header int.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // The list property gets its byte range through GetSegment and is decoded by the
            // CacheSegment, not here.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_DeathMatch_Rule>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_DeathMatch_Rule>> _DataList;
        public override System.Collections.Generic.List<global::Model.Pvp_DeathMatch_Rule> DataList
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

        public bool CanDirectCopy()
        {
            // Reports whether the untouched original bytes could stand in for this object.
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            // Reserves the same 12-byte header that the formatter writes.
            offset += 12;

            // Passing _DataList by ref lets the helper update the field while it writes.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_DeathMatch_Rule>>(ref targetBytes, startOffset, offset, 0, ref _DataList);

            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
        }
    }
}
