/*
 * Encodes a Communi_PanelList as one list field, DataList at index 0, behind a 12-byte header. A
 * value that already implements IZeroFormatterSegment writes itself. Null is the single int32 -1.
 * Deserialize either returns null for that marker or wraps the sized byte range in a
 * Communi_PanelListObjectSegment.
 */
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Communi_PanelListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Communi_PanelList>
        where TTypeResolver : ITypeResolver, new()
    {

        public Communi_PanelListFormatter()
        {

        }

        /// <summary>
        /// Length varies with the list and with null, so no fixed length applies.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Communi_PanelList value)
        {
            var dynamicSegment = value as IZeroFormatterSegment;
            // Since a null value fails this cast, the null case is still handled below.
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
            // The header is 12 bytes: size, last index and one 4-byte slot for field 0.
            offset += 12;

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Communi_Panel>>(ref bytes, startOffset, offset, 0, value.DataList);

            // The last index passed is 0 because the list is the only field.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Communi_PanelList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // A leading -1 is the null marker: 4 bytes consumed, no object built.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new ZeroFormatter.DynamicObjectSegments.Model.Communi_PanelListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    } 
}
