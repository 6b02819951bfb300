/*
 * Converts a Model.Field_Object_Table into the object layout and reads it back lazily. Serialize
 * lets an already-wrapped segment write itself and writes -1 for null. Otherwise it reserves the
 * header and index table and writes the twenty-seven members, slots 0 to 26, one after another
 * through their own type formatters. Deserialize reads the leading size and wraps that many bytes
 * in a Field_Object_TableObjectSegment without decoding any member.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Field_Object_Table]

    /// <summary>
    /// Type:[Model.Field_Object_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Field_Object_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Field_Object_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Field_Object_TableFormatter()
        {
        }

        /// <summary>
        /// Null means the formatter has no fixed encoded length; the string members make each
        /// value's size differ.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Field_Object_Table value)
        {
            // A value produced by Deserialize is a segment over its source bytes. Delegating to it
            // lets the segment choose its own path, such as copying unchanged bytes, as the
            // segment classes here do.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // A null value fails the cast above and reaches this branch; the lone int -1, with no
            // header, is the marker that Deserialize checks for.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 + 4 × (26 + 1) = 116 bytes are reserved for the header and one index entry for
            // each slot 0 to 26 before any member bytes are written.
            offset += (8 + 4 * (26 + 1));

            // The slot numbers fix the binary layout: renumbering or swapping these lines moves
            // where Field_Object_TableObjectSegment finds each value. Int32, String and Single
            // each go through their own formatter, so the amount added to offset depends on the
            // member's type and, for strings, on the content.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Object_Id);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 1, value.Object_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Object_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 3, value.Object_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 4, value.Res_AssetBundle_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Physics_State);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Destruction_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Object_Team_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Apply_Team_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 9, value.Effect_Time);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 10, value.Effect_Interval);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 11, value.Effect_After_Delete);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 12, value.Attribute_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 13, value.Attribute_Val_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 14, value.Attribute_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 15, value.Attribute_Val_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 16, value.Attribute_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 17, value.Attribute_Val_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 18, value.Buff_Type_idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 19, value.Buff_Type_idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 20, value.Buff_Type_idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 21, value.Position_X);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 22, value.Position_Y);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 23, value.Rand_Area_X);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 24, value.Rand_Area_Y);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 25, value.Object_Landing);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 26, value.Sync);

            // The last index 26 must equal the highest slot written above and the count used in
            // the reserved header size.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 26);
        }

        public override global::Model.Field_Object_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is the object's total byte size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // A null object takes up only its 4-byte marker, so the caller advances by 4.
                byteSize = 4;
                return null;
            }

            // The segment is built over the same array, limited to byteSize bytes, and the caller
            // uses byteSize to skip past the object.
            return new Field_Object_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
