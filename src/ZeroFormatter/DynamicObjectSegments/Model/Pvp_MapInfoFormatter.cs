/*
 * Writes a map info object in the indexed object layout and reads it back as a lazy segment.
 * Serialize has three paths. An object that is already a segment serializes itself, null becomes
 * the marker -1, and any other object has its eleven members written by index from 0 to 10 behind
 * a reserved header. Deserialize reads the size at offset, turns -1 back into null, and otherwise
 * wraps the bytes in Pvp_MapInfoObjectSegment.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Pvp_MapInfo]

    /// <summary>
    /// Type:[Model.Pvp_MapInfo] is Dynamic Object Formatter Object
    /// </summary>
    public class Pvp_MapInfoFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Pvp_MapInfo>
        where TTypeResolver : ITypeResolver, new()
    {
        public Pvp_MapInfoFormatter()
        {
        }

        public override int? GetLength()
        {
            // Null marks the encoded size as not fixed; the string members vary in length.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_MapInfo value)
        {
            // An object produced by Deserialize goes back through its own Serialize, which decides
            // how to write itself.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is stored as a lone -1 where the size would go, 4 bytes in all.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 8-byte header plus one 4-byte offset slot for each index from 0 to 10: 8 + 4 * 11 =
            // 52 bytes.
            offset += (8 + 4 * (10 + 1));

            // The order of these calls sets the byte layout; ints and strings are recorded in the
            // same offset table.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Map_Index);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 1, value.Map_Bundle_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 2, value.Map_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 3, value.BG_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 4, value.Bg_Bundle_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 5, value.Map_Thumbnail);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Map_BGM);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Pvp_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Pvp_Mod_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 9, value.Map_Name_String);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 10, value.Map_Info_desc);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 10);
        }

        public override global::Model.Pvp_MapInfo Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is the whole record's byte size, header included, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment wraps a range of the caller's array without copying it.
            return new Pvp_MapInfoObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
