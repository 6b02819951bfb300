/*
 * Serializes Daily_Base objects into ZeroFormatter's indexed object layout and reads them back as
 * Daily_BaseObjectSegment views. Serialize delegates to values that are already segments and
 * writes a -1 size for null. Otherwise it writes a header followed by 27 members in index order 0
 * to 26, mixing ints and strings. Deserialize reads only the leading size, returning null for the
 * -1 marker and otherwise wrapping exactly that many bytes.
 */
using System;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Daily_BaseFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Daily_Base>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Daily_BaseFormatter()
        {
        }

        public override int? GetLength()
        {
            // The length varies with the string contents, so no fixed size can be promised.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Base value)
        {
            var zfSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            // A segment made by Deserialize serializes itself, which lets an unchanged one copy
            // its stored bytes.
            if (zfSegment != null) return zfSegment.Serialize(ref bytes, offset);
            if (value == null)
            {
                // Null is encoded as a four-byte size of -1, the value Deserialize tests for.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                int startOffset = offset;
                // The header is 4 (size) + 4 (last index) + 4*27 offset slots = 116 bytes, so
                // Daily_Idx starts at startOffset + 116.
                offset += (4 + 4 + (4 * 27));
                // Each call gets startOffset and member index n so the helper can fill offset slot
                // n, and it returns the bytes written. The indices must stay 0 to 26 in this order
                // to match the header size.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Daily_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Battle_Mode_Type_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Battle_Mode_Group_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Day_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Element_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Daily_Open_TeamLv);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Daily_Max_Clear);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Daily_Play_Time);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Recommend_BattlePoint);
                // Strings go through the same helper. Their byte count varies, so the running
                // offset advances by each returned length.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 9, value.Map_Bundle_Name);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 10, value.Daily_Map01);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 11, value.BG_Resource);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 12, value.Bg_Bundle_Name);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 13, value.Stage_Type_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 14, value.Play_Result_Star3);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 15, value.Play_Result_Star2);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 16, value.Stage_Bgm_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 17, value.Daily_Title_String_KeyValue);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 18, value.Daily_Difficulty_String_KeyValue);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 19, value.Title_Image);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 20, value.Reward_Title_String);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 21, value.Clear_Type_Idx1);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 22, value.Clear_Type_StarVal1);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 23, value.Clear_Type_Idx2);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 24, value.Clear_Type_StarVal2);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 25, value.Clear_Type_Idx3);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 26, value.Clear_Type_StarVal3);
                // 26 is the last member index. Appending a member would change it and the 4*27
                // header slot count together.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 26);
            }
        }

        public override global::Model.Daily_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is the total byte size of the object, header included.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Report the four bytes used by the null marker, not -1, so the caller advances
                // correctly.
                byteSize = 4;
                return null;
            }
            // The ArraySegment covers offset to offset + byteSize of the same array without
            // copying it.
            return new Daily_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
