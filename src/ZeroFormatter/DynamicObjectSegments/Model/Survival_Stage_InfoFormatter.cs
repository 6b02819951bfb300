/*
 * Converts Survival_Stage_Info values to and from the object layout: an 8-byte header, an offset
 * table for indices 0 to 17, then the field bodies. Serialize hands off to an existing segment,
 * writes -1 for null, and otherwise writes each property in index order. Deserialize does no field
 * decoding; it wraps the byte range in a Survival_Stage_InfoObjectSegment.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Survival_Stage_Info]

    /// <summary>
    /// Type:[Model.Survival_Stage_Info] is Dynamic Object Formatter Object
    /// </summary>
    public class Survival_Stage_InfoFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Survival_Stage_Info>
        where TTypeResolver : ITypeResolver, new()
    {
        public Survival_Stage_InfoFormatter()
        {
        }

        /// <summary>
        /// Returns null because the size is not fixed; the string fields make each record's length
        /// depend on its content.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Survival_Stage_Info value)
        {
            // A value that came from Deserialize is already a segment and serializes itself, which
            // can mean a plain copy of its bytes.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is encoded as a bare -1 size with no header or table, consuming 4 bytes;
            // Deserialize checks for this marker.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Skips the 8-byte header and an 18-entry offset table, 8 + 4 * 18 = 80 bytes, which
            // are filled in as fields and by WriteSize.
            offset += (8 + 4 * (17 + 1));

            // The index passed in each call fixes the field's slot in the table, so these numbers
            // must match the ones the segment type reads.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Stage_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Stage_Row);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Stage_Type_Idx);
            // String fields at indices 3 to 6 have variable length, so each returned size moves
            // later fields to different offsets.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 3, value.Map_Bundle_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 4, value.Survival_Stage_Map_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 5, value.BG_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 6, value.Bg_Bundle_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Stage_Bgm_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Survival_Play_Time);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.Play_Result_Star3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 10, value.Play_Result_Star2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 11, value.Progress_Reward);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 12, value.Clear_Type_Idx1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 13, value.Clear_Type_StarVal1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 14, value.Clear_Type_Idx2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 15, value.Clear_Type_StarVal2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 16, value.Clear_Type_Idx3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 17, value.Clear_Type_StarVal3);

            // Writes the total size and last index 17 into the header at startOffset and returns
            // the byte count.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 17);
        }

        public override global::Model.Survival_Stage_Info Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is the record's total byte size, and the whole record is wrapped using
            // that size.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The tracker is passed on so that changes made through the returned object can be
            // detected when it is serialized again.
            return new Survival_Stage_InfoObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
