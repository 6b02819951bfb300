/*
 * Exposes a serialized Network_Error as a subclass whose property overrides read from the buffer.
 * The two int members, StringKey at index 0 and PopStyleIndex at index 2, are read and written in
 * place through ObjectSegmentHelper, using the original bytes or the extra fixed bytes. Each of
 * the eight string members gets a CacheSegment, built in the constructor and decoded on access.
 * Every write passes through a child DirtyTracker, and Serialize uses it to choose between copying
 * the original range and rebuilding from these fields.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Network_Error], Idx

    /// <summary>
    /// Type:[Model.Network_Error] is Dynamic Object Formatter Object
    /// </summary>
    public class Network_ErrorObjectSegment<TTypeResolver> : global::Model.Network_Error, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The object's byte range inside the source array. The array is not copied, so
        /// fixed-property reads and direct copies go back to it.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child of the tracker given to the constructor. The setters and every cache segment
        /// receive it, and its IsDirty flag decides between copying and rebuilding.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The last index recorded in the data, which may differ from this class's last index of 9.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Produced in the constructor. When it is non-null, Serialize always rebuilds.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Byte size for each index: 4 for the int members at 0 and 2, and 0 for each
        /// variable-length string.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 0, 4, 0, 0, 0, 0, 0, 0, 0 };

        // CloseAction
        CacheSegment<TTypeResolver, string> _CloseAction;

        // Kor
        CacheSegment<TTypeResolver, string> _Kor;

        // Eng
        CacheSegment<TTypeResolver, string> _Eng;

        // Chn_gan
        CacheSegment<TTypeResolver, string> _Chn_gan;

        // Chn_bun
        CacheSegment<TTypeResolver, string> _Chn_bun;

        // Jpn
        CacheSegment<TTypeResolver, string> _Jpn;

        // Ind
        CacheSegment<TTypeResolver, string> _Ind;

        // Cf_Info
        CacheSegment<TTypeResolver, string> _Cf_Info;


        public Network_ErrorObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Replacing the parameter as well means every CacheSegment below receives the child
            // tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the total size that Deserialize already read.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // Passes the stored last index, this class's last index 9 and the size table.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 9, __elementSizes);

            // Only the string members get cache segments. Indices 0 and 2 are skipped because
            // those ints are read in place.
            this._CloseAction = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, this.__tracker));
            this._Kor = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, this.__tracker));
            this._Eng = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, this.__tracker));
            this._Chn_gan = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, this.__tracker));
            this._Chn_bun = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 6, __binaryLastIndex, this.__tracker));
            this._Jpn = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 7, __binaryLastIndex, this.__tracker));
            this._Ind = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 8, __binaryLastIndex, this.__tracker));
            this._Cf_Info = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 9, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Both accessors target index 0 through the buffer or the extra fixed bytes. The setter
        /// also receives the tracker.
        /// </summary>
        public override int StringKey { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Reading Value decodes the string from its slice. Assigning hands the value to the cache
        /// segment, which holds the tracker.
        /// </summary>
        public override string CloseAction { get { return this._CloseAction.Value; } set { this._CloseAction.Value = value; } }

        /// <summary>
        /// Same pattern as StringKey, at index 2.
        /// </summary>
        public override int PopStyleIndex { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override string Kor { get { return this._Kor.Value; } set { this._Kor.Value = value; } }

        public override string Eng { get { return this._Eng.Value; } set { this._Eng.Value = value; } }

        public override string Chn_gan { get { return this._Chn_gan.Value; } set { this._Chn_gan.Value = value; } }

        public override string Chn_bun { get { return this._Chn_bun.Value; } set { this._Chn_bun.Value = value; } }

        public override string Jpn { get { return this._Jpn.Value; } set { this._Jpn.Value = value; } }

        public override string Ind { get { return this._Ind.Value; } set { this._Ind.Value = value; } }

        public override string Cf_Info { get { return this._Cf_Info.Value; } set { this._Cf_Info.Value = value; } }


        public bool CanDirectCopy()
        {
            // True while the tracker reports no change.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when extra fixed bytes exist or any member changed. Otherwise the original
            // bytes still describe the object.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // The same 48-byte header that Network_ErrorFormatter writes for last index 9, so
                // both paths produce one layout.
                offset += (8 + 4 * (9 + 1));

                // Members are emitted in index order 0 to 9: the ints through SerializeFixedLength
                // from the buffer or extra bytes, and the strings from their cache segments.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 1, ref this._CloseAction);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref this._Kor);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref this._Eng);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 5, ref this._Chn_gan);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 6, ref this._Chn_bun);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 7, ref this._Jpn);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 8, ref this._Ind);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 9, ref this._Cf_Info);

                // Completes the object for last index 9 and returns the number of bytes written.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 9);
            }
            else
            {
                // The whole original range, size field included, is copied unchanged.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
