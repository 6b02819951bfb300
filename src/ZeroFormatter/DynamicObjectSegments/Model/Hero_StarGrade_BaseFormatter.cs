/*
 * Turns a Hero_StarGrade_Base into an object record of fifteen fields, indices 0 to 14, and reads
 * it back as a Hero_StarGrade_BaseObjectSegment. Serialize passes an instance that is already a
 * segment to that segment's own Serialize, and writes a -1 size for null. Otherwise it reserves
 * the header and writes each property in index order through SerializeFromFormatter, then lets
 * WriteSize finish the record. Deserialize reads the leading size int, turns -1 back into null and
 * wraps the byte range without reading any field. The index and the Int32 or Single type used for
 * each property here must match Hero_StarGrade_BaseObjectSegment.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_StarGrade_Base]

    /// <summary>
    /// Type:[Model.Hero_StarGrade_Base] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_StarGrade_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_StarGrade_Base>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_StarGrade_BaseFormatter()
        {
        }

        public override int? GetLength()
        {
            // null reports that the record as a whole has no fixed byte length.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_StarGrade_Base value)
        {
            // An object produced by Deserialize writes itself, so an unchanged one can reuse its
            // original bytes instead of being rebuilt.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A size of -1 is the null marker that Deserialize checks for.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // The header is 8 + 4 * (14 + 1) = 68 bytes, since 14 is the last field index. Field
            // data starts right after it.
            offset += (8 + 4 * (14 + 1));

            // Index 0 holds Idx and index 14 holds Hero_Skin_Type. Indices 4 to 8 are Single
            // values and the rest are Int32, the same as in the segment class.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Tier_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Star);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Step);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 4, value.Nor_Str);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 5, value.Nor_Dex);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 6, value.Nor_Int);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 7, value.Nor_Con);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 8, value.Power_Rate_Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.SoulStone_Cost);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 10, value.Accrue_SoulStone_Cost);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 11, value.Gold_Cost);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 12, value.Accrue_Gold_Cost);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 13, value.Open_Passive_Skill_Slot);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 14, value.Hero_Skin_Type);

            // WriteSize gets the start offset, the end offset and the last index 14. Its result is
            // the byte count this method returns.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 14);
        }

        public override global::Model.Hero_StarGrade_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is the record size. -1 stands for null and takes 4 bytes, as Serialize
            // writes it.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment covers offset to offset + byteSize of the same array, and no fields are
            // read yet.
            return new Hero_StarGrade_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
