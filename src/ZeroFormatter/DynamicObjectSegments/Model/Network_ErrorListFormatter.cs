/*
 * Serializes Model.Network_ErrorList as an indexed object with a single member, DataList at index
 * 0, whose elements are written by the formatter resolved for List<Model.Network_Error>.
 * Deserialize returns a Network_ErrorListObjectSegment over the same bytes, which decodes the list
 * only when it is read. A value that is already such a segment serializes itself.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Network_ErrorList]

    /// <summary>
    /// Type:[Model.Network_ErrorList] is Dynamic Object Formatter Object
    /// </summary>
    public class Network_ErrorListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Network_ErrorList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Network_ErrorListFormatter()
        {
        }

        /// <summary>
        /// Variable length, because the size grows with the number of list elements.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Network_ErrorList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A size of -1 marks null, and only these 4 bytes are written.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for last index 0: 8 bytes of size and last index, plus one 4-byte slot, so 12
            // bytes in all.
            offset += (8 + 4 * (0 + 1));

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Network_Error>>(ref bytes, startOffset, offset, 0, value.DataList);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Network_ErrorList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // -1 is the null marker written by Serialize. Any other value is the object's full
            // byte length.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Network_ErrorListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
