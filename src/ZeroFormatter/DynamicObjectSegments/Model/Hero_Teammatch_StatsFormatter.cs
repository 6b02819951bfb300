/*
 * Converts Hero_Teammatch_Stats, eighteen int and float fields at indices 0 to 17, to and from the
 * indexed object layout. An already-deserialized segment writes itself and null is stored as a -1
 * size marker. Other values get an 80-byte header followed by the fields in index order.
 * Deserialize reads the leading size and wraps the byte range in a
 * Hero_Teammatch_StatsObjectSegment without decoding any field. That class must use the same field
 * indices as this formatter.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Teammatch_Stats]

    /// <summary>
    /// Type:[Model.Hero_Teammatch_Stats] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_Teammatch_StatsFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Teammatch_Stats>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_Teammatch_StatsFormatter()
        {
        }

        /// <summary>
        /// Null marks a variable length, so callers use the count that Serialize returns.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Teammatch_Stats value)
        {
            // A segment carries its own bytes and is left to write itself, either by copying them
            // or by rebuilding.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Checked after the segment test, because a null value is not a segment and would
            // otherwise reach the field writes.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 bytes of size and last index plus eighteen 4-byte offset slots gives 8 + 4 * 18 =
            // 80 header bytes. If every field takes 4 bytes, the whole object is 80 + 72 = 152
            // bytes.
            offset += (8 + 4 * (17 + 1));

            // Indices run from 0 to 17 in this order. Changing one field means updating its index,
            // the 17 in the header reservation and the 17 in WriteSize together.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Hero_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Hero_Teammatch_Lv);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 2, value.P_Atk);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 3, value.P_Crit_Run_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 4, value.M_Atk);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 5, value.M_Crit_Run_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 6, value.P_Def);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 7, value.M_Def);
            // Indices 8 and 9 are ints among float fields, and each type uses its own formatter.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.MaxHp);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.MaxMp);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 10, value.P_Penetration);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 11, value.M_Penetration);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 12, value.P_Crit_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 13, value.M_Crit_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 14, value.P_Resist);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 15, value.M_Resist);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 16, value.Hp_Auto_Recovery);
            // Index 17 is the last field and matches the 17 passed to WriteSize.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 17, value.Mp_Auto_Recovery);

            // Writes the size and last index into the header and returns the total number of bytes
            // written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 17);
        }

        public override global::Model.Hero_Teammatch_Stats Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is the total size, or -1 when null was stored.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the 4-byte marker was read, so the caller advances by 4.
                byteSize = 4;
                return null;
            }

            // The segment covers exactly byteSize bytes from offset in the same array and reads
            // its fields from there.
            return new Hero_Teammatch_StatsObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
