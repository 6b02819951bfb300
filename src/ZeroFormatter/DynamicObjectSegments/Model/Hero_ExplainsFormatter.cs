/*
 * Converts Model.Hero_Explains, which has eight Int32 properties at indices 0 to 7, to and from
 * the object-segment layout. Serialize writes a plain instance into the header-and-slots layout.
 * Deserialize reads the size, maps -1 to null and otherwise returns a Hero_ExplainsObjectSegment
 * over the byte range. Each Int32 field has a fixed width of 4 bytes.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Explains]

    /// <summary>
    /// Type:[Model.Hero_Explains] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_ExplainsFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Explains>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_ExplainsFormatter()
        {
        }

        /// <summary>
        /// No constant length is reported here, even though every field is fixed-width, so callers
        /// rely on the count returned.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Explains value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                // A segment instance serializes itself, which can copy its original bytes
                // unchanged.
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A null object takes exactly 4 bytes, the Int32 -1.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // The header is 8 bytes plus 8 slots of 4 bytes for indices 0 to 7, so the first field
            // starts 40 bytes after startOffset.
            offset += (8 + 4 * (7 + 1));

            // The field order and indices here, from Idx at 0 to HateObject at 7, must match the
            // indices in Hero_ExplainsObjectSegment.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Gender);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Old);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Job);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Role);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.MainEquip);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.LikeObject);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.HateObject);

            // WriteSize gets the last index 7 and the end offset, and its result is returned as
            // the total bytes written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 7);
        }

        public override global::Model.Hero_Explains Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // This reads the object's size from its first Int32.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the 4-byte null marker is consumed.
                byteSize = 4;
                return null;
            }

            // The wrapped range shares the caller's array, so the array must stay unchanged while
            // the segment is used.
            return new Hero_ExplainsObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
