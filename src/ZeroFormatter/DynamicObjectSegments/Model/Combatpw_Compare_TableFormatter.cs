/*
 * Encodes Combatpw_Compare_Table objects in the object layout: a 4-byte size, a 4-byte last field
 * index, one 4-byte slot per field, then the field bodies. Serialize hands values that are already
 * segments back to themselves and writes -1 for null. Otherwise it encodes the three int fields at
 * indexes 0 to 2. Deserialize decodes no fields: it wraps the byte range in a
 * Combatpw_Compare_TableObjectSegment, whose properties read from those bytes.
 */
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Combatpw_Compare_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Combatpw_Compare_Table>
        where TTypeResolver : ITypeResolver, new()
    {

        public Combatpw_Compare_TableFormatter()
        {

        }

        /// <summary>
        /// No fixed length is reported because null takes 4 bytes, while any other value takes a
        /// 20-byte header plus its fields.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Combatpw_Compare_Table value)
        {
            var dynamicSegment = value as IZeroFormatterSegment;
            // A value produced by Deserialize serializes itself, which lets an unchanged object be
            // copied straight from its source bytes.
            if (dynamicSegment != null)
            {
                return dynamicSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // The header is 20 bytes: 8 for size and last index, plus 4 × 3 slots for the three
            // ints.
            offset += 20;

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Combatpw_Compare_Per_Min);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Combatpw_Compare_Per_Max);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.MonsterHp_Per);

            // The argument 2 is the last field index. The returned count covers the header and all
            // bodies.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 2);
        }

        public override global::Model.Combatpw_Compare_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // The -1 marker means null, and byteSize becomes 4 so the caller steps over just that
            // marker.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment spans exactly byteSize bytes of the caller's array; ArraySegment refers
            // to that array rather than copying it.
            return new ZeroFormatter.DynamicObjectSegments.Model.Combatpw_Compare_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    } 
}
