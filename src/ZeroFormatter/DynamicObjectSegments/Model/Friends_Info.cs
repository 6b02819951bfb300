/*
 * Serializes Friends_Info objects, which hold a string in slot 0 and an Int32 in slot 1, and
 * Friends_InfoList objects, which hold a list of Friends_Info in slot 0. For a plain object, each
 * formatter reserves a header and appends the properties in slot order. For an object that already
 * holds bytes, it hands the work to the object's segment. Deserialize does not decode anything; it
 * wraps the object's byte range in an object segment, which reads properties on access and writes
 * them back through helper calls tied to a child DirtyTracker. A segment's Serialize copies the
 * original bytes when nothing is dirty and no extra fixed bytes exist, and otherwise rebuilds the
 * layout slot by slot.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using ZeroFormatter;
    using ZeroFormatter.Internal;
    using ZeroFormatter.Formatters;
    using ZeroFormatter.Segments;

    // length: null, binary-size: 4..
    public class Friends_InfoFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Friends_Info>
        where TTypeResolver : ITypeResolver, new()
    {
        public Friends_InfoFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// Segments from an earlier Deserialize serialize themselves, so their unchanged bytes can
        /// be reused.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Friends_Info value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    // -1 in the size field means null, and the 4 bytes returned match what
                    // Deserialize consumes for it.
                    BinaryUtil.WriteInt32(ref bytes, offset + 0, -1); // null
                    return 4;
                }
                else
                {
                    var startOffset = offset;
                  
                    // A 16-byte header: size at +0, last index at +4 and one 4-byte entry for each
                    // of the two slots (8 + 2 × 4). Properties follow in slot order. Each call
                    // returns the bytes it wrote, so offset ends at the object's end, and
                    // WriteSize records last index 1.
                    offset += 16;
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 0, value.Value_Name);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Value_Int);
                    return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
                }
            }
        }

        public override global::Model.Friends_Info Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The total byte size is read first. For a non-null object the segment spans those
            // bytes of the same array, and byteSize reports them so the caller can move past the
            // whole object.
            var byteSize1 = BinaryUtil.ReadInt32(ref bytes, offset + 0);
            if (byteSize1 == -1)
            {
                byteSize = 4; // null
                return null;
            }
            else
            {
                // IZeroFormatter
                var segment = new Friends_InfoObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize1));
                byteSize = byteSize1;
                return segment;
            }
        }
    }

    public class Friends_InfoObjectSegment<TTypeResolver> : global::Model.Friends_Info, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// One size per slot: 0 for the variable-length string in slot 0 and 4 for the Int32 in
        /// slot 1.
        /// </summary>
        static readonly int[] __elementSizes = { 0, 4 };

        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The last slot index stored at +4 of the buffer's header; it is compared with this type's
        /// last index 1 when __extraFixedBytes is created.
        /// </summary>
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Only the string has a cache field; the Int32 is reached through the fixed-property
        /// helpers.
        /// </summary>
        CacheSegment<TTypeResolver, System.String> _Value_Name;

        public Friends_InfoObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Each segment gets its own child tracker. The string cache and the fixed-property
            // setter are handed this tracker, and CanDirectCopy and Serialize consult it.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Computed from the stored last index, last index 1 and the slot sizes; any non-null
            // result forces Serialize to rebuild rather than copy.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);
            // The cache is created over slot 0's bytes, found through the index and the stored
            // last index.
            this._Value_Name = new CacheSegment<TTypeResolver, System.String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.String Value_Name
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
        public override System.Int32 Value_Int
        {
            get
            {
                // Nothing is cached here. Each get reads slot 1 through the helper, which is given
                // the buffer, the stored last index and the extra fixed bytes.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // Writes slot 1 through the same helper, together with the tracker that Serialize
                // checks.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public bool CanDirectCopy()
        {
            // True while the tracker is clean; unlike Serialize, this does not look at
            // __extraFixedBytes.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            // The same ArraySegment the object was created over, still referencing the caller's
            // array.
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when the tracker is dirty or extra fixed bytes exist. The 16-byte header and
            // the slot order match the formatter's plain-object path, so both produce the same
            // layout.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                
                offset += 16;

                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 0, ref this._Value_Name);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver,System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 1);
            }
            else
            {
                // Fast path: the original bytes, header included, are copied as a whole.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    public class Friends_InfoListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Friends_InfoList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Friends_InfoListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// Same pattern as Friends_Info with a single slot: a segment serializes itself, null
        /// writes -1 in 4 bytes, and a plain object gets a 12-byte header (8 + 1 × 4) before its
        /// list.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Friends_InfoList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            else
            {
                if (value == null)
                {
                    BinaryUtil.WriteInt32(ref bytes, offset + 0, -1); // null
                    return 4;
                }
                else
                {
                    var startOffset = offset;
                  
                    offset += 12;
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Friends_Info>>(ref bytes, startOffset, offset, 0, value.DataList);
                    return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
                }
            }
        }

        public override global::Model.Friends_InfoList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A -1 size gives null after 4 bytes; any other size becomes a segment over exactly
            // that many bytes.
            var byteSize1 = BinaryUtil.ReadInt32(ref bytes, offset + 0);
            if (byteSize1 == -1)
            {
                byteSize = 4; // null
                return null;
            }
            else
            {
                // IZeroFormatter
                var segment = new Friends_InfoListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize1));
                byteSize = byteSize1;
                return segment;
            }
        }
    }

    public class Friends_InfoListObjectSegment<TTypeResolver> : global::Model.Friends_InfoList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        static readonly int[] __elementSizes = { 0 };

        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Friends_Info>> _DataList;

        public Friends_InfoListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Built with last index 0; a non-null result sends Serialize down the rebuild path.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Friends_Info>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Friends_Info> DataList
        {
            get
            {
                return _DataList.Value;
            }
            set
            {
                _DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds with the same 12-byte header as the formatter whenever the tracker is dirty
            // or extra fixed bytes exist; otherwise the original bytes are copied.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                
                offset += 12;

                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Friends_Info>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
