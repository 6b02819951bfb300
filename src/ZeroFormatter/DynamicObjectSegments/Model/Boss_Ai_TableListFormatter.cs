/*
 * Converts Boss_Ai_TableList objects to and from ZeroFormatter's object layout, which has a single
 * property index 0 holding the DataList list. Serialize has three cases: it hands off a value that
 * is already a segment, writes a -1 marker for null, or writes a 12-byte header followed by the
 * list. Deserialize reads the leading size and returns a Boss_Ai_TableListObjectSegment over the
 * same buffer instead of building a plain object. That segment keeps the list in a CacheSegment.
 * It serializes by copying its original bytes unless a change was tracked or extra fixed bytes
 * were needed.
 */
using ZeroFormatter;
using ZeroFormatter.Formatters;
using System;
using System.Runtime.CompilerServices;
using ZeroFormatter.Internal;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// @brief 보스 패턴 테이블 List
    /// </summary>
    public class Boss_Ai_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Boss_Ai_TableList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Boss_Ai_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            // A null length marks the type as variable-sized, so callers must rely on the byte
            // count that Serialize returns.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Boss_Ai_TableList value)
        {
            // A value produced by Deserialize is already a segment, and letting it serialize
            // itself allows an unchanged object to be copied byte for byte.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    // -1 in the size slot is the null marker that Deserialize checks for, and only
                    // these 4 bytes are written.
                    BinaryUtil.WriteInt32(ref bytes, offset, -1);
                    return 4;
                }
                else
                {
                    var __segmentOffset = offset;
                    // The 12 bytes reserve the header: 4 for the total size, 4 for the last index,
                    // and one 4-byte offset slot for index 0 (8 + 4 × 1).
                    offset += 12;
                    // Writes the list after the header as index 0 and adds its byte count, so
                    // offset ends just past the whole object.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Boss_Ai_Table>>(ref bytes, __segmentOffset, offset, 0, value.DataList);
                    // Fills in the total size and last index 0 at the start of the object and
                    // returns the number of bytes written from __segmentOffset.
                    return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __segmentOffset, offset, 0);
                }
            }
        }

        public override global::Model.Boss_Ai_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first 4 bytes hold the object's total size, and that size includes the header
            // itself.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // A null used only its 4-byte marker, so 4 is reported as the bytes consumed.
                byteSize = 4;
                return null;
            }

            // The ArraySegment spans the whole object inside the caller's array without copying
            // it, so the segment reads from that buffer and changes to the array show through in
            // values not yet read.
            return new Boss_Ai_TableListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// @brief 보스 패턴 테이블 List
    /// </summary>
    public class Boss_Ai_TableListObjectSegment<TTypeResolver> : global::Model.Boss_Ai_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Boss_Ai_Table>> _DataList;

        /// <summary>
        /// Byte size for each index; the single 0 marks index 0, the list, as variable-length.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        public Boss_Ai_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            byte[] @_bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The segment works with a child of the given tracker, and that child's IsDirty
            // decides in Serialize whether the original bytes can be copied.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the size field to read the last index stored in the data, which is
            // passed to every helper call alongside this type's own last index 0.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref @_bytes, originalBytes.Offset + 4);
            // A non-null result sends Serialize down the rewrite path even when nothing is dirty.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
            // The CacheSegment holds the bytes for index 0 together with the tracker, and backs
            // both the getter and the setter of DataList.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Boss_Ai_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// 보스 패턴 테이블
        /// </summary>
        public override global::System.Collections.Generic.List<global::Model.Boss_Ai_Table> DataList
        {
            get
            {
                return _DataList.Value;
            }

            set
            {
                // Setting goes through the same CacheSegment, which Serialize reads from when it
                // rebuilds the object.
                _DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            // True while the tracker records no change; __extraFixedBytes is not considered here.
            return !this.__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            // Returns the caller's original slice, header included, not a copy.
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds the object when extra fixed bytes exist or any change was tracked.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __segmentOffset = offset;
                offset += 12;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Boss_Ai_Table>>(ref targetBytes, __segmentOffset, offset, 0, ref this._DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __segmentOffset, offset, 0);
            }
            else
            {
                // Otherwise copies the original object bytes, header included, unchanged into the
                // target.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
