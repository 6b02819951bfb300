/*
 * Serializes Model.Tutorial_Event into ZeroFormatter's object layout and hands deserialization to
 * Tutorial_EventObjectSegment. Writing a plain instance emits a 60-byte header and then 13 members
 * at indexes 0 to 12 in order, mixing Int32, Single and String values. A value that is already a
 * segment serializes itself, and null is written as the Int32 -1.
 */
#pragma warning disable 219, 618

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>Automatic Generated</summary>
    public class Tutorial_EventFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Tutorial_Event>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Tutorial_EventFormatter()
        {
        }

        /// <summary>
        /// Returning null marks this encoding as variable length, because the String member at
        /// index 5 makes the size depend on the value.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Tutorial_Event value)
        {
            // An instance that is already a segment writes itself, which lets an unchanged one
            // skip re-encoding its members.
            var zfSegmentObject = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zfSegmentObject != null)
            {
                return zfSegmentObject.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is written as a single Int32 of -1 in place of the size, 4 bytes in all.
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4; // null = 4 
            }

            var __startOffset = offset;
            // 60 = 8 header bytes plus 13 entries of 4 bytes, one per index from 0 to 12.
            offset += 60;

            // Members are written in index order, each advancing offset by the bytes it wrote. The
            // indexes must match what the segment type reads.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __startOffset, offset, 0, value.Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __startOffset, offset, 1, value.Event_Type_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __startOffset, offset, 2, value.PosX);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __startOffset, offset, 3, value.PosY);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __startOffset, offset, 4, value.Box_Shape_Idx);
            // Index 5 is the only String, and its byte length varies with its content.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, __startOffset, offset, 5, value.Resoure_Name);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __startOffset, offset, 6, value.String_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __startOffset, offset, 7, value.Battle_Mode_Type_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __startOffset, offset, 8, value.Battle_Mode_Type_Value);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __startOffset, offset, 9, value.Delay);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __startOffset, offset, 10, value.Button_Type_Number);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __startOffset, offset, 11, value.Button_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __startOffset, offset, 12, value.Sound_Idx);
            // Passes 12 as the last index written. The header is only filled in here, after all 13
            // members.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 12);
        }

        public override global::Model.Tutorial_Event Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is either the total size or -1 for null, and the null case consumes
            // those 4 bytes.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4; // null = 4 
                return null;
            }
            // The byte range is wrapped, not copied, so members are decoded by the segment when
            // they are accessed.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Tutorial_EventObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
