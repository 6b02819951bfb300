/*
 * Presents serialized Hero_Teammatch_StatsList bytes as a live object whose DataList is read from
 * the buffer it came from. The constructor reads the header and gives the DataList slice to a
 * CacheSegment, and the property passes gets and sets through that cache. Serialize copies the
 * original bytes unchanged when nothing was modified. When the tracker is dirty or extra fixed
 * bytes exist, it rebuilds the layout with a fresh offset table.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Teammatch_StatsList], Idx

    /// <summary>
    /// Type:[Model.Hero_Teammatch_StatsList] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_Teammatch_StatsListObjectSegment<TTypeResolver> : global::Model.Hero_Teammatch_StatsList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The exact span this object was deserialized from, header included; direct copies return
        /// it unchanged.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The highest member index recorded in the source bytes.
        /// </summary>
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One entry per member index; 0 marks DataList as variable length, so it is never stored
        /// in __extraFixedBytes.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        // DataList
        CacheSegment<TTypeResolver, List<global::Model.Hero_Teammatch_Stats>> _DataList;


        public Hero_Teammatch_StatsListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Uses a child of the caller's tracker, so a change made through DataList is recorded
            // as dirty here.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the total size and reads the stored last index.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            // Only the bytes of member 0 are sliced here; the CacheSegment is responsible for
            // producing the list from them.
            this._DataList = new CacheSegment<TTypeResolver, List<global::Model.Hero_Teammatch_Stats>>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, this.__tracker));
        }

        public override List<global::Model.Hero_Teammatch_Stats> DataList { get { return this._DataList.Value; } set { this._DataList.Value = value; } }


        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Either condition means the original bytes no longer match this object, so the layout
            // is written again rather than copied.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Header of 8 + 4 * (0 + 1) = 12 bytes, identical to the formatter's layout.
                offset += (8 + 4 * (0 + 1));

                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Hero_Teammatch_Stats>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Nothing changed: the whole original span is copied, header included, and its
                // length is returned.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
