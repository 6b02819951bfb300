/*
 * Serializes Gacha_Event_Base objects, which hold two Int32 properties in slots 0 and 1, and
 * deserializes them as Gacha_Event_BaseObjectSegment instances over the source bytes.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using ZeroFormatter;
    using ZeroFormatter.Internal;
    using ZeroFormatter.Formatters;
    using ZeroFormatter.Segments;

    // length: null, binary-size: 4..
    public class Gacha_Event_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Gacha_Event_Base>
        where TTypeResolver : ITypeResolver, new()
    {
        public Gacha_Event_BaseFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// A value that is already a segment serializes itself; null is written as a -1 size taking
        /// 4 bytes.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Gacha_Event_Base value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    BinaryUtil.WriteInt32(ref bytes, offset + 0, -1); // null
                    return 4;
                }
                else
                {
                    var startOffset = offset;
                  
                    // A 16-byte header: size, last index and one 4-byte entry for each of the two
                    // slots (8 + 2 × 4). The two Int32 values follow, so offset ends 16 + 2 × 4 =
                    // 24 bytes past startOffset.
                    offset += 16;
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Exposure_On_Off);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Gacha_Event_Baner_RTime);
                    // WriteSize records last index 1 and returns the total, 24 here.
                    return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
                }
            }
        }

        public override global::Model.Gacha_Event_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // -1 gives null after 4 bytes. Otherwise the segment spans byteSize1 bytes of the same
            // array, and byteSize reports that size to the caller.
            var byteSize1 = BinaryUtil.ReadInt32(ref bytes, offset + 0);
            if (byteSize1 == -1)
            {
                byteSize = 4; // null
                return null;
            }
            else
            {
                // IZeroFormatter
                var segment = new Gacha_Event_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize1));
                byteSize = byteSize1;
                return segment;
            }
        }
    }
}
