/*
 * Gives a lazy, editable view over a serialized Model.Story_Hero_Table record of six 32-bit
 * integers at member indexes 0 to 5. Nothing is decoded up front. Each getter reads its value on
 * demand from the original bytes, or from the extra fixed buffer, and each setter goes through the
 * same helper with the child tracker. Serialize checks that tracker to choose between copying the
 * original range unchanged and re-encoding every field in index order. Each property's index must
 * be the same in its getter, its setter and its SerializeFixedLength call.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Story_Hero_TableObjectSegment<TTypeResolver> : global::Model.Story_Hero_Table, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Story_Hero_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var originalBytesArray = originalBytes.Array;
            __originalBytes = originalBytes;
            // The child tracker is passed to every fixed-property get and set, so an edit made
            // through a setter is reflected in IsDirty.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Reads the last member index stored in the record, 4 bytes after the leading size.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            // Passes the stored last index, this type's last index 5 and the six element sizes.
            // Any non-null result makes Serialize rebuild the record instead of copying it.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 5, __elementSizes);
        }

        public override int Story_Hero_Idx
        {
            // Index 0 ties this property to the first offset slot. The helper also receives
            // __extraFixedBytes and __binaryLastIndex so it can resolve the value when the stored
            // record is shorter.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int Hero_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int Hero_Lv
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int Hero_Star
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int Hero_Step
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int Hero_Grade_Idx
        {
            // Index 5 is the last member. It must equal the last index given to
            // CreateExtraFixedBytes and to WriteSize.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public bool CanDirectCopy()
        {
            // True only while no edit has been recorded on this object's tracker.
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // The rebuild is needed when the stored layout required extra fixed bytes or a value
            // was changed. Otherwise the stored bytes are already a correct encoding.
            if ((__extraFixedBytes != null) || __tracker.IsDirty)
            {
                var __byteSize = offset;
                // Reserves 32 bytes: the 8-byte header plus six 4-byte offset slots. With six
                // 4-byte values after it, the record totals 32 + 24 = 56 bytes.
                offset += (8 + 24);
                // Each call writes one 4-byte value, taken from the original bytes or the extra
                // buffer, and returns its length. The calls run in index order, so the data
                // follows the offset table.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __byteSize, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __byteSize, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __byteSize, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __byteSize, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __byteSize, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __byteSize, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Stores the final size and last index 5 in the header reserved at __byteSize, and
                // returns the total length.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __byteSize, offset, 5);
            }

            // Copies the untouched original range, header included, straight into targetBytes.
            return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }

        /// <summary>
        /// Byte sizes by member index: all six members are fixed 4-byte integers.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4 };
    }
}
