/*
 * Encodes and decodes Model.Alarm_EventList, whose single field is a List of Alarm_Event, as a
 * 12-byte header plus the list's bytes. The formatter defers to values that are already segments,
 * writes -1 for null, and otherwise serializes the list with the formatter the resolver gives for
 * it. Deserialize returns an Alarm_EventListObjectSegment that wraps the bytes. That segment holds
 * the list in a CacheSegment over field 0. Its Serialize either copies the bytes or, after a
 * change, writes the header and the cached field again.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Alarm_EventListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Alarm_EventList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        
        public Alarm_EventListFormatter()
        {
        }

        /// <summary>
        /// Null means there is no fixed length; a list's size varies.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Alarm_EventList value)
        {
            // A value from Deserialize serializes itself and can copy its bytes when unchanged.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            
            // Null takes 4 bytes holding -1.
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __segmentStartOffset = offset;
            // The header is 12 bytes: 4 for the size, 4 for the last index, and 4 for the one
            // field.
            offset += 12;

            // The list is written by the formatter the resolver picks for List<Alarm_Event>, which
            // returns its length.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Alarm_Event>>(ref bytes, __segmentStartOffset, offset, 0, value.DataList);

            // There is one field, so the last index written is 0.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __segmentStartOffset, offset, 0);
        }

        public override global::Model.Alarm_EventList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is the total size, or -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment wraps [offset, offset + byteSize) of the caller's array without copying
            // it.
            return new Alarm_EventListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Backs DataList with a cache over the serialized bytes.
    /// </summary>
    public class Alarm_EventListObjectSegment<TTypeResolver> : global::Model.Alarm_EventList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// 0 marks field 0 as variable-sized.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]{0};
        private readonly global::System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;

        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        
        /// <summary>
        /// Holds field 0's bytes and the list built from them; Serialize passes it by ref.
        /// </summary>
        private global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Alarm_Event>> _DataList;
        
        
        public Alarm_EventListObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var data = originalBytes.Array;

            __originalBytes = originalBytes;
            // A child tracker so this object's changes can be detected.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The last index is read just after the 4-byte size.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref data, originalBytes.Offset + 4);

            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            
            // Slices out field 0 using the header; the list is not built inside this constructor.
            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Alarm_Event>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Alarm_Event> DataList
        {
            get
            {
                // Returns the list the cache builds from its bytes.
                return this._DataList.Value;
            }
            set
            {
                // Replaces the list; the cache holds the tracker so the change can be recorded.
                this._DataList.Value = value;
            }
        }

        /// <summary>
        /// True while no change is recorded.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the shared slice over the array, not a copy.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Writes again on extra bytes or a change; otherwise copies.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __segmentStartOffset = offset;
                offset += 12;

                // By ref so the helper can update the cache while it writes either its bytes or
                // its list.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Alarm_Event>>(ref targetBytes, __segmentStartOffset, offset, 0, ref this._DataList);

                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __segmentStartOffset, offset, 0);
            }
            else
            {
                // Copies the wrapped bytes whole and returns their count.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
