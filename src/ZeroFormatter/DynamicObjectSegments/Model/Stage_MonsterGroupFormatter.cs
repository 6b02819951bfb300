/*
 * Converts Model.Stage_MonsterGroup to and from ZeroFormatter's object layout of 42 int fields,
 * indexed 0 to 41. Serialize writes a fixed header area and then each field in index order, and
 * finishes by recording the total size. Deserialize reads that size back, treats -1 as null, and
 * otherwise wraps the bytes in a Stage_MonsterGroupObjectSegment instead of building a plain
 * object. The field indices, the header size and the last index passed to WriteSize must all
 * agree, because the segment type reads the same layout.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    /// <summary>
    /// Generic over the type resolver so that each field's int formatter is looked up through the
    /// same resolver used for the whole object.
    /// </summary>
    public class Stage_MonsterGroupFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Stage_MonsterGroup>
        where TTypeResolver : ITypeResolver, new()
    {
        public Stage_MonsterGroupFormatter()
        {
        }

        /// <summary>
        /// Returning null marks the encoded length as variable. Callers then take the size from the
        /// value returned by Serialize or from byteSize in Deserialize, not from a fixed width.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_MonsterGroup value)
        {
            // A value that is already a segment over serialized bytes serializes itself and
            // returns its own byte count, so the field-by-field path below is skipped.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            // A null value is encoded as a single Int32 of -1 and costs 4 bytes. Deserialize
            // checks for that same marker.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // Skips the header area before the first field. For 42 indices, 176 equals 8 + 42 × 4,
            // so the area grows by 4 bytes for each added field.
            offset += 176;
            // Each call writes one field at the current offset and returns the number of bytes it
            // used, which advances offset. The index argument ties the value to its header slot,
            // and startOffset lets the position be stored relative to the object's start. Indices
            // must stay unique and match the order the segment type expects. Reordering or
            // renumbering these calls changes which property a reader gets at each index.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Monster_Group_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Monster_Cnt);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Monster_Level_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Monster_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Monster_Skill_Level_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Monster_Drop_Item_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Monster_Level_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Monster_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Monster_Skill_Level_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Monster_Drop_Item_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.Monster_Level_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.Monster_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 12, value.Monster_Skill_Level_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 13, value.Monster_Drop_Item_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 14, value.Monster_Level_4);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 15, value.Monster_Idx_4);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 16, value.Monster_Skill_Level_4);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 17, value.Monster_Drop_Item_Idx_4);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 18, value.Monster_Level_5);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 19, value.Monster_Idx_5);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 20, value.Monster_Skill_Level_5);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 21, value.Monster_Drop_Item_Idx_5);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 22, value.Monster_Level_6);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 23, value.Monster_Idx_6);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 24, value.Monster_Skill_Level_6);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 25, value.Monster_Drop_Item_Idx_6);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 26, value.Monster_Level_7);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 27, value.Monster_Idx_7);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 28, value.Monster_Skill_Level_7);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 29, value.Monster_Drop_Item_Idx_7);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 30, value.Monster_Level_8);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 31, value.Monster_Idx_8);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 32, value.Monster_Skill_Level_8);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 33, value.Monster_Drop_Item_Idx_8);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 34, value.Monster_Level_9);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 35, value.Monster_Idx_9);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 36, value.Monster_Skill_Level_9);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 37, value.Monster_Drop_Item_Idx_9);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 38, value.Monster_Level_10);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 39, value.Monster_Idx_10);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 40, value.Monster_Skill_Level_10);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 41, value.Monster_Drop_Item_Idx_10);
            // Passes the highest index, 41, and returns the total byte count from startOffset to
            // the final offset. If a field is added, this value must rise with it.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 41);
        }

        public override global::Model.Stage_MonsterGroup Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 at offset is either the object's total byte size or the -1 null
            // marker written by Serialize.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The null marker takes only its own 4 bytes, so byteSize is reset from -1 to 4.
                // Callers can then step past it.
                byteSize = 4;
                return null;
            }
            // The result is a segment over byteSize bytes of the same array starting at offset,
            // not a copied object. The tracker is handed to it along with the view.
            return new Stage_MonsterGroupObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
