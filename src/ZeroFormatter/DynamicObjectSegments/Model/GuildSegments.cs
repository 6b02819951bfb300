/*
 * Gives guild buff, contribution reward and diary records, and their list wrappers, a lazy binary
 * form in ZeroFormatter's object layout. Each formatter's Serialize writes an 8-byte header and
 * one 4-byte offset slot per property index, then writes the properties in index order and
 * finishes with WriteSize. A null value is written as the single int -1. Deserialize decodes no
 * fields: it wraps the byte range in the matching ObjectSegment, whose properties go through
 * ObjectSegmentHelper, with strings and lists held in CacheSegment fields. Each segment keeps a
 * child DirtyTracker, and its Serialize copies the original bytes when nothing forces a rebuild.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Guild_BuffObjectSegment is Generated Class
    /// </summary>
    public class Guild_BuffObjectSegment<TTypeResolver> : global::Model.Guild_Buff, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Byte width per property index, in order. The ints at indexes 0-4 and 6 take 4 bytes
        /// each, and the string at index 5 has no fixed width, so it is recorded as 0. The table
        /// goes to CreateExtraFixedBytes together with this schema's last index, 6.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 0, 4 };
        /// <summary>
        /// The encoded object, starting at its size int. Every fixed-property getter and setter
        /// receives it, and the direct-copy branch of Serialize copies it out.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        /// <summary>
        /// Last property index stored in the binary, read once in the constructor. The helpers
        /// compare it with this schema's last index, so keep it alongside every index-based call.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Result of CreateExtraFixedBytes. When it is non-null, Serialize rebuilds the object even
        /// if the tracker reports no edits.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Builds a view over already-encoded bytes. No int is decoded here, and only the string
        /// slot is wrapped.
        /// </summary>
        public Guild_BuffObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            // ReadInt32 takes the array by ref, so a local copy of the reference is passed instead
            // of the segment's property.
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // The caller's tracker is swapped for a child of it before being stored. That child
            // goes to every setter, getter and cache segment, and its IsDirty decides how
            // Serialize works.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // The header starts with the 4-byte total size, so the int at Offset + 4 is the last
            // index. Bytes produced by this class's own Serialize hold 6 there, because WriteSize
            // is called with 6.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Receives the binary last index, this schema's last index 6 and the width table. It
            // must run after __binaryLastIndex has been read.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 6, __elementSizes);
            // Index 5 holds the variable-length string. Its stored slot is located with the binary
            // last index and wrapped, so GBuff_Resource reads and writes through _GBuff_Resource
            // rather than through __originalBytes.
            this._GBuff_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, __tracker));
        }

        public override int GBuff_Idx
        {
            // Int at index 0. Indexes 1-4 and 6 below follow the same pattern. Each index must
            // match the one used in Serialize and the width in __elementSizes, or reads and
            // rebuilt output would point at different slots.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int GBuff_Level
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int Hero_P_Skill_Base_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int GBuff_Upgrade_Num
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int GBuff_Upgrade_Item_Value
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Not readonly: Serialize passes it by ref to SerializeCacheSegment, which can therefore
        /// replace it.
        /// </summary>
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String> _GBuff_Resource;
        public override global::System.String GBuff_Resource
        {
            get { return _GBuff_Resource.Value; }
            set { _GBuff_Resource.Value = value; }
        }

        public override int Power_Value
        {
            // Index 6 comes after the string's slot 5, which is why the fixed-property indexes
            // skip 5.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public bool CanDirectCopy()
        {
            // True when the child tracker recorded no edits. This check does not look at
            // __extraFixedBytes, which Serialize also tests.
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            // ArraySegment is a struct that refers to the same array, so callers see the live
            // buffer rather than a copy.
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when edits were tracked or extra fixed bytes exist. Otherwise the stored
            // bytes already form the full encoding and are copied unchanged.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var basePropertysegment = offset;

                // Example: 8 bytes for the size and last-index ints, plus 4 * 7 offset slots for
                // indexes 0-6, gives 36. Property data therefore starts 36 bytes past
                // basePropertysegment.
                var headerLength = 8 + 4 * (6 + 1);
                offset += headerLength;

                // Each call receives the header start and its index, so it can fill that index's
                // slot, then writes at offset and returns the bytes it used. The calls must stay
                // in index order for offset to advance correctly.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // The string is written through its cache segment rather than from
                // __originalBytes. The field is passed by ref.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.String>(ref targetBytes, basePropertysegment, offset, 5, ref this._GBuff_Resource);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // Receives the start, the end offset and last index 6. It completes the header and
                // returns the length that this Serialize reports to its caller.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, basePropertysegment, offset, 6);
            }
            else
            {
                // Clean, with no extra fixed bytes: the whole original encoding is copied in one
                // step and its length is returned.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Guild_BuffListFormatter is Generated Class
    /// </summary>
    public class Guild_BuffListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_BuffList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Null tells callers the encoded size is not fixed; it grows with the list contents.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_BuffList value)
        {
            {
                // A value that is already a segment view serializes itself, so an unchanged object
                // can copy its original bytes.
                var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
            }
            // Null is written as -1 where the size int would go, using 4 bytes in total.
            // Deserialize checks for that marker.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var basePropertysegment = offset;
            // One property, DataList at index 0: 8 + 4 * 1 = 12 header bytes before the list data.
            var header = 8 + 4 * (0 + 1);
            offset += header;

            // The list is written by the formatter TTypeResolver supplies for List<Guild_Buff>,
            // and its returned byte count moves offset forward.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Buff>>(ref bytes, basePropertysegment, offset, 0, value.DataList);

            // Last index 0 is written into the header, and the total length from
            // basePropertysegment to offset is returned.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, basePropertysegment, offset, 0);
        }

        public override global::Model.Guild_BuffList Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first int of an encoded object is its total size. It becomes byteSize so callers
            // can step past the object, unless it is the -1 null marker.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The null marker takes only its own 4 bytes, so byteSize is corrected from -1 to
                // 4.
                byteSize = 4;
                return null;
            }
            // Nothing is decoded here. The segment refers to bytes through an ArraySegment, so
            // that array must not be overwritten while the returned object is still in use.
            return new ZeroFormatter.DynamicObjectSegments.Model.Guild_BuffListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Guild_BuffListObjectSegment is Generated Class
    /// </summary>
    public class Guild_BuffListObjectSegment<TTypeResolver> : global::Model.Guild_BuffList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// A single slot, the list at index 0. It has no fixed width, so its entry is 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
        readonly System.ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Guild_BuffListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Schema last index 0 is compared with whatever last index the binary stored.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // The list's slot is wrapped in a CacheSegment tied to the child tracker, and DataList
            // get and set both go through it.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Buff>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Buff>> _DataList;
        public override global::System.Collections.Generic.List<global::Model.Guild_Buff> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }

        public bool CanDirectCopy()
        {
            // Depends only on the child tracker. Serialize additionally rebuilds when
            // __extraFixedBytes is non-null.
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // The same choice as in every segment here: rebuild when edited or extra bytes exist,
            // otherwise copy.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var basePropertysegment = offset;

                // Example: 8 + 4 * (0 + 1) = 12, so the list starts 12 bytes into the rebuilt
                // object.
                var headerLength = 8 + 4 * (0 + 1);
                offset += headerLength;

                // By ref, because the helper may swap the cache segment it writes from.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Buff>>(ref targetBytes, basePropertysegment, offset, 0, ref this._DataList);

                // Finishes the header with last index 0 and returns the rebuilt length.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, basePropertysegment, offset, 0);
            }
            else
            {
                // Unedited: the stored list bytes are reused without decoding any element.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Guild_Contribution_RewardObjectSegment is Generated Class
    /// </summary>
    public class Guild_Contribution_RewardObjectSegment<TTypeResolver> : global::Model.Guild_Contribution_Reward, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Four 4-byte ints at indexes 0-3. No slot is variable length, so the constructor creates
        /// no CacheSegment and every property goes through the fixed-property helpers.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4 };
        readonly System.ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Guild_Contribution_RewardObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Schema last index 3 is passed together with the binary's own last index and the
            // width table.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
        }

        public override int Guild_Contribution_Reward_Idx
        {
            // Index 0. Indexes 1-3 below follow the same pattern, and each must match its index in
            // Serialize and in Guild_Contribution_RewardFormatter.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int Contribution_Num
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int Reward_Item_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override int Reward_Item_Count
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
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
            // Even an object with only fixed ints is rebuilt when extra fixed bytes exist, because
            // of the __extraFixedBytes check.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var basePropertysegment = offset;

                // Example: 8 + 4 * (3 + 1) = 24 header bytes for four property slots.
                var headerLength = 8 + 4 * (3 + 1);
                offset += headerLength;

                // The four fixed ints are written in index order from the original bytes, the
                // extra bytes or edited values, whichever the helper selects with these arguments.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // Last index 3 goes into the header, and the total bytes written are returned.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, basePropertysegment, offset, 3);
            }
            else
            {
                // Unchanged object: its original encoding is copied directly.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Guild_Contribution_RewardFormatter is Generated Class
    /// </summary>
    public class Guild_Contribution_RewardFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_Contribution_Reward>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Returns null, so callers treat this encoding as variable length even though every field
        /// is a 4-byte int.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Contribution_Reward value)
        {
            {
                // Segment instances from Deserialize take this path and handle their own
                // copy-or-rebuild choice.
                var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
            }
            // The null marker is the int -1 in the size position, and exactly 4 bytes are
            // consumed.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var basePropertysegment = offset;
            // Example: 8 + 4 * 4 = 24. With each int taking 4 bytes, a plain instance encodes to
            // 24 + 16 = 40 bytes.
            var header = 8 + 4 * (3 + 1);
            offset += header;

            // Values are read through the public getters and written in index order 0-3. That
            // order must match the indexes used by the segment's properties.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, basePropertysegment, offset, 0, value.Guild_Contribution_Reward_Idx);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, basePropertysegment, offset, 1, value.Contribution_Num);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, basePropertysegment, offset, 2, value.Reward_Item_Idx);

            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, basePropertysegment, offset, 3, value.Reward_Item_Count);

            // Closes the object with last index 3 and returns its full length, 40 in the example
            // above.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, basePropertysegment, offset, 3);
        }

        public override global::Model.Guild_Contribution_Reward Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The leading size int tells the caller how far to advance. The -1 marker means null.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Returns a segment over exactly byteSize bytes starting at offset, leaving the fields
            // encoded until they are read.
            return new ZeroFormatter.DynamicObjectSegments.Model.Guild_Contribution_RewardObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Guild_Contribution_RewardListObjectSegment is Generated Class
    /// </summary>
    public class Guild_Contribution_RewardListObjectSegment<TTypeResolver> : global::Model.Guild_Contribution_RewardList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Only the list slot at index 0, recorded as 0 because a list has no fixed width.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
        readonly System.ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Guild_Contribution_RewardListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Schema last index 0 for the single list property.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // The stored list slot is wrapped for lazy access, and DataList reads and writes this
            // cache segment.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Contribution_Reward>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Contribution_Reward>> _DataList;
        public override global::System.Collections.Generic.List<global::Model.Guild_Contribution_Reward> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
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
            // An edit tracked by the child tracker, or non-null extra fixed bytes, forces a
            // rebuild.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var basePropertysegment = offset;

                // 12 bytes: size, last index and one offset slot.
                var headerLength = 8 + 4 * (0 + 1);
                offset += headerLength;

                // The list is written from its cache segment, passed by ref so the helper can
                // replace the field.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Contribution_Reward>>(ref targetBytes, basePropertysegment, offset, 0, ref this._DataList);

                // Records last index 0 and returns the number of bytes from basePropertysegment to
                // offset.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, basePropertysegment, offset, 0);
            }
            else
            {
                // The stored encoding is copied without decoding any reward.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Guild_Contribution_RewardListFormatter is Generated Class
    /// </summary>
    public class Guild_Contribution_RewardListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_Contribution_RewardList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// No fixed length is reported, because the list's size varies.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Contribution_RewardList value)
        {
            {
                // An existing segment view writes itself and may reuse its original bytes.
                var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
            }
            // A null list wrapper is written as -1 and takes 4 bytes.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var basePropertysegment = offset;
            // Header for one property slot: 8 + 4 * 1 = 12 bytes.
            var header = 8 + 4 * (0 + 1);
            offset += header;

            // The list goes through the formatter TTypeResolver supplies for
            // List<Guild_Contribution_Reward>.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Contribution_Reward>>(ref bytes, basePropertysegment, offset, 0, value.DataList);

            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, basePropertysegment, offset, 0);
        }

        public override global::Model.Guild_Contribution_RewardList Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // Reads the total size. -1 marks a null wrapper and is replaced with 4, the bytes
            // actually used.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Wraps the encoded bytes in a list segment without decoding the list.
            return new ZeroFormatter.DynamicObjectSegments.Model.Guild_Contribution_RewardListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Guild_DiaryFormatter is Generated Class
    /// </summary>
    public class Guild_DiaryFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_Diary>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Null signals variable length, because of the diary string.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Diary value)
        {
            {
                // Segment instances serialize themselves, keeping their copy-or-rebuild logic in
                // one place.
                var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
            }
            // Null is written as the single int -1, 4 bytes long.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var basePropertysegment = offset;
            // Two slots, the int at 0 and the string at 1: 8 + 4 * 2 = 16 header bytes.
            var header = 8 + 4 * (1 + 1);
            offset += header;

            // Index 0, a 4-byte int, matching the 4 in Guild_DiaryObjectSegment's width table.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, basePropertysegment, offset, 0, value.Guild_Diary_Idx);

            // Index 1, the string. Its byte count, which grows with its length, is added to
            // offset.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, basePropertysegment, offset, 1, value.Guild_Diary_String);

            // Last index 1 closes the header, and the total length is returned.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, basePropertysegment, offset, 1);
        }

        public override global::Model.Guild_Diary Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first int is the object's total size, or -1 for null.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Returns a lazy view over byteSize bytes, read through Guild_DiaryObjectSegment's
            // helpers and cache segment.
            return new ZeroFormatter.DynamicObjectSegments.Model.Guild_DiaryObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Guild_DiaryObjectSegment is Generated Class
    /// </summary>
    public class Guild_DiaryObjectSegment<TTypeResolver> : global::Model.Guild_Diary, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Index 0 is a 4-byte int. Index 1 is the string, with no fixed width, so it is recorded
        /// as 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 0 };
        readonly System.ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Guild_DiaryObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Schema last index 1 is passed with the binary's stored last index.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);
            // The string at index 1 is wrapped in a CacheSegment, and Guild_Diary_String goes
            // through it.
            this._Guild_Diary_String = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
        }

        public override int Guild_Diary_Idx
        {
            // Fixed int at index 0. The index must match index 0 in Serialize and in
            // Guild_DiaryFormatter.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String> _Guild_Diary_String;
        public override global::System.String Guild_Diary_String
        {
            // String access goes through the cache segment rather than __originalBytes.
            get { return _Guild_Diary_String.Value; }
            set { _Guild_Diary_String.Value = value; }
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
            // Rebuild only when edited or when extra fixed bytes exist.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var basePropertysegment = offset;

                // 16 header bytes: size, last index and two offset slots.
                var headerLength = 8 + 4 * (1 + 1);
                offset += headerLength;

                // The int at index 0 is written first so offset reaches the string's start.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, basePropertysegment, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // The string is written from its cache segment, passed by ref.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.String>(ref targetBytes, basePropertysegment, offset, 1, ref this._Guild_Diary_String);

                // Closes the header with last index 1 and returns the length.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, basePropertysegment, offset, 1);
            }
            else
            {
                // The unedited diary is copied from its original bytes.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Guild_DiaryListFormatter is Generated Class
    /// </summary>
    public class Guild_DiaryListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_DiaryList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Variable length, since the size depends on the list.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_DiaryList value)
        {
            {
                // Segment views serialize themselves.
                var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
            }
            // Null becomes the 4-byte -1 marker.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var basePropertysegment = offset;
            // 12 header bytes for the single list slot.
            var header = 8 + 4 * (0 + 1);
            offset += header;

            // Each Guild_Diary in the list is written by the formatter TTypeResolver supplies for
            // List<Guild_Diary>.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Diary>>(ref bytes, basePropertysegment, offset, 0, value.DataList);

            // Last index 0 and the total length.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, basePropertysegment, offset, 0);
        }

        public override global::Model.Guild_DiaryList Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // Reads the size, and the -1 marker returns null with 4 bytes consumed.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Lazy view over the encoded list, referring to the caller's array.
            return new ZeroFormatter.DynamicObjectSegments.Model.Guild_DiaryListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Guild_DiaryListObjectSegment is Generated Class
    /// </summary>
    public class Guild_DiaryListObjectSegment<TTypeResolver> : global::Model.Guild_DiaryList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// One list slot, which has no fixed width.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
        readonly System.ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Guild_DiaryListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Schema last index 0.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // The list slot is wrapped so DataList reads and writes through the cache segment.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Diary>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Diary>> _DataList;
        public override global::System.Collections.Generic.List<global::Model.Guild_Diary> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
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
            // Edits or extra fixed bytes lead to a rebuild; otherwise the bytes are copied.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var basePropertysegment = offset;

                // Example: 8 + 4 * 1 = 12 bytes before the list.
                var headerLength = 8 + 4 * (0 + 1);
                offset += headerLength;

                // The list is written from the cache segment by ref, after which the header is
                // finished.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Guild_Diary>>(ref targetBytes, basePropertysegment, offset, 0, ref this._DataList);

                // Last index 0 is recorded and the byte count returned.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, basePropertysegment, offset, 0);
            }
            else
            {
                // The unchanged encoding is copied directly.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

}
