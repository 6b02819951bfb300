/*
 * Writes a Model.Hero_Base_Stats as a binary object of 58 members at indices 0 to 57, made up of
 * 32-bit ints, 32-bit floats and three strings, and reads it back. Serialize reserves a 240-byte
 * header and encodes each member in index order directly after it. It ends with WriteSize, which
 * records the total size and the last index. Deserialize reads the size first, turns -1 into null
 * and otherwise hands a slice of the buffer to Hero_Base_StatsObjectSegment. The index numbers,
 * the header size and the last index passed to WriteSize must stay in step with one another.
 */
using System;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Holds no fields, so a single instance can be reused for any number of values.
    /// </summary>
    public class Hero_Base_StatsFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Hero_Base_Stats>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Hero_Base_StatsFormatter()
        {
        }

        /// <summary>
        /// Null signals a variable encoded size, since the three string members make the length
        /// depend on the values.
        /// </summary>
        public override int? GetLength() => null;

        /// <summary>
        /// Returns the number of bytes written from offset. The array is passed by ref so callees
        /// may swap in another one, and the caller must read bytes again after the call rather than
        /// keep an older reference.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Base_Stats value)
        {
            // An instance that implements IZeroFormatterSegment writes itself through its own
            // Serialize. A null value fails this cast and reaches the null test below.
            var dirtyTrackable = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (dirtyTrackable != null)
            {
                return dirtyTrackable.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Only a 4-byte size of -1 is written for null, which Deserialize maps back to
                // null.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            // startOffset stays at the object's first byte and is passed to every helper call
            // along with the moving offset.
            var startOffset = offset;
                    // Reserves the header: 4 bytes of total size, 4 bytes of last index and a
                    // 4-byte slot for each of the 58 indices, so 8 + 58 * 4 = 240. Adding one
                    // member at index 58 would need 244.
                    offset += 240;
                    // Each call writes one member and returns its byte count, so offset moves past
                    // it and the next member starts right after. The fourth argument is the
                    // member's index, which must be unique and in step with the header.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Hero_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Hero_Tier);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Element);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Hero_Role_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Hero_Weight);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Gender_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.SubType_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.AtkType_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.HealSkill_Idx);
                    // Indices 9 to 17 are written with the Single type argument, so these members
                    // use the float encoding rather than the Int32 one above.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 9, value.GrowStr);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 10, value.GrowDex);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 11, value.GrowInt);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 12, value.GrowCon);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 13, value.AtkSpeed);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 14, value.AtkDelay_Min);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 15, value.AtkDelay_Max);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 16, value.MoveSpeed);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 17, value.MoveSpeed_Rate);
                    // Indices 18 and 19 are strings, whose byte count varies with the value, so
                    // the offset of every later member depends on these strings.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 18, value.Hero_FaceIcon_Res);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 19, value.Hero_TypeIcon_Res);
                    // Indices 20 through 37 return to the Int32 type argument. Members are written
                    // strictly in index order, so inserting one mid-list means renumbering every
                    // later index and the last index passed to WriteSize.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 20, value.Shot_Disregard_Per);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 21, value.Normal_Atk_Combo);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 22, value.Hero_Def_Level);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 23, value.Hero_Star_Grade_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 24, value.Hero_Soul_Water);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 25, value.Debuff_Disregard_Per);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 26, value.Auto_Recovery_Tick);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 27, value.Jump_Percent_1);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 28, value.Jump_Percent_2);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 29, value.Jump_Gravity);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 30, value.Aggro);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 31, value.Display_Layer);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 32, value.Hero_Open);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 33, value.Default_Hero);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 34, value.Hero_Resource_Flip);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 35, value.AttType_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 36, value.DefType_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 37, value.HeroClass_Idx);
                    // Indices 38 to 42 switch back to the Single type argument for five float
                    // members.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 38, value.P_Atk);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 39, value.M_Atk);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 40, value.HP);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 41, value.P_Def);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 42, value.M_Def);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 43, value.Power_LevelUp_Value);
                    // Index 44 is the third and last string member, and from index 45 on every
                    // member is Int32.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 44, value.Hero_Role_String);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 45, value.Hero_Get_Type);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 46, value.Hero_Move_Sound);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 47, value.Hero_Jump_Sound);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 48, value.Hero_Dash_Sound);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 49, value.Hero_Shot_Sound);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 50, value.Hero_Death_Sound);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 51, value.Hero_EmptyMana_Sound);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 52, value.Hero_Clear_Sound_1);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 53, value.Hero_Clear_Sound_2);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 54, value.Hero_Clear_Sound_3);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 55, value.Hero_Select_Sound_1);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 56, value.Hero_Select_Sound_2);
                    // Index 57 is the highest index used and the value WriteSize receives below.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 57, value.Hero_Select_Sound_3);

            // Writes the total size and last index into the header at startOffset and returns the
            // byte count that Serialize reports. The value 57 must equal the highest index above,
            // or the header will not match the members written.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 57);
        }

        /// <summary>
        /// Reads the object at offset and reports through byteSize how many bytes it takes, so the
        /// caller can move to the next value.
        /// </summary>
        public override global::Model.Hero_Base_Stats Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first 4 bytes hold the total size written by WriteSize, or -1 for null.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // For null only the 4-byte marker was written, so 4 bytes are consumed.
                byteSize = 4;
                return null;
            }

            // Passes byteSize bytes from offset as an ArraySegment, which refers to this array
            // rather than copying it, together with the caller's tracker.
            return new Hero_Base_StatsObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
