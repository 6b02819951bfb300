/*
 * Converts Model.Scenario_Event_Main, an object of five ints and four floats plus one more int,
 * stored at indexes 0 to 9. Serialize hands existing segments to their own Serialize, writes null
 * as -1, and otherwise writes a header followed by each field at its index. Deserialize turns -1
 * back into null and wraps any other range in a Scenario_Event_MainObjectSegment, which reads
 * fields on demand.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Scenario_Event_Main]

    /// <summary>
    /// Type:[Model.Scenario_Event_Main] is Dynamic Object Formatter Object
    /// </summary>
    public class Scenario_Event_MainFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Scenario_Event_Main>
        where TTypeResolver : ITypeResolver, new()
    {
        public Scenario_Event_MainFormatter()
        {
        }

        public override int? GetLength()
        {
            // There is no fixed length, so the caller must use the count returned by Serialize.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Scenario_Event_Main value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                // A deserialized value writes itself, and it can copy its original bytes when it
                // is unchanged.
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null costs only the 4-byte -1 marker that Deserialize checks for.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Ten indexes (0 to 9) mean a header of 8 + 4*10 = 48 bytes before the first field.
            offset += (8 + 4 * (9 + 1));

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Hero_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Position_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Face_Idx);
            // Indexes 5 to 8 are floats, and Scenario_Event_MainObjectSegment reads them at the
            // same indexes.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 5, value.Delay);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 6, value.Value_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 7, value.Value_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, startOffset, offset, 8, value.Value_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.Sound_Idx);

            // The value 9 is the highest index written, and it must agree with the header
            // reservation.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 9);
        }

        public override global::Model.Scenario_Event_Main Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first 4 bytes hold either the object's total size or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment covers byteSize bytes from offset, and the size prefix is part of that
            // range.
            return new Scenario_Event_MainObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
