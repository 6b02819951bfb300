/*
 * Encodes global::Model.Pvp_BestHeroMatch_SkillInfo, two Int32 properties (CHR_Idx at index 0 and
 * Skill_Idx at index 1), and decodes it again. Serialize lays out a header and both values.
 * Deserialize hands back a Pvp_BestHeroMatch_SkillInfoObjectSegment that reads and writes each
 * value in the source bytes at its index. The segment's own Serialize copies those bytes when
 * clean, or writes the two values out again into a fresh layout.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Pvp_BestHeroMatch_SkillInfoFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Pvp_BestHeroMatch_SkillInfo>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Pvp_BestHeroMatch_SkillInfoFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_BestHeroMatch_SkillInfo value)
        {
            var zeroFormatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            // Checked first so that a deserialized object uses its own Serialize and, when
            // unchanged, its raw bytes.
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A -1 in the length field stands for null.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;

            // The header size for last index 1 is 4 size + 4 last index + 2 × 4 slots = 16, and
            // the values start right after it.
            offset += 16;

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.CHR_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Skill_Idx);

            // Writes the total size and last index 1 into the header; the result is the number of
            // bytes used.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
        }

        public override global::Model.Pvp_BestHeroMatch_SkillInfo Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // A null entry still used 4 bytes, and byteSize reports that to the caller.
                byteSize = 4;
                return null;
            }
            // The byteSize from the header bounds the segment, so the object sees exactly its own
            // bytes within the shared array.
            return new Pvp_BestHeroMatch_SkillInfoObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Pvp_BestHeroMatch_SkillInfoObjectSegment<TTypeResolver> : global::Model.Pvp_BestHeroMatch_SkillInfo, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Pvp_BestHeroMatch_SkillInfoObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;

            // The second header int, at Offset + 4, is the last index present in the data.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // The value 1 is the last index this type defines; the helper compares it with the
            // stored one, using __elementSizes.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);
        }

        /// <summary>
        /// Both properties are Int32, 4 bytes each, at indices 0 and 1.
        /// </summary>
        static readonly int[] __elementSizes = new int[2] { 4, 4 };

        public override System.Int32 CHR_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.Int32 Skill_Idx
        {
            get
            {
                // Index 1 is Skill_Idx's slot everywhere this segment touches it.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public bool CanDirectCopy()
        {
            // Becomes false once a change has marked this segment's child tracker dirty.
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            // Returns the wrapped source range, which still refers to the original array.
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            // Reserves the same 16-byte header as the formatter's Serialize.
            offset += 16;

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 1);
        }
    }
}
