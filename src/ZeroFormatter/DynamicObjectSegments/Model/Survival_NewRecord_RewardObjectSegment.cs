/*
 * Lets serialized records be read and edited in place. The object segments wrap a slice of a
 * buffer and read each property from its numbered slot when accessed. On Serialize they either
 * copy the original bytes unchanged or rebuild the object slot by slot.
 * Survival_NewRecord_RewardObjectSegment exposes nine int slots (indices 0 to 8), while
 * Survival_NewRecord_RewardListObjectSegment holds one list slot (index 0) reached through a
 * cache. Survival_NewRecord_RewardListFormatter writes a plain list object from scratch or hands
 * an existing segment to its own Serialize, and on reading wraps the bytes in a list segment
 * instead of decoding them. Each segment's constructor reads the stored last index at offset 4 of
 * its slice, and every later get, set and Serialize depends on that value and on a child dirty
 * tracker.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Overrides the nine int properties shown so that reads and writes go to the wrapped bytes
    /// rather than to fields; TTypeResolver selects the formatters that the helper calls use.
    /// </summary>
    public class Survival_NewRecord_RewardObjectSegment<TTypeResolver> : global::Model.Survival_NewRecord_Reward, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The slice this object was read from; getters read stored values from it, and Serialize
        /// copies it whole while nothing forces a rebuild.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child of the tracker passed to the constructor; writes are recorded here, and a dirty
        /// state switches Serialize from a raw copy to a rebuild.
        /// </summary>
        readonly DirtyTracker __tracker;

        /// <summary>
        /// Highest index present in the stored bytes, read from the second int of the slice; the
        /// helpers compare it with this type's last index, 8.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from the stored last index, this type's last index 8 and __elementSizes; it goes
        /// to every getter, setter and SerializeFixedLength call, and when non-null it forces
        /// Serialize to rebuild rather than copy.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Byte size of each index 0 to 8, four per int, so the nine entries line up with the nine
        /// properties below.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4 };

        /// <summary>
        /// Reads only the last index from the slice head; property values are decoded by the
        /// helpers each time a getter runs.
        /// </summary>
        public Survival_NewRecord_RewardObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            // Local copy of the array reference, because BinaryUtil.ReadInt32 takes the array by
            // ref.
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Offset + 4 skips the leading int, which the formatters read as the byte size; the
            // next int is the last index.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 8, __elementSizes);
        }


        /// <summary>
        /// Each property passes its fixed index (0 here) to the shared helpers; the getter, the
        /// setter and the matching SerializeFixedLength call in Serialize must use the same index,
        /// or values land in the wrong slot.
        /// </summary>
        public override int Accumulate_Idx
        {
            get
            {

                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                // Writing goes through the helper with __tracker, which is how a change reaches
                // CanDirectCopy and Serialize.
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Indices 1 and 2 follow the same pattern as index 0.
        /// </summary>
        public override int Accumulate_Damage_Min
        {
            get
            {

                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Accumulate_Damage_Max
        {
            get
            {

                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Indices 3 to 8 continue in order, and each getter and setter pair shares one index.
        /// </summary>
        public override int Meterial_Idx_1
        {
            get
            {

                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Meterial_Idx_1_Cnt
        {
            get
            {

                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Meterial_Idx_2
        {
            get
            {

                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Meterial_Idx_2_Cnt
        {
            get
            {

                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Meterial_Idx_3
        {
            get
            {

                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 8 is the last slot, matching the 8 passed to CreateExtraFixedBytes and WriteSize.
        /// </summary>
        public override int Meterial_Idx_3_Cnt
        {
            get
            {

                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// True only while the tracker is clean; unlike Serialize, it does not look at
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the wrapped slice itself, so callers see the same underlying array as this
        /// object.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Returns the number of bytes written at offset; targetBytes is passed by ref so the
        /// helpers may replace the array.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A rebuild is needed when the tracker is dirty or __extraFixedBytes exists; otherwise
            // the original slice is written as it stands.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;

                // 44 bytes reserve the 8-byte head (size and last index) plus one 4-byte slot for
                // each of indices 0 to 8: 8 + 9 × 4 = 44; values follow this block.
                offset += 44; // fixed length bytes

                // Each call receives startOffset so it can record where its index lands in the
                // reserved block, and returns the bytes it wrote past offset; the calls run in
                // index order 0 to 8.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // Fills the head with the total size and last index 8, and returns the byte count
                // measured from startOffset.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 8);
            }
            else
            {
                // Clean path: the original slice is copied unchanged and its length returned.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }



    /// <summary>
    /// Writes Survival_NewRecord_RewardList objects, and on reading wraps the bytes in a list
    /// segment instead of building a plain object.
    /// </summary>
    public class Survival_NewRecord_RewardListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Survival_NewRecord_RewardList>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Survival_NewRecord_RewardListFormatter()
        {
        }

        /// <summary>
        /// null marks the encoded length as variable, so only Serialize's return value gives it.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Survival_NewRecord_RewardList value)
        {
            // An object that came from Deserialize is a segment and serializes itself, keeping its
            // raw-copy path; a null value fails this cast and falls through to the next check.
            var formatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (formatterSegment != null) return formatterSegment.Serialize(ref bytes, offset);

            // Null is encoded as a size of -1 in 4 bytes, which Deserialize recognises.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var __startOffset = offset;

            // 12 bytes reserve the 8-byte head plus one 4-byte slot for index 0: 8 + 1 × 4 = 12.
            offset += 12; // fixed length bytes

            // DataList is written through the resolver's formatter for its list type; the returned
            // byte count advances offset.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Survival_NewRecord_Reward>>(ref bytes, __startOffset, offset, 0, value.DataList);

            // Last index 0, since DataList is the only slot.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        /// <summary>
        /// A stored size of -1 yields null with byteSize 4; any other size N yields a segment over
        /// the N bytes starting at offset, with byteSize N.
        /// </summary>
        public override global::Model.Survival_NewRecord_RewardList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Nothing is decoded here; the segment keeps referring to the same array.
            return new ZeroFormatter.DynamicObjectSegments.Model.Survival_NewRecord_RewardListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// List counterpart of the record segment, with one slot at index 0 reached through a cache.
    /// </summary>
    public class Survival_NewRecord_RewardListObjectSegment<TTypeResolver> : global::Model.Survival_NewRecord_RewardList, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;

        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Cache over index 0's bytes; DataList reads and writes go through its Value and share
        /// __tracker.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, List<global::Model.Survival_NewRecord_Reward>> _DataList;

        /// <summary>
        /// Size 0 gives index 0 no fixed width, unlike the 4-byte int slots of the record segment.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        public Survival_NewRecord_RewardListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Must come after __binaryLastIndex is set, because GetSegment uses it to cut index
            // 0's bytes out of the slice.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, List<global::Model.Survival_NewRecord_Reward>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }


        public override List<global::Model.Survival_NewRecord_Reward> DataList
        {
            get
            {
                return _DataList.Value;
            }

            set
            {
                // Assigning through the cache, which holds __tracker, lets the change register
                // with the tracker instead of sitting in a plain field.
                _DataList.Value = value;
            }
        }

        /// <summary>
        /// Same rule as the record segment: direct copy only while the tracker is clean.
        /// </summary>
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
            // Same choice as the record segment between rebuilding and copying the slice.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;

                // 8-byte head plus one 4-byte slot for index 0.
                offset += 12; // fixed length bytes

                // _DataList is passed by ref so the helper can update the field itself while
                // writing the list's bytes.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Survival_NewRecord_Reward>>(ref targetBytes, startOffset, offset, 0, ref _DataList);

                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Clean path: the slice is copied unchanged.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
