/*
 * Converts two model types to and from a length-prefixed binary layout. Each formatter's Serialize
 * writes one of two things. For null it writes a single -1 int. Otherwise it writes a header and
 * then the fields in index order; the header holds the total byte size, the last field index and
 * one 4-byte slot per field. Deserialize reads only that first int and, instead of decoding
 * fields, wraps the value's byte range in an object segment. Sound_TableListObjectSegment is that
 * wrapper for Sound_TableList: it reaches its single list field through a cache segment and shares
 * a child dirty tracker with it, so unchanged data can be written back by copying the original
 * bytes.
 */
#pragma warning disable 219
#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for Sound_TableList, whose only serialized member is DataList at field index 0.
    /// </summary>
    public class Sound_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Sound_TableList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Sound_TableListFormatter()
        {
        }

        /// <summary>
        /// Null tells callers the encoded size is not fixed, since it depends on the list contents.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// Returns the number of bytes written starting at offset. The array is passed by ref so
        /// the helpers can replace it with a larger one when it runs out of room.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Sound_TableList value)
        {
            // A value that came out of Deserialize is already a segment, so it serializes itself,
            // possibly by copying its original bytes. This check must come before the null test,
            // although a null value simply fails the cast.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            // Null is encoded as a bare size of -1, which Deserialize recognises and turns back
            // into null with a 4-byte length.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                var __segmentBegin = offset;
                // Skips the header: size (4), last index (4) and one offset slot per field (1 ×
                // 4). With offset 0 the list data starts at byte 12.
                offset += 4 + 4 + 4;

                // Serializes DataList through the resolver's formatter and records its start in
                // header slot 0, using __segmentBegin as the base. The return value is the list's
                // own byte count.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Sound_Table>>(ref bytes, __segmentBegin, offset, 0, value.DataList);

                // Fills the header's size and last-index slots, with 0 as the last index because
                // there is one field. Its result is this method's byte count.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __segmentBegin, offset, 0);
            }
        }

        /// <summary>
        /// Does not decode any field here; byteSize is reported so the caller can skip past this
        /// object.
        /// </summary>
        public override global::Model.Sound_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            // -1 is the null marker written by Serialize; the marker itself occupies 4 bytes.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment views the same array from offset for byteSize bytes, so it depends on
            // that buffer not being overwritten while the object is in use.
            return new Sound_TableListObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// A Sound_TableList backed by serialized bytes, returned by Deserialize in place of a plain
    /// instance.
    /// </summary>
    public class Sound_TableListObjectSegment<TTypeResolver> : global::Model.Sound_TableList, global::ZeroFormatter.Segments.IZeroFormatterSegment
            where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The full encoded range of this object, header included; used for direct copying and by
        /// GetBufferReference.
        /// </summary>
        readonly global::System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child of the tracker passed in. The same instance is given to the DataList cache
        /// segment, and its IsDirty decides between copying and rebuilding.
        /// </summary>
        readonly global::ZeroFormatter.DirtyTracker __tracker;

        /// <summary>
        /// Last field index stored in the encoded header, which GetSegment and
        /// CreateExtraFixedBytes compare against this type's fields.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// When non-null, Serialize always rebuilds instead of copying the original bytes.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Sound_Table>> _DataList;

        public Sound_TableListObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is reassigned as well, so both names refer to the child from here on.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Reads the second header int; the first, at Offset, is the byte size already used to
            // build originalBytes.
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Gives field 0 its slice of the original bytes, located through the header, to the
            // cache segment that serves DataList.
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Sound_Table>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// One entry per field; the single 0 is for the variable-length list.
        /// </summary>
        static readonly int[] __elementSizes = new[]
        {
            0
        };
        /// <summary>
        /// Both get and set go through the cache segment, so reading or replacing DataList works on
        /// the cached value instead of the raw bytes.
        /// </summary>
        public override global::System.Collections.Generic.List<global::Model.Sound_Table> DataList { get { return _DataList.Value; } set { _DataList.Value = value; } }

        /// <summary>
        /// True while nothing tracked under this object's child tracker has been marked dirty.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original range itself, so callers see the same underlying array as this
        /// object.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Either rebuilds the object with the same layout the formatter uses or copies the
        /// original bytes. In both cases it returns the number of bytes written.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A dirty tracker means the stored bytes may no longer match the current values, so a
            // raw copy would write stale data.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __segmentBegin = offset;
                offset += 4 + 4 + 4;

                // Passes _DataList by ref so the helper can serialize either the cached list value
                // or its unchanged bytes and write the offset into slot 0.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Sound_Table>>(ref targetBytes, __segmentBegin, offset, 0, ref _DataList);

                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __segmentBegin, offset, 0);
            }
            else
            {
                // Nothing has changed, so the whole encoded range, header included, is copied to
                // targetBytes at offset.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Stage_Area_Base, which has 39 serialized members at field indexes 0 through
    /// 38.
    /// </summary>
    public class Stage_Area_BaseFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Stage_Area_Base>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Stage_Area_BaseFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_Area_Base value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                var __segmentBegin = offset;
                // Header is 39 offset slots plus size and last index: 156 + 4 + 4 = 164 bytes.
                // With __segmentBegin at 100, Area_Idx is written at 264.
                offset += 39 * 4 + 4 + 4;

                // Each call writes one member, records its start in the header slot matching the
                // index argument, and advances offset. The indexes must stay in the same order as
                // the object segment reads them, or fields would come back swapped.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 0, value.Area_Idx);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 1, value.Battle_Mode_Type_Idx);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 2, value.Area_Title_Name_Idx);
                // Index 3 is the only string here; every other member is an Int32.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, __segmentBegin, offset, 3, value.Area_Map_Resource);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 4, value.Area_Open_Level);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 5, value.Area_Open_Stage);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 6, value.Elite_Open_Stage);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 7, value.Area_Stage_Max_Cnt);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 8, value.Total_StarChet_Cnt);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 9, value.StarChest1_Open_Cnt);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 10, value.StarChest1_Item_Type_Idx_1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 11, value.StarChest1_Item_Idx_1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 12, value.StarChest1_Item_Cnt_1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 13, value.StarChest1_Item_Type_Idx_2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 14, value.StarChest1_Item_Idx_2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 15, value.StarChest1_Item_Cnt_2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 16, value.StarChest1_Item_Type_Idx_3);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 17, value.StarChest1_Item_Idx_3);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 18, value.StarChest1_Item_Cnt_3);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 19, value.StarChest2_Open_Cnt);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 20, value.StarChest2_Item_Type_Idx_1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 21, value.StarChest2_Item_Idx_1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 22, value.StarChest2_Item_Cnt_1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 23, value.StarChest2_Item_Type_Idx_2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 24, value.StarChest2_Item_Idx_2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 25, value.StarChest2_Item_Cnt_2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 26, value.StarChest2_Item_Type_Idx_3);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 27, value.StarChest2_Item_Idx_3);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 28, value.StarChest2_Item_Cnt_3);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 29, value.StarChest3_Open_Cnt);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 30, value.StarChest3_Item_Type_Idx_1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 31, value.StarChest3_Item_Idx_1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 32, value.StarChest3_Item_Cnt_1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 33, value.StarChest3_Item_Type_Idx_2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 34, value.StarChest3_Item_Idx_2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 35, value.StarChest3_Item_Cnt_2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 36, value.StarChest3_Item_Type_Idx_3);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 37, value.StarChest3_Item_Idx_3);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, __segmentBegin, offset, 38, value.StarChest3_Item_Cnt_3);

                // Passes 38, the highest field index, so the header records that 39 fields are
                // present.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __segmentBegin, offset, 38);
            }
        }

        /// <summary>
        /// Reads the size prefix like the other formatter. For -1 it returns null and reports 4
        /// bytes consumed.
        /// </summary>
        public override global::Model.Stage_Area_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Returns a Stage_Area_BaseObjectSegment over byteSize bytes from offset, without
            // decoding any fields here.
            return new Stage_Area_BaseObjectSegment<TTypeResolver>(tracker, new global::System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
