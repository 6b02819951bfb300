/*
 * Serializes Guild_Position_Bonus as eleven Int32 fields at indexes 0–10 behind a fixed header. It
 * deserializes by wrapping the stored bytes in a Guild_Position_BonusObjectSegment instead of
 * reading the fields at once. A value that is already a segment serializes itself, and null is
 * written as a single Int32 of -1.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Formatters;

    public class Guild_Position_BonusFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Position_Bonus>
        where TTypeResolver : ITypeResolver, new()
    {

        public Guild_Position_BonusFormatter()
        {
        }

        /// <summary>
        /// Null means no fixed encoded size is reported, even though every field here is an Int32.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Position_Bonus value)
        {
            // Values produced by Deserialize are IZeroFormatterSegment, so they encode themselves.
            var ifs = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (ifs != null)
            {
                return ifs.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // A -1 size marks null, and the 4 bytes of that marker are the whole encoding.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // 52 = 8 bytes for the size and last-index Int32 values plus 4 for each of the 11
            // indexes 0–10.
            offset += 52;

            // Each field's byte count is added to offset, so fields follow in index order. Each
            // index must match what the segment type uses for the same property.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Permission_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Guild_Position_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Guild_Level);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Reward_Item_Idx1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Reward_Item_Count1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Reward_Item_Idx2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Reward_Item_Count2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Reward_Item_Idx3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Reward_Item_Count3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.Reward_Item_Idx4);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 10, value.Reward_Item_Count4);

            // 10 is the highest index written, one below the count of eleven fields.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 10);
        }

        public override global::Model.Guild_Position_Bonus Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // First Int32 is the total size, or -1 for null, which consumes 4 bytes.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // No field is read here. ArraySegment refers to the caller's array without copying, so
            // the segment sees later changes to it.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Guild_Position_BonusObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
