/*
 * Converts an Underdungeon_MonsterGroup to bytes and back. Serialize takes one of three paths: a
 * value that is already a segment writes itself, null becomes a -1 marker, and any other value
 * gets a 176-byte header followed by its 42 int members, written in fixed index order from 0 to
 * 41. Deserialize reads the leading Int32 and returns null for -1. Otherwise it wraps exactly that
 * many bytes in an Underdungeon_MonsterGroupObjectSegment tied to the caller's tracker.
 */
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;

namespace ZeroFormatter
{
    namespace DynamicObjectSegments
    {
        namespace Model
        {
            using global::Model;

            /// <summary>
            /// TTypeResolver is passed to every member write and to the segment created on read, so
            /// both directions use the same resolver.
            /// </summary>
            public class Underdungeon_MonsterGroupFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Underdungeon_MonsterGroup>
                where TTypeResolver : Formatters.ITypeResolver, new()
            {
                public Underdungeon_MonsterGroupFormatter()
                {
                }

                /// <summary>
                /// Null means there is no fixed size, because the output depends on the path
                /// Serialize takes: 4 bytes for null, or the header plus members otherwise.
                /// </summary>
                public override int? GetLength()
                {
                    return null;
                }

                public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_MonsterGroup value)
                {
                    // A value returned by Deserialize is already a segment, so it serializes
                    // itself. For segments like the enemy-list one above, that means copying the
                    // original bytes when nothing has changed.
                    var z = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                    if (z != null)
                    {
                        return z.Serialize(ref bytes, offset);
                    }

                    // Null is written as a single Int32 of -1. Deserialize checks for this same
                    // marker and reports 4 bytes consumed.
                    if (value == null)
                    {
                        BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    // This marks the start of the object, and every member write and the final
                    // size write are given this position.
                    var __startOffset = offset;

                    {
                        // 176 equals 8 + 4 × 42, where 42 is the member count and 41, the last
                        // index, is passed to WriteSize. Adding a member changes both numbers.
                        var _size = 176;
                        offset += _size;
                    }
                    // Each call writes one member starting at offset and is given __startOffset
                    // and that member's index. Its return value advances offset, so the next
                    // member follows directly; the first int therefore begins at __startOffset +
                    // 176.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Monster_Group_Idx);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 1, value.Monster_Cnt);
                    // Indices 2 to 41 cover monsters 1 to 10, four ints each, in the order Level,
                    // Idx, Skill_Level, Drop_Item_Idx. Monster n starts at index 4n − 2; for
                    // example, Monster_Level_3 is at 10. Reordering these lines changes the byte
                    // layout.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 2, value.Monster_Level_1);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 3, value.Monster_Idx_1);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 4, value.Monster_Skill_Level_1);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 5, value.Monster_Drop_Item_Idx_1);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 6, value.Monster_Level_2);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 7, value.Monster_Idx_2);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 8, value.Monster_Skill_Level_2);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 9, value.Monster_Drop_Item_Idx_2);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 10, value.Monster_Level_3);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 11, value.Monster_Idx_3);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 12, value.Monster_Skill_Level_3);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 13, value.Monster_Drop_Item_Idx_3);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 14, value.Monster_Level_4);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 15, value.Monster_Idx_4);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 16, value.Monster_Skill_Level_4);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 17, value.Monster_Drop_Item_Idx_4);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 18, value.Monster_Level_5);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 19, value.Monster_Idx_5);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 20, value.Monster_Skill_Level_5);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 21, value.Monster_Drop_Item_Idx_5);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 22, value.Monster_Level_6);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 23, value.Monster_Idx_6);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 24, value.Monster_Skill_Level_6);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 25, value.Monster_Drop_Item_Idx_6);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 26, value.Monster_Level_7);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 27, value.Monster_Idx_7);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 28, value.Monster_Skill_Level_7);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 29, value.Monster_Drop_Item_Idx_7);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 30, value.Monster_Level_8);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 31, value.Monster_Idx_8);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 32, value.Monster_Skill_Level_8);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 33, value.Monster_Drop_Item_Idx_8);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 34, value.Monster_Level_9);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 35, value.Monster_Idx_9);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 36, value.Monster_Skill_Level_9);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 37, value.Monster_Drop_Item_Idx_9);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 38, value.Monster_Level_10);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 39, value.Monster_Idx_10);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 40, value.Monster_Skill_Level_10);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 41, value.Monster_Drop_Item_Idx_10);

                    // The last index 41 matches the 42 members written above, and the result is
                    // returned as this object's byte count.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 41);
                }

                /// <summary>
                /// byteSize is always set, to 4 for null or to the length read at offset, so
                /// callers can step past the object either way.
                /// </summary>
                public override global::Model.Underdungeon_MonsterGroup Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
                {
                    // The leading Int32 is either the whole object's length or the -1 null marker
                    // that Serialize writes.
                    byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
                    if (byteSize == -1)
                    {
                        byteSize = 4;
                        return null;
                    }
                    else
                    {
                        unchecked
                        {
                            // The ArraySegment refers to the caller's array without copying it. It
                            // spans offset to offset + byteSize − 1; for example, a length of 200
                            // at offset 16 covers bytes 16 to 215.
                            return new global::ZeroFormatter.DynamicObjectSegments.Model.Underdungeon_MonsterGroupObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
                        }
                    }
                }

            }
        }

    }

}
