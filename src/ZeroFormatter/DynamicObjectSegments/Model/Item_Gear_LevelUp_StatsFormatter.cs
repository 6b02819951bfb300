/*
 * Converts the model's level-up stats object to and from bytes. Serialize passes through to an
 * existing segment's own Serialize, or writes a -1 marker for null. Otherwise it lays out a header
 * and writes the 20 members at indexes 0 to 19. Deserialize reads the leading size and, unless it
 * is the null marker, wraps the bytes in Item_Gear_LevelUp_StatsObjectSegment instead of reading
 * members here.
 */
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Item_Gear_LevelUp_StatsFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Item_Gear_LevelUp_Stats>
        where TTypeResolver : ITypeResolver, new()
    {
        public Item_Gear_LevelUp_StatsFormatter() { }

        /// <summary>
        /// An empty int? means this type reports no fixed serialized length.
        /// </summary>
        public override int? GetLength()
        {
            return new int?();
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Gear_LevelUp_Stats value)
        {
            // A value produced by Deserialize is already a segment; letting it serialize itself
            // keeps its unchanged-copy path available.
            IZeroFormatterSegment zeroFormatterSegment = value as IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            // Null is stored as a 4-byte -1 in the size slot, the same marker Deserialize checks
            // for.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            int num1 = offset;
            // The header is 88 bytes: 4 for size, 4 for the last index and 20 four-byte offsets (8
            // + 20 × 4 = 88). num2 then advances by each member's written length.
            int num2 = offset + 88;
            // Each index passed here must match the index the object segment uses for the same
            // property, and the type argument must match too.
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, num1, num2, 0, value.Item_Idx);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, num1, num2, 1, value.MaxHp);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, num1, num2, 2, value.MaxMp);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 3, value.P_Atk);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 4, value.P_Crit_Run_Rate);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 5, value.P_Crit_Rate);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 6, value.M_Atk);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 7, value.M_Crit_Run_Rate);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 8, value.M_Crit_Rate);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 9, value.P_Def);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 10, value.M_Def);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 11, value.P_Penetration);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 12, value.M_Penetration);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 13, value.P_Resist);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 14, value.M_Resist);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, num1, num2, 15, value.HpRecovery);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, num1, num2, 16, value.MpRecovery);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, num1, num2, 17, value.AtkDelay);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, num1, num2, 18, value.MoveSpeed);
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, num1, num2, 19, value.Power_LevelUp_Value);
            // The header is completed with the total size and 19 as the last member index.
            return ObjectSegmentHelper.WriteSize(ref bytes, num1, num2, 19);
        }

        public override global::Model.Item_Gear_LevelUp_Stats Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first four bytes hold the object's total byte size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // A null object still occupies its 4-byte marker, so byteSize reports 4 for the
                // caller to advance by.
                byteSize = 4;
                return null;
            }
            // The segment is built over the same array using the size just read; no member is
            // decoded at this point.
            return new Item_Gear_LevelUp_StatsObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
