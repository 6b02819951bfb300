/*
 * Encodes a Festival_Event_Table as thirteen int properties at indices 0-12 and decodes by
 * wrapping the record in a Festival_Event_TableObjectSegment. Serialize lets an instance that is
 * already a segment serialize itself and writes -1 for null. Otherwise it reserves the header,
 * writes each property at its index in order, and finishes the header with WriteSize. Deserialize
 * reads the size first; -1 yields null with 4 bytes consumed, and any other size becomes the
 * segment's slice.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Festival_Event_Table]

    /// <summary>
    /// Type:[Model.Festival_Event_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Festival_Event_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Festival_Event_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Festival_Event_TableFormatter()
        {
        }

        public override int? GetLength()
        {
            // Returns null, so callers treat this type as variable-length even though all thirteen
            // members are ints.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Festival_Event_Table value)
        {
            var segment = value as IZeroFormatterSegment;
            // A segment writes itself, which lets one with an unchanged record reuse its original
            // bytes.
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // -1 in the size slot marks null; the return of 4 matches the byteSize Deserialize
                // reports for it.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 13 indices: 8 + 4 * 13 = 60 header bytes before the first value.
            offset += (8 + 4 * (12 + 1));

            // Each int takes its own index, 0 through 12, at the running offset. The index given
            // here is where the property sits in the encoded record, so reordering these calls or
            // renumbering them changes the format.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Event_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Event_Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Festival_Event_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Quest_Day_Category);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Quest_Tab_Catagory);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Clear_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Clear_Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.Clear_Value_Max);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Battle_Mode_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.Reward_Order);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 10, value.Reward_Item_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 11, value.Reward_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 12, value.Reward_Item_Cnt);

            // Last index 12 goes into the header along with the size; the return value is the
            // total byte count.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 12);
        }

        public override global::Model.Festival_Event_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first 4 bytes are either the record size or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps byteSize bytes starting at offset; the segment reads its properties from that
            // slice.
            return new Festival_Event_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
