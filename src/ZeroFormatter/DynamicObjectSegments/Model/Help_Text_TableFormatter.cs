/*
 * Converts Help_Text_Table values to and from bytes. Serialize lets values that are already
 * segments serialize themselves, writes -1 for null, and otherwise writes the six int properties
 * at indices 0 to 5 after a reserved header. Deserialize reads the size prefix and returns either
 * null or a Help_Text_TableObjectSegment over the stored bytes.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Help_Text_Table]

    /// <summary>
    /// Type:[Model.Help_Text_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Help_Text_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Help_Text_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Help_Text_TableFormatter()
        {
        }

        public override int? GetLength()
        {
            // Null here means no fixed byte length is reported for this type.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Help_Text_Table value)
        {
            // A value produced by Deserialize already holds its bytes, so its own Serialize does
            // the work.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null becomes the 4-byte marker -1, which Deserialize maps back to null.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header of 8 + 4 * 6 = 32 bytes for indices 0 through 5; values follow it.
            offset += (8 + 4 * (5 + 1));

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.HelpTap_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.String_Content_Title_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Battle_Mode_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.String_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Use_Check);

            // Last index 5 matches the highest index written above.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
        }

        public override global::Model.Help_Text_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The ArraySegment spans byteSize bytes of the same array without copying, so the
            // result reads its properties from bytes.
            return new Help_Text_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
