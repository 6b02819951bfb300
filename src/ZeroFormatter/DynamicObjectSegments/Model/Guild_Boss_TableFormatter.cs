/*
 * Converts a Model.Guild_Boss_Table into the object layout and wraps serialized bytes back into
 * Guild_Boss_TableObjectSegment. Serialize passes existing segments to their own Serialize and
 * writes -1 for null. Otherwise it reserves the header and index table and writes sixteen members,
 * slots 0 to 15, mixing Int32 and String formatters. Deserialize reads the leading size and wraps
 * that many bytes without decoding any member.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Guild_Boss_Table]

    /// <summary>
    /// Type:[Model.Guild_Boss_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Guild_Boss_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Boss_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Guild_Boss_TableFormatter()
        {
        }

        /// <summary>
        /// Null means there is no fixed length; the strings make each encoding's size vary.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Boss_Table value)
        {
            // Segments from Deserialize write themselves through their own Serialize.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // A null value reaches this branch after the cast fails; only the 4-byte -1 marker is
            // written.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 + 4 × (15 + 1) = 72 bytes reserved for the header and one index entry for each
            // slot 0 to 15.
            offset += (8 + 4 * (15 + 1));

            // Each member keeps a fixed slot number that Guild_Boss_TableObjectSegment reads by.
            // The calls run in slot order, and each returned byte count moves offset past that
            // value, so a string's length shifts every later member.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Guild_Boss_Battle_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Stage_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 2, value.Map_Bundle_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 3, value.Stage_Map_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 4, value.BG_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 5, value.Bg_Bundle_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Stage_Bgm_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Stage_Time);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Day_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.Day_Order);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 10, value.Guild_Boss_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 11, value.Boss_Type);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 12, value.Boss_icon_resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 13, value.Guild_Boss_Difficulty);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 14, value.Guild_Boss_Lv);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 15, value.Guild_Boss_Monster_Lv);

            // The last index 15 must match the highest slot written and the count in the reserved
            // header size.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 15);
        }

        public override global::Model.Guild_Boss_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // -1 signals null; otherwise this is the total object size.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Null takes up only the marker, so the caller advances by 4.
                byteSize = 4;
                return null;
            }

            // The segment shares the same array, limited to byteSize bytes from offset, and the
            // caller skips byteSize bytes.
            return new Guild_Boss_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
