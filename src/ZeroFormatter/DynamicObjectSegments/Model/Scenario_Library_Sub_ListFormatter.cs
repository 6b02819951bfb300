/*
 * Converts Scenario_Library_Sub_List objects to and from a length-prefixed block of eleven int
 * members with indices 0 through 10. Serialize lets an existing segment write itself and writes a
 * 4-byte -1 marker for null. Any other value gets a 52-byte header, then each property in index
 * order through ObjectSegmentHelper. Deserialize reads the leading size and returns a
 * Scenario_Library_Sub_ListObjectSegment over that slice, so values are read on demand. The
 * indices written here must match the ones the object segment reads.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Scenario_Library_Sub_List]

    /// <summary>
    /// Type:[Model.Scenario_Library_Sub_List] is Dynamic Object Formatter Object
    /// </summary>
    public class Scenario_Library_Sub_ListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Scenario_Library_Sub_List>
        where TTypeResolver : ITypeResolver, new()
    {
        public Scenario_Library_Sub_ListFormatter()
        {
        }

        public override int? GetLength()
        {
            // The size is reported as variable even though every member is an int, so callers rely
            // on Serialize's return value.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Scenario_Library_Sub_List value)
        {
            var segment = value as IZeroFormatterSegment;
            // An instance from Deserialize is a segment that can copy its source bytes when
            // unchanged, so it bypasses the member-by-member path.
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is a lone -1 size field; Deserialize sees -1 and reports 4 bytes consumed.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 + 4 * (10 + 1) = 52 bytes: the total size, the last index and one entry for each
            // of indices 0 through 10.
            offset += (8 + 4 * (10 + 1));

            // Each call gets startOffset and its member index so the helper can reach that
            // member's header entry, and the bytes it writes advance offset.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.String_StageTitle);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.String_StageDec);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Require_Stage);
            // Require_Hero_1 through Require_Hero_3 take indices 4 through 6, which puts
            // Sub_Scenario at 7 and the reward members at 8 through 10.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Require_Hero_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Require_Hero_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Require_Hero_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Sub_Scenario);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Reward_Item_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.Reward_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 10, value.Reward_Item_Cnt);

            // Last index 10 is recorded. If every int takes 4 bytes, the returned total is 52 + 44
            // = 96.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 10);
        }

        public override global::Model.Scenario_Library_Sub_List Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int32 is the full object length including the header, and -1 marks null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment shares the caller's array, so later changes to those bytes show through
            // the returned object.
            return new Scenario_Library_Sub_ListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
