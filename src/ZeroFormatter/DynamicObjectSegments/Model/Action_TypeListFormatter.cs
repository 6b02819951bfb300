/*
 * Encodes and decodes Model.Action_TypeList, whose only field is a List of Action_Type, as a
 * 12-byte header followed by the list's bytes. A value that is already a segment serializes
 * itself, and a null becomes a -1 marker. Any other value has its list written through the
 * formatter the resolver gives for that list type. Deserialize returns an
 * Action_TypeListObjectSegment over the byte slice. That segment keeps the list in a CacheSegment
 * built from field 0's bytes, and it copies its bytes out unchanged while its child DirtyTracker
 * shows no change.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Action_TypeListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Action_TypeList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        
        public Action_TypeListFormatter()
        {
        }

        /// <summary>
        /// Null means the size is not fixed; a list block's length depends on its contents.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Action_TypeList value)
        {
            // Values from Deserialize are segments and serialize themselves, possibly as a
            // straight copy.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            
            // Null is written as a size of -1 in 4 bytes, and Deserialize reads it back as null.
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __segmentStartOffset = offset;
            // The header is 12 bytes: 4 for the size, 4 for the last index, and 4 for the one
            // field.
            offset += 12;

            // The list goes through the formatter the resolver picks for List<Action_Type>, and
            // the call returns its byte count.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Action_Type>>(ref bytes, __segmentStartOffset, offset, 0, value.DataList);

            // The last field index here is 0, since there is one field.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __segmentStartOffset, offset, 0);
        }

        public override global::Model.Action_TypeList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is the block's total size, or -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Nothing is decoded yet; the segment refers to the caller's array for the range
            // [offset, offset + byteSize).
            return new Action_TypeListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Exposes DataList through a cache over the serialized bytes instead of a plain field.
    /// </summary>
    public class Action_TypeListObjectSegment<TTypeResolver> : global::Model.Action_TypeList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// 0 marks field 0 as having no fixed size, because it is a list.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]{0};
        private readonly global::System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;

        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        
        /// <summary>
        /// Holds field 0's byte slice and the list built from it; Serialize passes it by ref.
        /// </summary>
        private global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Action_Type>> _DataList;
        
        
        public Action_TypeListObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var data = originalBytes.Array;

            __originalBytes = originalBytes;
            // A child tracker per object lets Serialize tell whether this object changed.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Reads the stored last field index, which sits after the 4-byte size.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref data, originalBytes.Offset + 4);

            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            
            // GetSegment slices out field 0's bytes using the header; the tracker passed in lets
            // the cache report changes.
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Action_Type>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Action_Type> DataList
        {
            get
            {
                // Returns the list held by the cache, built from the field's bytes.
                return this._DataList.Value;
            }
            set
            {
                // Replaces the cached list; the cache received the tracker so the change can be
                // recorded.
                this._DataList.Value = value;
            }
        }

        /// <summary>
        /// True while the tracker shows no change, so the wrapped bytes can be copied as they are.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the wrapped slice over the shared array, not a copy.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when extra bytes exist or something changed; otherwise copy the wrapped
            // bytes.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __segmentStartOffset = offset;
                offset += 12;

                // The cache is passed by ref so the helper can write either its bytes or its list
                // and update the cache.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Action_Type>>(ref targetBytes, __segmentStartOffset, offset, 0, ref this._DataList);

                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __segmentStartOffset, offset, 0);
            }
            else
            {
                // Copies the wrapped slice whole to targetBytes at offset and returns its length.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
