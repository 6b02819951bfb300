/*
 * Converts Model.Stage_Reward_Item, three Int32 members at indexes 0 to 2, to and from the object
 * layout. Serialize defers to a segment value, writes -1 for null, or writes a header and the
 * three ints through the resolver's Int32 formatter. Deserialize reads the leading size and
 * returns either null or a Stage_Reward_ItemObjectSegment over the value's byte range.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Stage_Reward_Item]

    /// <summary>
    /// Type:[Model.Stage_Reward_Item] is Dynamic Object Formatter Object
    /// </summary>
    public class Stage_Reward_ItemFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Stage_Reward_Item>
        where TTypeResolver : ITypeResolver, new()
    {
        public Stage_Reward_ItemFormatter()
        {
        }

        public override int? GetLength()
        {
            // Reported as variable length, so callers get the size from the leading int32 instead.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_Reward_Item value)
        {
            // A value that is already a segment handles its own copy or rebuild.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // The null marker is a single -1 int32 of 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8 + 4 * (2 + 1) = 20 header bytes for three members.
            offset += (8 + 4 * (2 + 1));

            // Written in index order 0, 1, 2, the same indexes the item segment's properties use.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Stage_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Reward_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Item_Idx);

            // Writes size and last index 2 at startOffset and returns the total.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 2);
        }

        public override global::Model.Stage_Reward_Item Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The leading int32 gives the byte size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Null consumed only the 4-byte marker.
                byteSize = 4;
                return null;
            }

            // The item segment reads its ints directly from this slice of the caller's array.
            return new Stage_Reward_ItemObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
