/*
 * Converts an Item_Gear_Base_Table to and from bytes as an object of 36 members at indexes 0 to
 * 35. The members are Int32 and Single values plus the string Item_Icon_Name at index 5. Serialize
 * hands a value that is already a byte-backed segment to that segment and writes -1 for null.
 * Otherwise it reserves a 152-byte header and writes each property through the type resolver's
 * formatter in index order. Deserialize reads the leading size and wraps the bytes in
 * Item_Gear_Base_TableObjectSegment without decoding any member.
 */
#pragma warning disable 108
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414


namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::Model;

    /// <summary>
    /// Deserialize hands these bytes to Item_Gear_Base_TableObjectSegment, so the member indexes
    /// written here have to match the ones that segment reads.
    /// </summary>
    public class Item_Gear_Base_TableFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Item_Gear_Base_Table>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Item_Gear_Base_TableFormatter()
        {
        }

        /// <summary>
        /// Returns null because the encoding has no fixed size; the string at index 5 alone makes
        /// its length vary.
        /// </summary>
        public override int? GetLength()
        {
            return default(int?);
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Gear_Base_Table value)
        {
            // A value that came from Deserialize is a segment and serializes itself from its
            // stored bytes.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            // A null reference fails the as-cast above and so reaches this check.
            if (value == null)
            {
                // -1 in place of a size marks null and takes 4 bytes; Deserialize maps it back to
                // null.
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                var startOffset = offset;
                // 152 = 8 + 4 × 36: the leading size and last-index Int32 values plus one entry
                // for each of indexes 0 to 35, all before any member data.
                offset += 152;
                // Each call writes one property at the given index after the header and returns
                // its byte count, which advances offset; indexes must stay in ascending order 0 to
                // 35.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Item_Idx);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Hero_Idx);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Item_Type_Idx);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Item_Parts_Idx);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Item_Grade_Idx);
                // Index 5 is the only string; its length depends on Item_Icon_Name, so the
                // positions of later members vary from record to record.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 5, value.Item_Icon_Name);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Next_Item_Idx);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.MaxHp);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.MaxMp);
                // Indexes 9 to 20 are written as Single, not Int32; the generic argument selects
                // the formatter for each type.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 9, value.P_Atk);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 10, value.P_Crit_Run_Rate);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 11, value.P_Crit_Rate);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 12, value.M_Atk);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 13, value.M_Crit_Run_Rate);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 14, value.M_Crit_Rate);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 15, value.P_Def);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 16, value.M_Def);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 17, value.P_Penetration);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 18, value.M_Penetration);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 19, value.P_Resist);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 20, value.M_Resist);
                // Int32 again from index 21, except Single at index 35.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 21, value.HpRecovery);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 22, value.MpRecovery);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 23, value.AtkDelay);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 24, value.MoveSpeed);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 25, value.MaterialMix_Gold);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 26, value.Material_Idx_1);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 27, value.Material_Cnt_1);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 28, value.Material_Idx_2);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 29, value.Material_Cnt_2);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 30, value.Material_Idx_3);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 31, value.Material_Cnt_3);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 32, value.Material_Idx_4);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 33, value.Material_Cnt_4);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 34, value.Buy_Cash);
                // Index 35 is the last, matching the 35 passed to WriteSize and the 36 entries
                // counted in the 152-byte header.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 35, value.Power_Value);


                // Records last index 35 and returns the total bytes from startOffset, header
                // included.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 35);
            }
        }

        public override global::Model.Item_Gear_Base_Table Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is the record's total size, or -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the 4-byte null marker is consumed.
                byteSize = 4;
                return null;
            }
            else
            {
                // byteSize from the header bounds the view, and the bytes go to the segment
                // without any member being decoded here.
                return new global::ZeroFormatter.DynamicObjectSegments.Model.Item_Gear_Base_TableObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }
}
