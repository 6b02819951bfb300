/*
 * Writes Buff_Base objects in ZeroFormatter's object layout, which has 24 property indexes from 0
 * to 23, and reads them back as Buff_BaseObjectSegment instances. Serialize has three cases: it
 * hands a value that is already a segment to that segment's own Serialize, writes a 4-byte -1 for
 * null, or reserves the header and writes each property in index order. In that last case each
 * property goes through SerializeFromFormatter using the formatter for its int, float or string
 * type. Deserialize reads only the leading size and leaves all field decoding to a segment over
 * the same buffer.
 */
using ZeroFormatter;
using ZeroFormatter.Formatters;
using System;
using System.Runtime.CompilerServices;
using ZeroFormatter.Internal;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// @brief 버프 테이블 기본 명칭
    /// </summary>
    public class Buff_BaseFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Buff_Base>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Buff_BaseFormatter()
        {
        }

        public override int? GetLength()
        {
            // A null length marks the type as variable-sized because it contains strings.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Buff_Base value)
        {
            // A value that came from Deserialize is a segment and can copy its own bytes when
            // unchanged.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    // -1 is the null marker that Deserialize checks, and it takes exactly 4 bytes.
                    BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }
                else
                {
                    var __segmentOffset = offset;
                    // 104 = 8 header bytes + 24 offset slots × 4 bytes (96), covering indexes 0 to
                    // 23.
                    offset += 104;
                    // Each call receives the header start and its index, writes the value at
                    // offset, and returns its byte count, which moves offset on to the next index.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentOffset, offset, 0, value.Buff_Idx);
                    // Indexes 1 and 2 are strings, so every later position depends on their
                    // encoded length.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, __segmentOffset, offset, 1, value.Buff_Type);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, __segmentOffset, offset, 2, value.Buff_Type_Name);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentOffset, offset, 3, value.Buff_Target_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentOffset, offset, 4, value.Action_Type_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentOffset, offset, 5, value.Buff_Passive_Type_Ref_Idx);
                    // Indexes 6 to 9 are written with the Single formatter.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __segmentOffset, offset, 6, value.Buff_Val);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __segmentOffset, offset, 7, value.Buff_Val_Up_Base);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __segmentOffset, offset, 8, value.Buff_Val_Moba);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __segmentOffset, offset, 9, value.Buff_Val_Up_Moba);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentOffset, offset, 10, value.Buff_Val_Calculating_Type_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __segmentOffset, offset, 11, value.Buff_Tick);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __segmentOffset, offset, 12, value.Buff_DurationTime);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __segmentOffset, offset, 13, value.Buff_DurationTime_Up_Base);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __segmentOffset, offset, 14, value.Buff_DurationTime_Moba);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Single>(ref bytes, __segmentOffset, offset, 15, value.Buff_DurationTime_Up_Base_Moba);
                    // Indexes 16 to 19 are the last run of strings.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, __segmentOffset, offset, 16, value.Buff_Position);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, __segmentOffset, offset, 17, value.Buff_Icon_Name);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, __segmentOffset, offset, 18, value.Actor_Buff_Icon_Name);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, __segmentOffset, offset, 19, value.Target_Buff_Icon_Name);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentOffset, offset, 20, value.Disable_Interaction);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentOffset, offset, 21, value.Buff_Stack);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentOffset, offset, 22, value.Buff_Reserve);
                    // Index 23 is the last one. A new property would take index 24 after this
                    // line, and the reserve above would then grow to 108 (8 + 25 × 4), with the
                    // last index in WriteSize raised to 24.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentOffset, offset, 23, value.Buff_Sound_Idx);
                    // Fills in the total size and last index 23 at __segmentOffset and returns the
                    // bytes written.
                    return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __segmentOffset, offset, 23);
                }
            }
        }

        public override global::Model.Buff_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first 4 bytes hold the object's total size, header included.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // A null used only its 4-byte marker.
                byteSize = 4;
                return null;
            }

            // The segment covers the whole object in the caller's array without copying, and
            // decodes fields from there.
            return new Buff_BaseObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
