/*
 * Converts Model.Hero_PVP_Arrive_Table, which has ten Int32 properties at indices 0 to 9, to and
 * from the object-segment layout. A plain instance is written after a header of 8 bytes plus ten
 * 4-byte slots. The size is then recorded through WriteSize. Deserialize returns null for the -1
 * marker, and otherwise returns a Hero_PVP_Arrive_TableObjectSegment that reads the fields from
 * the shared byte range.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_PVP_Arrive_Table]

    /// <summary>
    /// Type:[Model.Hero_PVP_Arrive_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_PVP_Arrive_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_PVP_Arrive_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_PVP_Arrive_TableFormatter()
        {
        }

        /// <summary>
        /// No fixed length is reported, so callers must use the returned byte counts.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_PVP_Arrive_Table value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                // A segment instance writes itself and may copy its original bytes unchanged.
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A null object is stored as the Int32 -1 alone, which takes 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // This works out as 8 + 4 * (9 + 1) = 48 header bytes before Hero_Idx, the first
            // field.
            offset += (8 + 4 * (9 + 1));

            // Indices 0 to 9 follow the order of this listing, and any change to the order changes
            // which slot each value occupies.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Hero_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.HP_Value_MOBA);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.HP_Value_Domination1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.HP_Value_Domination2);
            // Indices 4 to 9 hold the x and y values in pairs for the enemy, heal and capture
            // properties.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Arrive_Enemy_x);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Arrive_Enemy_y);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Arrive_Heal_x);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Arrive_Heal_y);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Arrive_capture_x);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.Arrive_capture_y);

            // The header records 9 as the last index.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 9);
        }

        public override global::Model.Hero_PVP_Arrive_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is the object's byte size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the 4-byte marker is consumed for null.
                byteSize = 4;
                return null;
            }

            // The segment wraps the range without copying it, so the caller's array must stay
            // unchanged while the segment is in use.
            return new Hero_PVP_Arrive_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
