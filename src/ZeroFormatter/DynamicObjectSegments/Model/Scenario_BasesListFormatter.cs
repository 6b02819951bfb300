/*
 * Converts Scenario_BasesList, a single DataList of Scenario_Bases, to a record with a 12-byte
 * header, and uses -1 for null. A value that is already a segment serializes itself. Deserialize
 * returns a Scenario_BasesListObjectSegment over the record's bytes.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Scenario_BasesListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Scenario_BasesList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Scenario_BasesListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Scenario_BasesList value)
        {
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
            else
            {
                int startOffset = offset;
                // One member: 8 header bytes plus one 4-byte slot.
                offset += 12;

                // The resolver's List<Scenario_Bases> formatter writes the elements.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Scenario_Bases>>(ref bytes, startOffset, offset, 0, value.DataList);
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }
        public override global::Model.Scenario_BasesList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // A size of -1 marks a null list, which consumes 4 bytes.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            return new Scenario_BasesListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

}
