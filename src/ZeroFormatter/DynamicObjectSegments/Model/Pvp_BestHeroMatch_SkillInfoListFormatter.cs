/*
 * Handles global::Model.Pvp_BestHeroMatch_SkillInfoList, whose DataList at index 0 is a List of
 * Pvp_BestHeroMatch_SkillInfo. The formatter writes a 12-byte header, then the list through the
 * resolved list formatter, and reads back a Pvp_BestHeroMatch_SkillInfoListObjectSegment. That
 * segment keeps the source bytes and serves DataList through a CacheSegment over the property's
 * byte range. On Serialize it either copies the bytes or writes the cached list anew.
 */
using System.Collections.Generic;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Pvp_BestHeroMatch_SkillInfoListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Pvp_BestHeroMatch_SkillInfoList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Pvp_BestHeroMatch_SkillInfoListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_BestHeroMatch_SkillInfoList value)
        {
            var zeroFormatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                // A deserialized list object serializes itself, possibly as a plain byte copy.
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;

            // 8 bytes of size and last index, plus one 4-byte slot for index 0.
            offset += 12;

            // The returned length of the list's bytes moves offset to the end, and WriteSize takes
            // that as the total.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_BestHeroMatch_SkillInfo>>(ref bytes, startOffset, offset, 0, value.DataList);

            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Pvp_BestHeroMatch_SkillInfoList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            // A -1 in the first 4 bytes is the null marker that Serialize writes.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            return new Pvp_BestHeroMatch_SkillInfoListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Pvp_BestHeroMatch_SkillInfoListObjectSegment<TTypeResolver> : global::Model.Pvp_BestHeroMatch_SkillInfoList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// A single variable-length property, marked by size 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[1] { 0 };

        public Pvp_BestHeroMatch_SkillInfoListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            // The child tracker is also handed to the CacheSegment built below.
            __tracker = dirtyTracker;

            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // GetSegment cuts out property 0's bytes using the stored last index, and the
            // CacheSegment decodes the list from them.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_BestHeroMatch_SkillInfo>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_BestHeroMatch_SkillInfo>> _DataList;
        public override System.Collections.Generic.List<global::Model.Pvp_BestHeroMatch_SkillInfo> DataList
        {
            get
            {
                // Both get and set go through the same CacheSegment.
                return _DataList.Value;
            }

            set
            {
                _DataList.Value = value;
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
            // When the tracker is clean and there is no extra buffer, the whole byte range is
            // copied and its length returned.
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            offset += 12;

            // Writes the list from the CacheSegment at index 0 and returns its byte count.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_BestHeroMatch_SkillInfo>>(ref targetBytes, startOffset, offset, 0, ref _DataList);

            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
        }
    }
}
