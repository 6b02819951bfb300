/*
 * Converts HeroBookBuff values to and from bytes. Segments serialize themselves, null is written
 * as -1, and other values get a reserved header followed by four ints at indices 0 to 3.
 * Deserialize reads the size prefix and returns null or a HeroBookBuffObjectSegment over the
 * stored range.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.HeroBookBuff]

    /// <summary>
    /// Type:[Model.HeroBookBuff] is Dynamic Object Formatter Object
    /// </summary>
    public class HeroBookBuffFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.HeroBookBuff>
        where TTypeResolver : ITypeResolver, new()
    {
        public HeroBookBuffFormatter()
        {
        }

        public override int? GetLength()
        {
            // No fixed length is reported, since null is returned.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.HeroBookBuff value)
        {
            // Values from Deserialize already carry their bytes and serialize themselves.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is stored as the 4-byte marker -1.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header of 8 + 4 * 4 = 24 bytes for indices 0 through 3.
            offset += (8 + 4 * (3 + 1));

            // Each int goes to its index in order, and offset moves by the returned count.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.HeroBook_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.StarGrade_Cnt);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Skill_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Skill_Val);

            // Last index 3 matches the highest index written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.HeroBookBuff Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is the total size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The result wraps byteSize bytes of the same array, without copying, and reads its
            // values from them.
            return new HeroBookBuffObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
