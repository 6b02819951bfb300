/*
 * Serializes global::Model.PVP_Hero_Stamp, three Int32 properties at indices 0 to 2, and reads it
 * back. Serialize writes a header followed by each value. Deserialize returns a
 * PVP_Hero_StampObjectSegment over the source bytes, and its getters and setters work on those
 * bytes by index. When that segment is serialized again, it copies its original bytes if nothing
 * was set and no extra fixed buffer exists, and otherwise rebuilds the layout.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class PVP_Hero_StampFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.PVP_Hero_Stamp>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public PVP_Hero_StampFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.PVP_Hero_Stamp value)
        {
            // A value that came from Deserialize is already a segment and writes itself, so an
            // untouched one is copied straight from its source bytes.
            var zeroFormatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is written as a length of -1 in 4 bytes, and Deserialize reads that marker
                // back as null with a size of 4.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;

            // Skips the header, which is filled in at the end: 4 bytes of total size, 4 of last
            // index and one 4-byte slot per property, so 8 + 3 × 4 = 20.
            offset += 20;

            // The index passed to each call must match the one the segment's getter, setter and
            // Serialize use for the same property.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.PVP_Hero_Stamp_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Reward_Item_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Reward_Item_Count);

            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 2);
        }

        public override global::Model.PVP_Hero_Stamp Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // The ArraySegment points into the caller's array without copying it, so the returned
            // object keeps reading that array.
            return new PVP_Hero_StampObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class PVP_Hero_StampObjectSegment<TTypeResolver> : global::Model.PVP_Hero_Stamp, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;

        /// <summary>
        /// Last index stored in the data; it can be below this type's last index 2 when the data
        /// holds fewer properties.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Holds fixed-size values for indices past __binaryLastIndex, and is null when the data
        /// has them all.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        public PVP_Hero_StampObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;

            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // __elementSizes is declared below but is already set here, because static fields are
            // initialized before any instance constructor runs.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 2, __elementSizes);
        }

        static readonly int[] __elementSizes = new int[3] { 4, 4, 4 };

        public override System.Int32 PVP_Hero_Stamp_Idx
        {
            get
            {
                // Uses index 0 here and in the setter; any other index would read or overwrite a
                // different property's bytes.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.Int32 Reward_Item_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override System.Int32 Reward_Item_Count
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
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
            // A set value, or a property missing from the data, means the original bytes no longer
            // match this object, so either one forces the rebuild.
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            offset += 20;

            // Each Int32 comes from the original bytes or the extra buffer, the same source the
            // getter reads, and keeps its index.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 2);
        }
    }
}
