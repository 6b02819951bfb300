/*
 * Converts Model.Network_Error values to and from ZeroFormatter's indexed object layout of ten
 * members, at indices 0 through 9. Serialize writes a header and then each member in index order.
 * Deserialize reads no members: it wraps the byte range in a Network_ErrorObjectSegment, which
 * reads them when they are accessed. A value that is already such a segment is passed to its own
 * Serialize, so an object that came from bytes can write itself back out.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Network_Error]

    /// <summary>
    /// Type:[Model.Network_Error] is Dynamic Object Formatter Object
    /// </summary>
    public class Network_ErrorFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Network_Error>
        where TTypeResolver : ITypeResolver, new()
    {
        public Network_ErrorFormatter()
        {
        }

        /// <summary>
        /// Null marks the type as variable length, because the eight string members make the size
        /// depend on the value.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Network_Error value)
        {
            // Segments are checked before the null test, and a null reference fails the cast
            // anyway, so null still reaches the branch below.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is stored as a lone size field of -1, which Deserialize recognises. Only those
            // 4 bytes are written.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Reserves the header: 8 bytes hold the total size and the last index, and one 4-byte
            // slot follows for each index. With last index 9 this is 8 + 4 * 10 = 48 bytes before
            // the first member.
            offset += (8 + 4 * (9 + 1));

            // These index numbers and types must match what Network_ErrorObjectSegment reads, or
            // members would come back in the wrong properties.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.StringKey);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 1, value.CloseAction);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.PopStyleIndex);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 3, value.Kor);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 4, value.Eng);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 5, value.Chn_gan);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 6, value.Chn_bun);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 7, value.Jpn);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 8, value.Ind);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 9, value.Cf_Info);

            // Receives the last index 9 and the end offset, and its result is returned as the
            // number of bytes this call wrote.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 9);
        }

        public override global::Model.Network_Error Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is the object's total byte length, which is also reported back
            // through byteSize.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // ArraySegment refers to the same array without copying, so the returned object keeps
            // reading from bytes.
            return new Network_ErrorObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
