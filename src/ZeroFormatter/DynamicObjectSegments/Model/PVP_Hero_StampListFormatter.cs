/*
 * Converts global::Model.PVP_Hero_StampList to bytes and back; its only property, DataList at
 * index 0, is a List of PVP_Hero_Stamp. Writing hands the list to the formatter that TTypeResolver
 * resolves for List<PVP_Hero_Stamp>. Reading returns a PVP_Hero_StampListObjectSegment whose
 * CacheSegment decodes the list from the source bytes. That segment copies its bytes unchanged
 * when clean, and otherwise rebuilds the object from the cached list.
 */
using System.Collections.Generic;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class PVP_Hero_StampListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.PVP_Hero_StampList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public PVP_Hero_StampListFormatter()
        {
        }

        public override int? GetLength()
        {
            // The size depends on how many elements the list holds.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.PVP_Hero_StampList value)
        {
            var zeroFormatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A null object costs only the 4-byte -1 marker.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;

            // Header for a single property: 4 bytes of size, 4 bytes of last index and one 4-byte
            // slot, 12 in all.
            offset += 12;

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.PVP_Hero_Stamp>>(ref bytes, startOffset, offset, 0, value.DataList);

            // The last index is 0, since DataList is the only property.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.PVP_Hero_StampList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            return new PVP_Hero_StampListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class PVP_Hero_StampListObjectSegment<TTypeResolver> : global::Model.PVP_Hero_StampList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Size 0 marks index 0 as variable length, because a list has no fixed encoded size.
        /// </summary>
        static readonly int[] __elementSizes = new int[1] { 0 };

        public PVP_Hero_StampListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;

            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // The CacheSegment receives only the byte range of property 0 and produces the list
            // from it when DataList is read.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.PVP_Hero_Stamp>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.PVP_Hero_Stamp>> _DataList;
        public override System.Collections.Generic.List<global::Model.PVP_Hero_Stamp> DataList
        {
            get
            {
                return _DataList.Value;
            }

            set
            {
                // A new list replaces the cached one held by the CacheSegment, which is what
                // Serialize writes from.
                _DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A direct copy needs both a clean tracker and no extra buffer; otherwise the header
            // and list are written anew.
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            offset += 12;

            // _DataList is passed by ref, so the helper can replace the field while it writes the
            // list at index 0.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.PVP_Hero_Stamp>>(ref targetBytes, startOffset, offset, 0, ref _DataList);

            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
        }
    }
}
