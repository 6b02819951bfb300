/*
 * Converts Model.Hero_Projectile_Base to and from the object-segment byte layout. The object has
 * 23 fields at indexes 0 to 22: eleven ints, eight floats, two bytes and two strings. A value that
 * is already a segment writes itself. Otherwise Serialize reserves a header and an index table,
 * then writes each property through the formatter resolved for its type, in index order.
 * Deserialize reads the leading size, maps -1 to null, and returns a
 * Hero_Projectile_BaseObjectSegment over the same bytes. Its indexes must match this method's.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Projectile_Base]

    /// <summary>
    /// Type:[Model.Hero_Projectile_Base] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_Projectile_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Projectile_Base>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_Projectile_BaseFormatter()
        {
        }

        /// <summary>
        /// No fixed length is reported; the string fields alone make the size vary, and readers use
        /// the leading Int32 instead.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Projectile_Base value)
        {
            // A segment from an earlier Deserialize bypasses the field writes below and uses its
            // own Serialize, which can copy its original bytes.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null becomes a single Int32 of -1 and four bytes, mirrored by the -1 check in
            // Deserialize.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // With last index 22 there are 23 table slots: 8 + 4 * 23 = 100 bytes are reserved
            // before field 0.
            offset += (8 + 4 * (22 + 1));

            // Each call receives the start offset and its field index along with the value,
            // returns the bytes it wrote, and so moves offset to where the next field begins.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Projectile_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Trajectory_Type_Idx);
            // Strings go through the same call with the String type argument; their encoded
            // length, unlike the 4-byte ints, depends on the value.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 2, value.Accelerando_Type);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Angle_Val);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Penetration_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 5, value.Projectile_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Projectile_Resource_Count);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Projectile_Range_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 8, value.Projectile_Range_Val);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 9, value.Projectile_Speed);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 10, value.Projectile_Use_Animation_Trigger);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 11, value.Projectile_Resource_Preload_Cnt);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 12, value.Projectile_Max_Cnt);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 13, value.Projectile_Delay);
            // Index 14 is a byte field and is written with the Byte type argument, matching the 1
            // in the segment's size table.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Byte>(ref bytes, startOffset, offset, 14, value.Projectile_Next_Ani);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 15, value.Projectile_Start_Point_X);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 16, value.Projectile_Start_Point_Y);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 17, value.Projectile_Area_X);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 18, value.Projectile_Area_Y);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 19, value.Angle_Limit);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 20, value.Projectile_Range_Val_Y);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Byte>(ref bytes, startOffset, offset, 21, value.Camera_Follow);
            // Sync is the last field, index 22, which is why 22 appears in the reserve size and in
            // WriteSize.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 22, value.Sync);

            // Given the start, end and last index 22; its result is the byte count returned to the
            // caller.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 22);
        }

        public override global::Model.Hero_Projectile_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // For the null marker, byteSize is 4, the exact size the null branch of Serialize
                // writes.
                byteSize = 4;
                return null;
            }

            // The segment sees byteSize bytes starting at offset in the caller's array without
            // copying, so later changes to that array show through its properties.
            return new Hero_Projectile_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
