/*
 * Encodes Communi_Panel objects as a header with six field slots followed by the field bodies. The
 * slots hold int fields at indexes 0, 1, 2 and 5 and string fields at indexes 3 and 4. Existing
 * segments re-serialize themselves, and null becomes a -1 int32 of 4 bytes. Deserialize returns a
 * Communi_PanelObjectSegment over the exact byte range, leaving field decoding to that object.
 */
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Communi_PanelFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Communi_Panel>
        where TTypeResolver : ITypeResolver, new()
    {

        public Communi_PanelFormatter()
        {

        }

        /// <summary>
        /// No fixed length: the strings vary in size, and null takes only 4 bytes.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Communi_Panel value)
        {
            var dynamicSegment = value as IZeroFormatterSegment;
            // A value that came from Deserialize knows its own bytes, so it is asked to write
            // itself first.
            if (dynamicSegment != null)
            {
                return dynamicSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // The header is 32 bytes: 8 for size and last index plus six 4-byte slots (8 + 4 × 6).
            offset += 32;

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Comm_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.BattleMode_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.View_Target_Idx);
            // The string fields take indexes 3 and 4 between the ints. Each call returns the
            // length actually written, so offset tracks the variable sizes.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 3, value.Emoji_Resource);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 4, value.Ballon_Resource);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Sound_Idx);

            // The argument 5 is the last field index. The returned value is the total length,
            // header included.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
        }

        public override global::Model.Communi_Panel Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // For the null marker only 4 bytes are consumed, so byteSize is set to 4.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // ArraySegment refers to the caller's array over offset to offset + byteSize without
            // copying it.
            return new ZeroFormatter.DynamicObjectSegments.Model.Communi_PanelObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    } 
}
