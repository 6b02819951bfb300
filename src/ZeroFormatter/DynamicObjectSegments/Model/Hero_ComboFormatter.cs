/*
 * Converts Model.Hero_Combo values to and from a byte layout made of a size-and-index header
 * followed by six properties at indexes 0 to 5. Serialize has three paths: an object that already
 * wraps bytes writes itself, null becomes a -1 marker, and any other value is laid out property by
 * property in index order. Deserialize reads the leading size and returns a
 * Hero_ComboObjectSegment, which reads properties from the buffer on demand instead of copying
 * them out.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Combo]

    /// <summary>
    /// Type:[Model.Hero_Combo] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_ComboFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Combo>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_ComboFormatter()
        {
        }

        /// <summary>
        /// A null length marks the encoding as variable-sized, which fits the string at index 2
        /// that can take any number of bytes.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Combo value)
        {
            // An object returned by Deserialize is already a segment over its own bytes, so it
            // serializes itself and can reuse its unchanged bytes.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Reserves the header before any field is written: 8 bytes plus one 4-byte slot per
            // index 0..5, so 8 + 4 * 6 = 32 bytes.
            offset += (8 + 4 * (5 + 1));

            // Each call receives the header start and its index, and returns the bytes it wrote so
            // that offset advances; the index order here must match the one the segment class
            // reads.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Combo_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Combo_Count);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 2, value.Combo_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Combo_Sound_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Combo_Buff_Idx1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Combo_Buff_Idx2);

            // Completes the header with last index 5, and the helper's result is the method's
            // result.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
        }

        public override global::Model.Hero_Combo Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int32 holds the total byte size, or -1 for null, in which case only those
            // 4 bytes count as consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The ArraySegment covers [offset, offset + byteSize) of the same array without
            // copying, so the returned object keeps reading that buffer.
            return new Hero_ComboObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
