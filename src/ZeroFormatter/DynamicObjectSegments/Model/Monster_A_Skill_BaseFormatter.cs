/*
 * Writes a Monster_A_Skill_Base to bytes and reads one back as a segment object over those bytes.
 * Serialize passes a value that already is a segment to that segment's own Serialize and writes -1
 * for null. Otherwise it reserves a header for member indices 0 to 52 and writes each property in
 * index order through the formatter for its declared type. Deserialize reads the leading Int32,
 * returns null for -1, and otherwise wraps exactly that many bytes in a
 * Monster_A_Skill_BaseObjectSegment. The two methods thus share the -1 null marker and the
 * size-first layout.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Monster_A_Skill_Base]

    /// <summary>
    /// Type:[Model.Monster_A_Skill_Base] is Dynamic Object Formatter Object
    /// </summary>
    public class Monster_A_Skill_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Monster_A_Skill_Base>
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Holds no state, so one instance can serve any number of values.
        /// </summary>
        public Monster_A_Skill_BaseFormatter()
        {
        }

        /// <summary>
        /// Returns null rather than a fixed size: a null value takes 4 bytes, while any other
        /// record's length depends on its string members.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// Returns the number of bytes written at offset. bytes is passed by ref through every
        /// helper, so the caller must use the array it holds afterwards.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Monster_A_Skill_Base value)
        {
            // Tested before the null check. The as cast yields null for a null value, so a null
            // value falls through to the marker below.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                // The segment writes itself, which lets a record read by Deserialize go back out
                // through its own Serialize instead of being rebuilt here.
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // -1 in the size position marks null. Deserialize reads these same 4 bytes,
                // returns null and reports a size of 4.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            // Kept so the header can be written relative to the record's start after offset has
            // moved past all members.
            var startOffset = offset;
            // Reserves 8 + 4 * (52 + 1) = 220 bytes of header for member indices 0 to 52. With an
            // offset of 0, the first member is written at 220.
            offset += (8 + 4 * (52 + 1));

            // Members must be written in index order 0 to 52, each call adding its byte count to
            // offset. Each type argument must match the property: Byte at indices 7, 34, 36, 38
            // and 47; Single at 9, 31 and 49; String at 40, 41, 45, 50 and 52; Int32 everywhere
            // else.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Monster_A_Skill_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Monster_A_Skill_Next_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Monster_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Atk_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Skill_Slot_Num);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Target_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Target_Condition_Type_IDX);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Byte>(ref bytes, startOffset, offset, 7, value.Target_Monster_Cnt);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Target_Range_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 9, value.Target_Range);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 10, value.Active_CoolTime);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 11, value.Spawn_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 12, value.Spawn_Idx1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 13, value.Spawn_Idx2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 14, value.Spawn_Val);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 15, value.A_Skill_Type_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 16, value.A_Skill_Val_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 17, value.A_Skill_LevelUp_Base_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 18, value.A_Skill_Val_Type_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 19, value.A_Skill_Type_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 20, value.A_Skill_Val_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 21, value.A_Skill_LevelUp_Base_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 22, value.A_Skill_Val_Type_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 23, value.A_Skill_Type_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 24, value.A_Skill_Val_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 25, value.A_Skill_LevelUp_Base_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 26, value.A_Skill_Val_Type_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 27, value.Interaction_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 28, value.Interaction_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 29, value.Interaction_Force);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 30, value.Interaction_Angle);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 31, value.Interaction_Time);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 32, value.Sub_Buff_Level_Base);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 33, value.Sub_Buff_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Byte>(ref bytes, startOffset, offset, 34, value.A_Skill_Buff_Level_Base_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 35, value.A_Skill_Buff_Type_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Byte>(ref bytes, startOffset, offset, 36, value.A_Skill_Buff_Level_Base_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 37, value.A_Skill_Buff_Type_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Byte>(ref bytes, startOffset, offset, 38, value.A_Skill_Buff_Level_Base_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 39, value.A_Skill_Buff_Type_Idx_3);
            // First string member. Its written length depends on the value, which is one reason
            // GetLength returns null.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 40, value.Shot_Eff);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 41, value.Attack_Eff_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 42, value.Sound_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 43, value.Monster_Skill_Atk_Level);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 44, value.Monster_Skill_Def_Level);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 45, value.Monster_Skill_Animation);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 46, value.Invincible_In_Use);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Byte>(ref bytes, startOffset, offset, 47, value.Collision_State);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 48, value.Monster_Skill_Sound_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 49, value.Mass_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 50, value.Hit_Ani);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 51, value.Monster_ASkill_Next_Type_Idx);
            // Index 52 is the last member, matching the 52 + 1 reserved at the start and the 52
            // given to WriteSize.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 52, value.Attack_Event_Resource);

            // Runs after all members, once offset marks the end. Its return value is the method's
            // result.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 52);
        }

        /// <summary>
        /// The first Int32 at offset is the record's size, or -1 for null. byteSize reports how far
        /// the caller must advance past this record.
        /// </summary>
        public override global::Model.Monster_A_Skill_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // Mirrors the marker written by Serialize for null. byteSize is reset to 4 because
            // only the marker itself was consumed.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // No member is decoded here. The returned object wraps offset up to offset + byteSize
            // together with the caller's tracker, so with an offset of 40 and a stored size of 300
            // it covers positions 40 to 339.
            return new Monster_A_Skill_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
