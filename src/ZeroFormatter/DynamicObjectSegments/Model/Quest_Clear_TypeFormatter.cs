/*
 * Converts Model.Quest_Clear_Type objects to and from bytes. Serialize writes a header and then
 * four fields at indices 0 to 3: two Int32 values and two strings. Deserialize reads no fields. It
 * wraps the bytes in a Quest_Clear_TypeObjectSegment, which reads them on demand. A value that
 * already is such a segment is passed to its own Serialize, so an object that came from
 * Deserialize writes itself back.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Quest_Clear_Type]

    /// <summary>
    /// Type:[Model.Quest_Clear_Type] is Dynamic Object Formatter Object
    /// </summary>
    public class Quest_Clear_TypeFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Quest_Clear_Type>
        where TTypeResolver : ITypeResolver, new()
    {
        public Quest_Clear_TypeFormatter()
        {
        }

        /// <summary>
        /// Returns null rather than a byte count, because the encoding depends on the value: 4
        /// bytes for null, and a header plus string data for an object.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Quest_Clear_Type value)
        {
            // An instance produced by Deserialize is itself a segment. It writes itself and may
            // copy its original bytes unchanged.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is encoded as a bare size of -1, with no header or fields.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Reserves the header before the fields: 8 bytes for the total size and the last index
            // (the Int32s that Deserialize and the segment constructor read), plus a 4-byte slot
            // for each index 0 to 3. That is 8 + 4 * 4 = 24 bytes.
            offset += (8 + 4 * (3 + 1));

            // Each call receives startOffset and the field index so the field can be tied to its
            // slot. It returns the number of bytes it wrote, which moves offset past the field.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Clear_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 1, value.Clear_Type);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Quest_Tab_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 3, value.Quest_Tab);

            // Finishes the header with 3 as the last index. Its result is what this call reports
            // as the number of bytes written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.Quest_Clear_Type Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 holds the object's total size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // For null, only the 4-byte marker was consumed, so the caller advances by 4.
                byteSize = 4;
                return null;
            }

            // The ArraySegment is a view over the caller's array, not a copy. The returned object
            // keeps reading from that buffer, and edits are recorded through the given tracker.
            return new Quest_Clear_TypeObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
