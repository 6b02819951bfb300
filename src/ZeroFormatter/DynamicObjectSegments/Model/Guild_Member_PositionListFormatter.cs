/*
 * Converts Guild_Member_PositionList, whose only field is a List of Guild_Member_Position at index
 * 0, using the same scheme as the single-position formatter. Serialize either lets an existing
 * segment encode itself, or writes a header followed by the list. Deserialize returns a
 * Guild_Member_PositionListObjectSegment that keeps the list in a CacheSegment over the original
 * bytes. That segment copies its stored bytes while it is unedited and has no extra fixed bytes,
 * and rebuilds them otherwise.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Formatters;

    public class Guild_Member_PositionListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Member_PositionList>
        where TTypeResolver : ITypeResolver, new()
    {

        public Guild_Member_PositionListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Member_PositionList value)
        {
            var ifs = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (ifs != null)
            {
                // A deserialized list object encodes itself, which allows a direct copy when
                // nothing changed.
                return ifs.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // Null becomes a single Int32 of -1, which Deserialize maps back to null.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // 12 = 8 bytes for the leading size and last-index Int32 values plus 4 for the single
            // index 0.
            offset += 12;

            // The whole list is one variable-length field, so its byte count alone sets the size
            // after the header.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Member_Position>>(ref bytes, startOffset, offset, 0, value.DataList);

            // The highest index is 0, matching the one-entry __elementSizes table.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Guild_Member_PositionList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // First Int32 is the total size, or -1 for null, which is reported as 4 bytes
            // consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps byteSize bytes at offset without decoding the list; ArraySegment does not copy
            // the array.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Guild_Member_PositionListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Guild_Member_PositionListObjectSegment<TTypeResolver> : global::Model.Guild_Member_PositionList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// One entry, 0, because the only field is variable length.
        /// </summary>
        readonly static int[] __elementSizes = new int[] { 0, };
        readonly byte[] __extraFixedBytes;


        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Member_Position>> _DataList;

        public Guild_Member_PositionListObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Child tracker shared with the list cache; CanDirectCopy and Serialize read IsDirty
            // from it.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, global::ZeroFormatter.DynamicObjectSegments.Model.Guild_Member_PositionListObjectSegment<TTypeResolver>.__elementSizes);


            // The list is not decoded here. The cache is built over the bytes that GetSegment
            // finds for index 0.
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Member_Position>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override global::System.Collections.Generic.List<global::Model.Guild_Member_Position> DataList
        {
            get
            {
                // Reads and writes both go through the cache field, which Serialize passes by ref.
                return this._DataList.Value;

            }
            set
            {

                this._DataList.Value = value;

            }
        }

        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds into a 12-byte header plus the list when extra fixed bytes exist or the
            // tracker is dirty; otherwise copies the original range.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __segmentStartOffset = offset;
                offset += 12;

                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Member_Position>>(ref targetBytes, __segmentStartOffset, offset, 0, ref _DataList);

                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __segmentStartOffset, offset, 0);
            }

            return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }
    }
}
