/*
 * Converts a Connect_Time_RewardList to ZeroFormatter's indexed object layout and back. Serialize
 * has three paths: a value that is already a segment writes itself, null becomes a lone -1 size
 * word, and any other value gets a header followed by its single list field at index 0.
 * Deserialize reads the size word first, maps -1 back to null, and otherwise wraps the stored
 * bytes in a Connect_Time_RewardListObjectSegment rather than building a plain object.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.DynamicObjectSegments;
using ZeroFormatter.Internal;
using ZeroFormatter.Emit;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Connect_Time_RewardListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Connect_Time_RewardList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        

        public Connect_Time_RewardListFormatter()
        {
        }

        /// <summary>
        /// Null marks the length as variable, since the list field's size depends on its contents.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        // Serialize, reuse memory buffer, this formatter can choose reference(no copy, ignore offset) or new segment.
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Connect_Time_RewardList value)
        {
            var zeroFormatterSegment = value as IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1); // null
                return 4;
            }
            
            var startOffset = offset;
            // Reserves the header: size word, last-index word and one 4-byte offset slot for the
            // single field, 12 bytes in all, so with startOffset 100 the list is written from 112.
            offset += 4 + 4 + 4 * 1;
            
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Connect_Time_Reward>>(ref bytes, startOffset, offset, 0, value.DataList);
            
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Connect_Time_RewardList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Connect_Time_RewardListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));

        }
    }
}
