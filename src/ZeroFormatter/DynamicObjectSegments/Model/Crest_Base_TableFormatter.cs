/*
 * Writes a plain Crest_Base_Table into ZeroFormatter's indexed object layout and reads one back as
 * a Crest_Base_TableObjectSegment. On Serialize, a value that is already a segment writes itself,
 * null is stored as a lone -1 size word, and anything else gets a 92-byte header followed by its
 * 19 properties in index order 0 to 18, each written through the resolver's formatter for its
 * type. Deserialize mirrors the null case and otherwise wraps exactly byteSize bytes at offset in
 * a segment, leaving the properties undecoded until they are read.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.DynamicObjectSegments;
using ZeroFormatter.Internal;
using ZeroFormatter.Emit;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Crest_Base_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Crest_Base_Table>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        

        public Crest_Base_TableFormatter()
        {
        }

        /// <summary>
        /// Null means variable length: the two string properties make the size depend on the data.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        // Serialize, reuse memory buffer, this formatter can choose reference(no copy, ignore offset) or new segment.
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Crest_Base_Table value)
        {
            // Checked before null: a deserialized segment may copy its own bytes instead of
            // re-encoding, and `as` on null yields null, so the null case still falls through.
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
            // Size word, last-index word and 19 four-byte offset slots: 4 + 4 + 76 = 92. With
            // startOffset 0, index 0 starts at 92, index 1 at 96 and index 10 at 132, while
            // indexes 11 and 12 take as many bytes as their strings need.
            offset += 4 + 4 + 4 * 19;
            
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Crest_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Item_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Crest_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Crest_Grade_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Crest_Property_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Crest_Property_Priority);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Crest_Passive_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Crest_Passive_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Crest_Passive_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Crest_Synthesize_Cost);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.Crest_Remove_Cost);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 11, value.Crest_Type_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 12, value.Crest_Pattern_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 13, value.Crest_Dec_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 14, value.Crest_Dec_Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 15, value.Crest_Sort_Num);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 16, value.Crest_Status_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 17, value.Resell_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 18, value.Resell_Item_Cost);
            
            // 18 is the highest index written; WriteSize records it with the total size in the
            // header and gives back the byte count that Serialize returns.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 18);
        }

        public override global::Model.Crest_Base_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // A null record occupies only its 4-byte size word, so that is what the caller
                // must skip.
                byteSize = 4;
                return null;
            }
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Crest_Base_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));

        }
    }
}
