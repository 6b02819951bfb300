/*
 * Encodes Model.BestPVP_RewardList, whose only member is DataList at index 0, as a 12-byte header
 * followed by the list. It decodes into a lazy BestPVP_RewardListObjectSegment over the input
 * bytes. Null is written and read as a 4-byte -1.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.BestPVP_RewardList]

    /// <summary>
    /// Type:[Model.BestPVP_RewardList] is Dynamic Object Formatter Object
    /// </summary>
    public class BestPVP_RewardListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.BestPVP_RewardList>
        where TTypeResolver : ITypeResolver, new()
    {
        public BestPVP_RewardListFormatter()
        {
        }

        /// <summary>
        /// Returns null because the length depends on how many rewards the list holds.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.BestPVP_RewardList value)
        {
            // A value that came from Deserialize is already a segment and writes itself.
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
            // The header for last index 0 is 8 + 4 * 1 = 12 bytes.
            offset += (8 + 4 * (0 + 1));

            // The resolver's formatter for List<BestPVP_Reward> writes the list and its elements.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.BestPVP_Reward>>(ref bytes, startOffset, offset, 0, value.DataList);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.BestPVP_RewardList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A size of -1 decodes to null, and the consumed size becomes 4.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps the caller's array without copying it.
            return new BestPVP_RewardListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
