/*
 * Converts a Model.Balance_Table to bytes and back. Serialize either lets an already-deserialized
 * segment write itself or writes a header followed by three members in index order. Deserialize
 * does not build a plain object: it returns a lazy Balance_TableObjectSegment over the same
 * buffer. A null value is written and read as a single -1 size.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Balance_Table]

    /// <summary>
    /// Type:[Model.Balance_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Balance_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Balance_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Balance_TableFormatter()
        {
        }

        /// <summary>
        /// Returns null because the two string members make the encoded length vary from value to
        /// value.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Balance_Table value)
        {
            // A value produced by Deserialize is already a segment, so it writes itself rather
            // than being re-encoded member by member.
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
            // Reserves the header: 8 bytes for the total size and the last index, then one
            // four-byte slot for each index 0..2, so 8 + 4 * 3 = 20 bytes come before the first
            // member.
            offset += (8 + 4 * (2 + 1));

            // Members go in index order 0, 1, 2. Each call gets startOffset so it can fill its
            // index slot, and the length it returns moves offset forward.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 0, value.ValueKey);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 1, value.Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 2, value.CF_Text);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 2);
        }

        public override global::Model.Balance_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int32 is the total size. A value of -1 means null and uses only those 4
            // bytes.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // No bytes are copied: the segment reads from the caller's array within the range
            // offset..offset+byteSize.
            return new Balance_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
