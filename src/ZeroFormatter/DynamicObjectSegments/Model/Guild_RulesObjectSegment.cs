/*
 * Presents a Guild_Rules over an encoded byte range. Value_Name at index 0 goes through a
 * CacheSegment, while the decimal Value at index 1 is read and written through
 * ObjectSegmentHelper's fixed-property calls. Both share a child tracker created in the
 * constructor. Serialize copies the original range when nothing changed and no extra fixed bytes
 * exist; otherwise it rebuilds a 16-byte header followed by the two fields in index order.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_RulesObjectSegment<TTypeResolver> : global::Model.Guild_Rules, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Index 0, the string, has no fixed width and is given as 0; index 1 is 16, the size of a
        /// System.Decimal.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{ 0, 16 };

        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String> _Value_Name;
        public Guild_RulesObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 0 + 4);
            // Passes 1, this class's highest index, alongside the stored last index and the sizes
            // above.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);
            // Only the string gets a cache; the decimal is never held in a field.
            _Value_Name = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override global::System.String Value_Name
        {
            get
            {
                return _Value_Name.Value;
            }
            set
            {
                _Value_Name.Value = value;
            }
        }


        public override global::System.Decimal Value
        {
            get
            {
                // Index 1 matches both the 16 in __elementSizes and the SerializeFixedLength call
                // below.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Decimal>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Decimal>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public bool CanDirectCopy()
        {
            // Checks only the tracker; Serialize also rebuilds when __extraFixedBytes exists.
            return !__tracker.IsDirty;
        }

        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // Reserves 16 bytes, 4 + 4 + 4 * (1 + 1), before the string and then the decimal
                // are written.
                offset += 4 + 4 + 4 * (1 + 1);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.String>(ref targetBytes, startOffset, offset, 0, ref this._Value_Name);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Decimal>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 1);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
