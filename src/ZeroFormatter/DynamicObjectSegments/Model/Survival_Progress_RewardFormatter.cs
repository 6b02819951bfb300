/*
 * Writes a Survival_Progress_Reward as an object of eighteen int slots (indices 0 to 17), and
 * reads one back by wrapping its bytes in Survival_Progress_RewardObjectSegment. Serialize hands
 * an existing segment to its own Serialize and encodes null as a size of -1. Otherwise it reserves
 * the head and slot table, writes each property through the resolver's int formatter in index
 * order, and then writes the size and last index. Deserialize reads the leading size and returns
 * either null or a segment over that many bytes.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;

    public class Survival_Progress_RewardFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Survival_Progress_Reward>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Survival_Progress_RewardFormatter()
        {
        }

        /// <summary>
        /// Returning null leaves the length to be measured while writing, so Serialize's return
        /// value is the only source of it.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Survival_Progress_Reward value)
        {
            // A value that came from Deserialize is a segment and writes itself; a null value
            // fails this cast and falls through to the null check.
            var formatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (formatterSegment != null) return formatterSegment.Serialize(ref bytes, offset);

            if (value == null)
            {
                // A size of -1 marks null, and only these 4 bytes are written.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __startOffset = offset;

            // 80 bytes: the 8-byte head (size and last index) plus a 4-byte slot for each of
            // indices 0 to 17: 8 + 18 × 4 = 80.
            offset += 80; // fixed length bytes

            // Call order sets the layout: each call gets __startOffset to record where its index
            // lands and returns the bytes it wrote (4 for an int), so after all eighteen the total
            // is 80 + 72 = 152.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 0, value.Stage_Row);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 1, value.Base_Hero_Level_Min);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 2, value.Base_Hero_Level_Max);

            // From index 3 the properties run in groups of three (Type_Idx_n, Meterial_Idx_n,
            // Meterial_Idx_n_Cnt) for n from 1 to 5.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 3, value.Type_Idx_1);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 4, value.Meterial_Idx_1);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 5, value.Meterial_Idx_1_Cnt);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 6, value.Type_Idx_2);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 7, value.Meterial_Idx_2);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 8, value.Meterial_Idx_2_Cnt);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 9, value.Type_Idx_3);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 10, value.Meterial_Idx_3);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 11, value.Meterial_Idx_3_Cnt);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 12, value.Type_Idx_4);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 13, value.Meterial_Idx_4);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 14, value.Meterial_Idx_4_Cnt);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 15, value.Type_Idx_5);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 16, value.Meterial_Idx_5);

            // Index 17 is the last slot, matching the 17 passed to WriteSize.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __startOffset, offset, 17, value.Meterial_Idx_5_Cnt);

            // Fills the head with the total size and last index 17, and returns the bytes written.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 17);
        }

        public override global::Model.Survival_Progress_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the leading size; -1 means a null value was written.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Returns a segment over exactly byteSize bytes from offset, with no decoding done
            // here.
            return new ZeroFormatter.DynamicObjectSegments.Model.Survival_Progress_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
