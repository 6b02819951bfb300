/*
 * Converts Element_FormulaList objects to and from a binary record with a single property,
 * DataList at index 0, a list of Element_Formula. Serialize writes a plain object's list after a
 * 12-byte header. Deserialize wraps the bytes in an Element_FormulaListObjectSegment, which
 * exposes DataList through a CacheSegment built from the offset in slot 0. That segment serializes
 * by direct copy unless its tracker is dirty or extra fixed bytes exist, in which case it writes
 * the header and list again.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Element_FormulaListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Element_FormulaList>
         where TTypeResolver : ITypeResolver, new()
    {

        public Element_FormulaListFormatter()
        {
        }

        /// <summary>
        /// No fixed length: the list varies in size.
        /// </summary>
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Element_FormulaList value)
        {

            // Segments write themselves, allowing a direct copy of unedited bytes. A null value
            // drops to the null branch.
            var proxy = value as IZeroFormatterSegment;
            if (proxy != null)
            {
                return proxy.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is the 4-byte size value -1.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;

            // Header space: size, last index and the offset for index 0, 12 bytes in total.
            offset += 4 + 4 + 4; // size, last-index, property offset
            // Writes the list and records its offset in slot 0.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Element_Formula>>(ref bytes, startOffset, offset, 0, value.DataList);
            // Stores size and last index 0, then returns the bytes written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);

        }

        public override global::Model.Element_FormulaList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {

            // Size -1 means null, and only 4 bytes are consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Builds the segment over the record's bytes without decoding the list.
            return new Element_FormulaListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// type: Element_FormulaList
    /// </summary>
    public class Element_FormulaListObjectSegment<TTypeResolver> : global::Model.Element_FormulaList, IZeroFormatterSegment
         where TTypeResolver : ITypeResolver, new()
    {

        /// <summary>
        /// Original slice, returned by GetBufferReference and copied when unchanged.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Element_Formula>> _DataList_cacheSegment;
        public override System.Collections.Generic.List<global::Model.Element_Formula> DataList { get { return _DataList_cacheSegment.Value; } set { _DataList_cacheSegment.Value = value; } }

        public Element_FormulaListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var parentBytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // A child tracker confines change tracking to this segment.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // The int after the size is the stored last index.
            __binaryLastIndex = BinaryUtil.ReadInt32(ref parentBytes, originalBytes.Offset + 4);

            // Compares the stored last index with this type's last index 0, using __elementSizes.
            // A non-null result makes Serialize rebuild.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);


            // DataList reads and writes through this CacheSegment, located via slot 0.
            this._DataList_cacheSegment = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Element_Formula>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// A single entry, 0, for the list at index 0. Being static, it is set before the
        /// constructor runs.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when edited or when extra fixed bytes exist.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {

                var startOffset = offset;
                offset += 4 + 4 + 4; // size, last-index, property offset
                // By ref so the helper can update the cache segment field.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Element_Formula>>(ref targetBytes, startOffset, offset, 0, ref this._DataList_cacheSegment);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);

            }
            else
            {
                // Copies the untouched original bytes.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset); ;
            }
        }
    }
}
