#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 618

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ZeroFormatter.Internal;

    /// <summary>
    /// TTypeResolver is passed to every field call and to the object segment, so the same resolver
    /// decides how each int is formatted on both the write and read sides.
    /// </summary>
    public class Daily_MonsterGroupFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_MonsterGroup>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Daily_MonsterGroupFormatter()
        {
        }

        /// <summary>
        /// The written length depends on the value, because null takes 4 bytes and a real object
        /// takes the full header plus its fields.
        /// </summary>
        public override int? GetLength()
        {
            // Null here tells callers that no fixed size can be assumed, so they must use the
            // count that Serialize returns.
            return null;
        }

        /// <summary>
        /// Returns the number of bytes written from offset onward. Because bytes is passed by ref,
        /// the helpers may replace it, and the caller must use the array it gets back.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_MonsterGroup value)
        {
            var wrapped = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            // A value that is already a segment serializes itself, so none of the field-by-field
            // work below runs for it.
            if (wrapped != null) return wrapped.Serialize(ref bytes, offset);
            // Null is checked after the segment test, because a null reference fails the cast and
            // reaches this point.
            if (value == null)
            {
                // Deserialize treats a leading -1 as null, and the null case returns 4 bytes to
                // match.
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            // Each field call and WriteSize take startOffset as well as the moving offset, so
            // header slots are located relative to where this object begins.
            var startOffset = offset;

            // This reserves 176 bytes for the header: 44 four-byte slots, which is one slot for
            // each of the 42 field indices plus two more. If a field is added, this count and the
            // index passed to WriteSize must both grow.
            offset += 4 * 44;

            // Each call writes one field at offset and receives its index and startOffset. Its
            // return value advances offset, so every field follows the previous one. For example,
            // if each int takes 4 bytes, the fields end at 176 + 42 × 4 = 344 bytes past
            // startOffset.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Monster_Group_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Monster_Cnt);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Monster_Level_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Monster_Idx_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Monster_Skill_Level_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Monster_Drop_Item_Idx_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Monster_Level_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Monster_Idx_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Monster_Skill_Level_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Monster_Drop_Item_Idx_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.Monster_Level_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.Monster_Idx_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 12, value.Monster_Skill_Level_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 13, value.Monster_Drop_Item_Idx_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 14, value.Monster_Level_4);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 15, value.Monster_Idx_4);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 16, value.Monster_Skill_Level_4);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 17, value.Monster_Drop_Item_Idx_4);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 18, value.Monster_Level_5);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 19, value.Monster_Idx_5);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 20, value.Monster_Skill_Level_5);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 21, value.Monster_Drop_Item_Idx_5);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 22, value.Monster_Level_6);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 23, value.Monster_Idx_6);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 24, value.Monster_Skill_Level_6);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 25, value.Monster_Drop_Item_Idx_6);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 26, value.Monster_Level_7);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 27, value.Monster_Idx_7);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 28, value.Monster_Skill_Level_7);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 29, value.Monster_Drop_Item_Idx_7);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 30, value.Monster_Level_8);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 31, value.Monster_Idx_8);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 32, value.Monster_Skill_Level_8);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 33, value.Monster_Drop_Item_Idx_8);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 34, value.Monster_Level_9);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 35, value.Monster_Idx_9);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 36, value.Monster_Skill_Level_9);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 37, value.Monster_Drop_Item_Idx_9);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 38, value.Monster_Level_10);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 39, value.Monster_Idx_10);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 40, value.Monster_Skill_Level_10);
            // Index 41 is the highest field index, and it is the one passed to WriteSize below.
            // Indices must stay in this order and without gaps, because the object segment reads
            // fields by the same numbers.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 41, value.Monster_Drop_Item_Idx_10);

            // This writes the header's size information for last index 41 and returns the method's
            // byte count. Deserialize reads the first four bytes as the total size, so that value
            // must go into the slot at startOffset.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 41);
        }

        /// <summary>
        /// The tracker is handed to the segment rather than used here. byteSize tells the caller
        /// how far to advance past this object.
        /// </summary>
        public override global::Model.Daily_MonsterGroup Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first int is either the object's total byte size or -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the 4-byte null marker was consumed, so the size is reset from -1 to 4 for
                // the caller.
                byteSize = 4;
                return null;
            }

            // No field values are decoded here. The segment receives an ArraySegment that covers
            // exactly byteSize bytes of the same array starting at offset, and it reads fields
            // from that range when it needs them.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Daily_MonsterGroupObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
