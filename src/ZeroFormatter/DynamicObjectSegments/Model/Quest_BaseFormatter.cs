/*
 * Writes Quest_Base objects in the indexed object layout and returns Quest_BaseObjectSegment views
 * when reading. Serialize first lets an existing segment write itself and then encodes null as a
 * lone -1. Otherwise it reserves a header and offset table and writes all 24 int members in index
 * order from 0 to 23. Deserialize mirrors the null marker and wraps the record, sized by its first
 * int, in a segment whose property indices match the ones used here.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Quest_Base]

    /// <summary>
    /// Type:[Model.Quest_Base] is Dynamic Object Formatter Object
    /// </summary>
    public class Quest_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Quest_Base>
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Holds no state; all the work is done in Serialize and Deserialize.
        /// </summary>
        public Quest_BaseFormatter()
        {
        }

        public override int? GetLength()
        {
            // Null says this formatter reports no fixed encoded size, even though every member
            // here is an int.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Quest_Base value)
        {
            // Segments returned by Deserialize serialize themselves, so an unchanged one with no
            // extra buffer copies its original bytes straight across.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A -1 in the size slot stands for null; Deserialize below turns it back into null
                // and reports 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Skips the 8-byte header and 24 offset slots: 8 + 4 * (23 + 1) = 104 bytes, so the
            // first int lands at startOffset + 104.
            offset += (8 + 4 * (23 + 1));

            // Each call stores its value at the running offset under the given index and returns
            // its length, which moves offset on to the next member.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Quest_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Quest_Tab_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Quest_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Quest_Series_Number);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Next_Quest_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Quest_Point);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Clear_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Clear_Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Clear_Value_Max);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.Title_String_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 10, value.Contents_String_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 11, value.Battle_Mode_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 12, value.Battle_Mode_Type_Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 13, value.Reward_Item_Type_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 14, value.Reward_Item_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 15, value.Reward_Item_Cnt_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 16, value.Reward_Item_Type_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 17, value.Reward_Item_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 18, value.Reward_Item_Cnt_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 19, value.Reward_Item_Type_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 20, value.Reward_Item_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 21, value.Reward_Item_Cnt_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 22, value.Quest_Use_Check);
            // Index 23 is the last member and must match the 23 given to WriteSize and the last
            // property index of Quest_BaseObjectSegment.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 23, value.Open_Team_Level);

            // Writes the total size and last index 23 into the header at startOffset and returns
            // the byte count.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 23);
        }

        public override global::Model.Quest_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first 4 bytes hold the record size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the 4-byte marker was consumed.
                byteSize = 4;
                return null;
            }

            // Wraps bytes offset through offset + byteSize of the caller's array without copying;
            // the segment's properties read from that range.
            return new Quest_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
