/*
 * Binary serialization for Weapon_Skin_Upgrade_Cost, a record of four int fields, and for its list
 * wrapper Weapon_Skin_Upgrade_CostList. The formatters write a header of total size, last index
 * and per-field offsets, followed by the values, and they write null as a single -1. Deserialize
 * returns an ObjectSegment subclass that keeps the byte slice and reads each int from it on
 * demand; setters write in place and mark a child DirtyTracker. Reserializing copies the original
 * bytes untouched unless the tracker is dirty or extra fixed storage exists; in either of those
 * cases it rebuilds the record with the same field indices.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Internal;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Writes a plain Weapon_Skin_Upgrade_Cost in ZeroFormatter's object layout and reads one back
    /// as a segment.
    /// </summary>
    public class Weapon_Skin_Upgrade_CostFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Weapon_Skin_Upgrade_Cost>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Weapon_Skin_Upgrade_CostFormatter()
        {
        }
        /// <summary>
        /// Reports no fixed length, so callers take the size from the return value of Serialize or
        /// from the size word.
        /// </summary>
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Weapon_Skin_Upgrade_Cost value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            // Values produced by Deserialize serialize themselves and copy their bytes when they
            // have not been edited.
            if(segment != null) return segment.Serialize(ref bytes, offset);

            // Null becomes a 4-byte size word of -1.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;

            // The header is 4 bytes of size + 4 of last index + 4 offsets × 4 bytes for indices 0
            // to 3, so 24 bytes. The values follow at offset 24, so a record is 24 + 16 = 40
            // bytes.
            offset += 24;
            // Fields go in index order 0 to 3, and each records its position in the header. The
            // same indices are hard-coded in the segment's properties, so the two must change
            // together.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Weapon_Grade_Cost_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Item_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Up_Grade_Cost);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Need_Shard);
            // Writes the total size and last index 3, then returns the byte count.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.Weapon_Skin_Upgrade_Cost Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // Reads the size word; -1 means null and counts as 4 bytes.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps byteSize bytes starting at offset without copying them, so later changes to
            // that array show through the properties.
            return new Weapon_Skin_Upgrade_CostObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Weapon_Skin_Upgrade_Cost backed directly by its serialized bytes; it needs no caches because
    /// every field is a fixed 4-byte int.
    /// </summary>
    public class Weapon_Skin_Upgrade_CostObjectSegment<TTypeResolver> : global::Model.Weapon_Skin_Upgrade_Cost, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Non-null only when the stored data has fewer fields than the four this type defines; the
        /// missing ints then live here and Serialize must rebuild.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Each of the four fields is 4 bytes wide.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{4, 4, 4, 4};

        public Weapon_Skin_Upgrade_CostObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // A local copy is needed because ReadInt32 takes the array by ref.
            var nullCheck = originalBytes.Array;

            this.__originalBytes = originalBytes;
            // Child tracker; setters mark it dirty, which turns off direct copying and also counts
            // as dirty for the parent tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The stored last index is the second int of the header.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref nullCheck, originalBytes.Offset + sizeof(int));
            // Compared with schema last index 3; it is null for data written with all four fields.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
        }

        public override int Weapon_Grade_Cost_Idx
        {
            get
            {
                // Each getter reads its int from the bytes by field index on every access.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // Each setter writes its int in place and marks the tracker dirty.
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        /// <summary>
        /// Field index 1; the next two properties use indices 2 and 3.
        /// </summary>
        public override int Item_Type_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Up_Grade_Cost
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Need_Shard
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        /// <summary>
        /// True while no setter has run.
        /// </summary>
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
            // Rebuilds if the record was edited, or if extra fixed storage holds ints that the
            // original bytes lack.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;

                offset += 24;
                // Copies each int by index from the original or extra bytes into a fresh layout
                // with a 24-byte header.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);
            }
            else
            {
                // Unedited and complete: copies the original slice as it is and returns its
                // length.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    /// <summary>
    /// Formatter for the list wrapper; DataList is its only field, at index 0.
    /// </summary>
    public class Weapon_Skin_Upgrade_CostListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Weapon_Skin_Upgrade_CostList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Weapon_Skin_Upgrade_CostListFormatter()
        {
        }
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Weapon_Skin_Upgrade_CostList value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if(segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;

            // The header is 4 bytes of size + 4 of last index + one 4-byte offset, so 12 bytes.
            offset += 12;
            // Writes the list through whatever formatter the resolver supplies for
            // List<Weapon_Skin_Upgrade_Cost>.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Weapon_Skin_Upgrade_Cost>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Weapon_Skin_Upgrade_CostList Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // Uses the same -1 null marker; otherwise it returns a lazy segment over byteSize
            // bytes.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Weapon_Skin_Upgrade_CostListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Lazy view over a serialized list record with one cached field.
    /// </summary>
    public class Weapon_Skin_Upgrade_CostListObjectSegment<TTypeResolver> : global::Model.Weapon_Skin_Upgrade_CostList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Weapon_Skin_Upgrade_Cost>> _DataList;

        /// <summary>
        /// One variable-length field, so its fixed width is 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{0};

        public Weapon_Skin_Upgrade_CostListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var nullCheck = originalBytes.Array;

            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref nullCheck, originalBytes.Offset + sizeof(int));
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            // Decoded from slot 0 on first read.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Weapon_Skin_Upgrade_Cost>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override global::System.Collections.Generic.List<global::Model.Weapon_Skin_Upgrade_Cost> DataList
        {
            get
            {
                return _DataList.Value;
            }
            // Setting DataList marks the tracker dirty, so the next Serialize rebuilds.
            set
            {
                _DataList.Value = value;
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
            // Rebuilds with the 12-byte header when dirty or when extra storage exists; otherwise
            // copies the original bytes.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;

                offset += 12;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Weapon_Skin_Upgrade_Cost>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
