/*
 * Converts Tutorial_Base to and from an object layout of a 4-byte total size, a 4-byte last field
 * index, twenty-four 4-byte slots and then twenty-four Int32 fields at indexes 0 to 23. Serialize
 * hands a segment-backed value back to that segment and writes -1 for null. Otherwise it writes
 * every field in index order through the resolver's Int32 formatter and finishes the object with
 * WriteSize. Deserialize reads the size, returns null for -1, and otherwise wraps the byte range
 * in Tutorial_BaseObjectSegment without copying it.
 */
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    // ZeroFormatter.DynamicObjectSegments.Model.Tutorial_BaseFormatter

    public class Tutorial_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Tutorial_Base> where TTypeResolver : ITypeResolver, new()
    {
        public Tutorial_BaseFormatter() {}

        /// <summary>
        /// Null means the length is not fixed: a null value takes 4 bytes, while any other value
        /// takes the header plus its fields.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Tutorial_Base value)
        {
            // A segment-backed value, such as one from Deserialize, serializes itself and may copy
            // its original bytes.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            
            // A size of -1 marks null, and it is the only content written.
            if (value == null) {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            {
                var startOffset = offset;
                // The header is 8 bytes plus 24 slots of 4 bytes, so field data begins at
                // startOffset + 104. The 24 here must equal the number of fields written below.
                offset += 8 + 4 * 24;


                // Indexes 0 to 23 set each field's slot and its place in the stream, so reordering
                // or renumbering them changes the layout that the deserialized segment reads. If
                // each Int32 takes 4 bytes, the whole object is 104 + 96 = 200 bytes.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Idx);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Require_TeamLv);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Begin_Tutorial);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 3, value.End_Tutorial);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 4, value.Contents_Number_Idx);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 5, value.Progress_Battle_Mode_Type_Idx);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 6, value.Start_Battle_Mode_Type_Idx);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 7, value.Battle_Mode_Type_Value);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 8, value.Forceset_Hero);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 9, value.Hero_Idx_1);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 10, value.Hero_Idx_2);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 11, value.Hero_Idx_3);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 12, value.Require_SubType_Idx);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 13, value.SubType_Value);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 14, value.Reward_Item_Type_Idx_1);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 15, value.Reward_Item_Idx_1);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 16, value.Reward_Item_Cnt_1);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 17, value.Reward_Item_Type_Idx_2);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 18, value.Reward_Item_Idx_2);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 19, value.Reward_Item_Cnt_2);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 20, value.Reward_Item_Type_Idx_3);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 21, value.Reward_Item_Idx_3);
    
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 22, value.Reward_Item_Cnt_3);
    
                // stepnumid is the last field, at index 23. A new field would take index 24 and
                // would require raising both the slot count of 24 and the WriteSize last index.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 23, value.stepnumid);

                // 23 is the highest index written, and WriteSize receives it as the object's last
                // index.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 23);
            }
        }

        public override global::Model.Tutorial_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the total size first, where -1 means null and consumes 4 bytes.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1) {
                byteSize = 4;
                return null;
            }

            // The segment receives exactly byteSize bytes starting at offset, together with the
            // parent tracker, and shares the caller's array.
            return new Model.Tutorial_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
