/*
 * Turns a Hero_A_Skill_Base into ZeroFormatter's indexed object layout and back. Serialize takes
 * one of three paths. A value that already implements IZeroFormatterSegment writes itself, and
 * null becomes a -1 length marker. Any other value gets a reserved header followed by 83 fields at
 * indices 0 through 82, after which WriteSize completes the header and yields the byte count.
 * Deserialize reads the leading Int32, turns -1 back into null, and otherwise wraps the object's
 * bytes in a Hero_A_Skill_BaseObjectSegment together with the DirtyTracker, rather than copying
 * fields out here. The two methods agree through that leading Int32: -1 for null, otherwise the
 * object's full byte length.
 */
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using System;
using global::Model;


namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Generic over the resolver so that every field call resolves the int, float and string
    /// formatters from the same TTypeResolver, and the class holds no state of its own between
    /// calls.
    /// </summary>
    public class Hero_A_Skill_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_A_Skill_Base>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_A_Skill_BaseFormatter()
        {
        }


        /// <summary>
        /// Returns null because the encoded size depends on the data. String properties such as
        /// Spawn_Type and Icon_Resource take as many bytes as their content, so no fixed length can
        /// be declared for this type.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// Writes value starting at offset and returns the number of bytes written. bytes is passed
        /// by ref through every call, so any callee may hand back a different array, and later
        /// writes use the updated reference rather than the one passed in.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_A_Skill_Base value)
        {
            // Any value that already implements IZeroFormatterSegment writes its own bytes, and
            // the field-by-field code below is skipped. The as cast yields null for a null value,
            // so null falls through to the next check.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is encoded as a lone Int32 of -1 and occupies 4 bytes; Deserialize checks for
            // exactly this marker.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            // startOffset anchors the header. Each field helper and WriteSize receive it so that
            // positions can be recorded relative to the object's start, not to the whole buffer.
            var startOffset = offset;

            // Skips the header area before the first field. 340 equals 8 + 83 × 4, which is eight
            // bytes plus one four-byte slot per index 0 through 82. Adding a field or raising the
            // last index means this reserve must grow with it, or field data would overwrite
            // header slots.
            offset += 340;

            // Each call writes one property at the current offset and returns its size. It is also
            // given startOffset and its index so the helper can note where that property begins.
            // The running sum keeps offset at the end of the data written so far. Example: if
            // field 0 takes 4 bytes, field 1 starts at startOffset + 344.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Hero_ASkill_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Hero_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Skill_Slot_Num);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Skill_Slot_UI_Num);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Skill_Slot_Boder);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Hero_ASkill_Base_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Hero_ASkill_Next_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Hero_ASkill_Next_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Atk_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Target_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.Target_Condition_Type_IDX);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.Target_Monster_Cnt);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 12, value.Target_Range_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 13, value.Target_Range);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 14, value.Active_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 15, value.Active_Value);
            // The generic argument selects the formatter from the resolver, so it must match the
            // property's type; here float rather than int decides the encoding used for
            // Active_CoolTime.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 16, value.Active_CoolTime);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 17, value.Active_CoolTime_LevelUp_Base);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 18, value.Acitve_Mana);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 19, value.Mana_LevelUp_Base);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 20, value.Active_CoolTime_Moba);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 21, value.Active_CoolTime_LevelUp_Base_Moba);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 22, value.Acitve_Mana_Moba);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 23, value.Mana_LevelUp_Base_Moba);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 24, value.Spawn_Type_Idx);
            // Strings are the variable-length members: a string's size depends on its content, so
            // the offsets of all later fields shift with it. This is why offset is accumulated
            // call by call instead of computed from fixed positions.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 25, value.Spawn_Type);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 26, value.Spawn_Idx1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 27, value.Spawn_Idx2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 28, value.Spawn_Val);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 29, value.A_Skill_Type_Idx_1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 30, value.A_Skill_Val_1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 31, value.A_Skill_LevelUp_Base_1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 32, value.A_Skill_Val_1_Moba);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 33, value.A_Skill_LevelUp_Base_1_Moba);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 34, value.A_Skill_Val_Type_Idx_1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 35, value.A_Skill_Type_Idx_2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 36, value.A_Skill_Val_2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 37, value.A_Skill_LevelUp_Base_2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 38, value.A_Skill_Val_Type_Idx_2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 39, value.A_Skill_Type_Idx_3);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 40, value.A_Skill_Val_3);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 41, value.A_Skill_LevelUp_Base_3);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 42, value.A_Skill_Val_Type_Idx_3);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 43, value.A_Skill_Buff_Type_Idx_1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 44, value.A_Skill_Buff_Level_Base_1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 45, value.A_Skill_Buff_Pre_1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 46, value.A_Skill_Buff_Type_Idx_2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 47, value.A_Skill_Buff_Level_Base_2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 48, value.A_Skill_Buff_Pre_2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 49, value.A_Skill_Buff_Type_Idx_3);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 50, value.A_Skill_Buff_Level_Base_3);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 51, value.A_Skill_Buff_Pre_3);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 52, value.Target_Buff_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 53, value.Sub_Buff_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 54, value.Sub_Buff_Level_Base);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 55, value.Interaction_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 56, value.Interaction_Rate);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 57, value.Interaction_Force);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 58, value.Interaction_Angle);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 59, value.Interaction_Time);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 60, value.Hero_Skill_Atk_Level);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 61, value.Hero_Skill_Def_Level);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 62, value.Invincible_In_Use);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 63, value.Collision_State);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 64, value.Mass_Rate);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 65, value.Attack_Cancel_Restrict_TimeRate);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 66, value.CutTimeRate);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 67, value.AniNextTimeRate);
            // Indices 68 to 74 are consecutive string properties. Each index picks a header slot,
            // so renumbering or reordering these calls changes which slot every value's position
            // lands in, and bytes written earlier would no longer line up with the same
            // properties.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 68, value.Hero_Skill_Animation);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 69, value.Attack_Event_Resource);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 70, value.Attack_Eff_Resource);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 71, value.Shot_Eff);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 72, value.Hit_Success_Eff);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 73, value.Target_Eff);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 74, value.Hit_Ani);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 75, value.Hit_Stop);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 76, value.Enemy_Stop);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 77, value.Sound_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 78, value.Hero_Skill_Sound_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 79, value.Icon_Resource);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 80, value.A_Skill_Name_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 81, value.A_Skill_Info_Idx);
            // Index 82 is the highest one written, and it is the same value passed to WriteSize
            // below; the two must stay equal.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 82, value.A_Skill_OpenGrade_Idx);

            // offset now marks the end of the last field. WriteSize receives startOffset, that end
            // and the last index 82 to complete the header, and its result is returned to the
            // caller as this object's byte count.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 82);
        }

        /// <summary>
        /// Reads nothing beyond the leading length. The object's fields stay in the byte array and
        /// are reached through the returned segment, with tracker handed along to it.
        /// </summary>
        public override global::Model.Hero_A_Skill_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is either -1 for null or the object's full length, header included.
            // It is also reported back through byteSize so the caller can advance past the object.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The null marker itself occupies 4 bytes, so the caller advances past exactly
                // that Int32 and no further.
                byteSize = 4;
                return null;
            }

            // The ArraySegment covers byteSize bytes from offset and shares the array rather than
            // copying it. If offset + byteSize runs past the array's end, or byteSize is negative
            // other than -1, the ArraySegment constructor throws.
            return new Hero_A_Skill_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
