/*
 * Converts several table record types and their list wrappers to and from ZeroFormatter's binary
 * object layout, through formatters and object segments. On write, a formatter passes a value that
 * is already a segment to that segment, writes -1 for null, and otherwise reserves a header,
 * writes each property at its index and ends with WriteSize. On read, it takes the size prefix,
 * returns null for -1, and otherwise wraps the bytes in an object segment whose properties are
 * read and written against those bytes through ObjectSegmentHelper. Each segment keeps a child
 * DirtyTracker. While the segment stays clean and needs no extra bytes, its Serialize copies the
 * original bytes whole instead of rebuilding them.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using ZeroFormatter;
    using ZeroFormatter.Formatters;
    using ZeroFormatter.Internal;
    using ZeroFormatter.Segments;


    /// <summary>
    /// Writes and reads one Item_Box_Table as an object with six Int32 members at indexes 0 to 5.
    /// Reading yields an Item_Box_TableObjectSegment over the source bytes rather than a filled
    /// plain object.
    /// </summary>
    public class Item_Box_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Item_Box_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Item_Box_TableFormatter()
        {
        }

        /// <summary>
        /// Null means no fixed byte count is promised, so callers take the size from Serialize's
        /// return value or from byteSize in Deserialize.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Box_Table value)
        {
            // A value produced by Deserialize is itself a segment and writes itself, so an
            // unchanged one can be copied from its buffer. This test comes before the null test,
            // and null passes through it because as yields null.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is written as a lone -1 size prefix of 4 bytes, and Deserialize maps -1 back to
            // null with byteSize 4.
            if (value == null) { BinaryUtil.WriteInt32(ref bytes, offset, -1); return 4; }

            var startOffset = offset;

            // 32 bytes hold 4 for the total size and 4 for the last index. The remaining 24 are 4
            // for each index slot 0 to 5. Property data starts after this header.
            offset += 32;
            // Each call gets startOffset and its member index so it can fill that index's header
            // slot, and it returns the bytes it wrote, which advances offset. Each Int32 adds 4,
            // so a full write comes to 32 + 6 * 4 = 56 bytes.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Box_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Box_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 3, value.Slot_Order);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 4, value.Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 5, value.Item_Cnt);

            // The last argument 5 is the highest index written and must agree with the six slots
            // reserved above. The result is returned as the count of bytes written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
        }

        public override global::Model.Item_Box_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first four bytes hold the object's total size, which becomes byteSize so the
            // caller can move past the object.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1) { byteSize = 4; return null; }

            // The ArraySegment is a view on the same array, not a copy, so the segment's getters
            // read from bytes and later changes to those bytes show through them.
            return new DynamicObjectSegments.Model.Item_Box_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }


    /// <summary>
    /// Presents an Item_Box_Table whose six properties live in serialized bytes, with getters and
    /// setters going through ObjectSegmentHelper at fixed indexes 0 to 5. Serialize either copies
    /// the original bytes or rebuilds the layout.
    /// </summary>
    public class Item_Box_TableObjectSegment<TTypeResolver> : global::Model.Item_Box_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The object's whole serialized range, starting at its size prefix. Fixed properties are
        /// read from it by index.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Highest member index recorded in the stored header. Every accessor receives it next to
        /// the member index it asks for.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built by CreateExtraFixedBytes from the stored last index, this type's last index 5 and
        /// __elementSizes. When it is not null, Serialize rebuilds instead of copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        public Item_Box_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var originalBytesArray = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is reassigned to the child, and only the child is kept. The setters
            // receive this child, and its IsDirty decides in Serialize and CanDirectCopy whether
            // the original bytes still stand.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Offset + 4 skips the four-byte size prefix that Deserialize already read.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 5, __elementSizes);
        }

        /// <summary>
        /// Each property passes its own member index, from Idx at 0 to Item_Cnt at 5, with the
        /// shared buffer, stored last index, extra bytes and tracker. The index must match the one
        /// the formatter writes for the same property.
        /// </summary>
        public override System.Int32 Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override System.Int32 Box_Item_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override System.Int32 Box_Type_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override System.Int32 Slot_Order
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override System.Int32 Item_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override System.Int32 Item_Cnt
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Byte width per member index, 4 for each Int32, given to CreateExtraFixedBytes. Its six
        /// entries must stay in step with the last index 5 used throughout.
        /// </summary>
        static readonly int[] __elementSizes = new int[]
        {
            4, 4, 4, 4, 4, 4
        };

        /// <summary>
        /// True while the child tracker reports no change made through this segment.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the stored view itself, over the same array the getters read from.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A rebuild happens when extra fixed bytes exist or the tracker is dirty. Otherwise
            // the stored bytes are still exact and are copied as they are.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 32;

                // Each call works through the same buffer, extra bytes and tracker as the matching
                // getter, so it writes what that getter would return for its index. Each call adds
                // 4 bytes.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 5, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 5);
            }
            else
            {
                // Copies the whole stored range, size prefix included, and returns its length.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using ZeroFormatter;
    using ZeroFormatter.Formatters;
    using ZeroFormatter.Internal;
    using ZeroFormatter.Segments;


    /// <summary>
    /// Writes and reads an Item_Box_TableList, an object with one member, DataList, at index 0. The
    /// list itself goes through the formatter TTypeResolver supplies for
    /// List&lt;Item_Box_Table&gt;.
    /// </summary>
    public class Item_Box_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Item_Box_TableList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Item_Box_TableListFormatter()
        {
        }

        /// <summary>
        /// No fixed size, because the written length grows with the list's element count.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Box_TableList value)
        {
            // Segments from Deserialize write themselves, and null passes this test to be handled
            // next.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // A null list object is the 4-byte -1 prefix, the marker Deserialize checks for.
            if (value == null) { BinaryUtil.WriteInt32(ref bytes, offset, -1); return 4; }

            var startOffset = offset;

            // 12 bytes hold the size, the last index and one 4-byte slot for index 0.
            offset += 12;
            // The returned count moves offset past the list, so WriteSize sees the object's full
            // extent.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Item_Box_Table>>(ref bytes, startOffset, offset, 0, value.DataList);

            // Last index 0 records that DataList is the only member.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Item_Box_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The size prefix becomes byteSize, and -1 stands for null and counts as 4 bytes.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1) { byteSize = 4; return null; }

            // The segment keeps a view on bytes, not a copy.
            return new DynamicObjectSegments.Model.Item_Box_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }


    /// <summary>
    /// Presents an Item_Box_TableList whose DataList is held in a CacheSegment over the stored
    /// bytes at index 0. Reading and replacing the list both go through that cache, and Serialize
    /// rebuilds from the cache when anything has changed.
    /// </summary>
    public class Item_Box_TableListObjectSegment<TTypeResolver> : global::Model.Item_Box_TableList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Not readonly, because Serialize passes it by ref to SerializeCacheSegment.
        /// </summary>
        CacheSegment<TTypeResolver, List<global::Model.Item_Box_Table>> _DataList;

        public Item_Box_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var originalBytesArray = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Reads the stored last index just past the size prefix.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            // This type's last index is 0, with a single width entry. The result, with the
            // tracker, decides whether Serialize copies or rebuilds.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

            // GetSegment takes the stored bytes for index 0 using the stored last index. The
            // CacheSegment shares this object's child tracker, so __tracker can reflect a replaced
            // list.
            this._DataList = new CacheSegment<TTypeResolver, List<global::Model.Item_Box_Table>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Both accessors go through the cache: the getter returns the cache's list and the setter
        /// hands a new one to it.
        /// </summary>
        public override List<global::Model.Item_Box_Table> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }

        /// <summary>
        /// A width of 0 for index 0, where the Int32 members elsewhere have 4, since a list has no
        /// fixed size.
        /// </summary>
        static readonly int[] __elementSizes = new int[]
        {
            0
        };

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
            // Rebuilds when extra bytes exist or something changed, and copies otherwise.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // The same 12-byte header as in the formatter.
                offset += 12;

                // Writes the list from the cache at index 0. The field goes by ref, so the helper
                // can act on the stored CacheSegment field itself.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Item_Box_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Clean and complete, so the stored bytes, list included, are copied whole.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using ZeroFormatter;
    using ZeroFormatter.Formatters;
    using ZeroFormatter.Internal;
    using ZeroFormatter.Segments;


    /// <summary>
    /// Writes and reads Item_Buildup_Table, which has five Int32 members at indexes 0 to 4. Its
    /// layout follows Item_Box_Table, with one slot fewer.
    /// </summary>
    public class Item_Buildup_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Item_Buildup_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Item_Buildup_TableFormatter()
        {
        }

        /// <summary>
        /// No fixed size is reported, so the count returned by Serialize is the one to use.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Buildup_Table value)
        {
            // A segment from Deserialize writes itself, and null falls through to the next check.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is the 4-byte -1 prefix.
            if (value == null) { BinaryUtil.WriteInt32(ref bytes, offset, -1); return 4; }

            var startOffset = offset;

            // 28 = 4 for size + 4 for last index + 5 slots of 4 bytes for indexes 0 to 4. With
            // five 4-byte values, a write totals 48 bytes.
            offset += 28;
            // Index order from 0 is Item_Level, Demand_Stone_Accrue_Cnt, Cost_Accrue_Gold,
            // Demand_Stone_Cnt, Cost_Gold. The segment's properties use the same order.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Item_Level);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Demand_Stone_Accrue_Cnt);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Cost_Accrue_Gold);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 3, value.Demand_Stone_Cnt);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 4, value.Cost_Gold);

            // Last index 4 matches the five members written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 4);
        }

        public override global::Model.Item_Buildup_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The size prefix becomes byteSize, and -1 gives null with 4 bytes consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1) { byteSize = 4; return null; }

            // The segment reads from a view on bytes, not from a copy.
            return new DynamicObjectSegments.Model.Item_Buildup_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }


    /// <summary>
    /// Presents an Item_Buildup_Table backed by its serialized bytes, with five Int32 properties at
    /// indexes 0 to 4. Serialize copies or rebuilds them as in Item_Box_TableObjectSegment.
    /// </summary>
    public class Item_Buildup_TableObjectSegment<TTypeResolver> : global::Model.Item_Buildup_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Item_Buildup_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var originalBytesArray = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Keeps only the child tracker, which the setters receive and Serialize checks.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Skips the four-byte size prefix to read the stored last index.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            // This type's last index is 4. A non-null result forces a rebuild in Serialize.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 4, __elementSizes);
        }

        /// <summary>
        /// Member indexes run from Item_Level at 0 to Cost_Gold at 4 and must match the
        /// formatter's.
        /// </summary>
        public override System.Int32 Item_Level
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override System.Int32 Demand_Stone_Accrue_Cnt
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override System.Int32 Cost_Accrue_Gold
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override System.Int32 Demand_Stone_Cnt
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        public override System.Int32 Cost_Gold
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Five widths of 4, one per Int32 member, in step with last index 4.
        /// </summary>
        static readonly int[] __elementSizes = new int[]
        {
            4, 4, 4, 4, 4
        };

        public bool CanDirectCopy()
        {
            // True while the child tracker shows no change.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            // Hands out the stored view, not a copy.
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when extra bytes exist or a property changed, and copies otherwise.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // The same 28-byte header as in the formatter.
                offset += 28;

                // Each call writes what the getter for that index would return, adding 4 bytes.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // Last index 4 matches the five members just written.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 4);
            }
            else
            {
                // Copies the unchanged stored range and returns its length.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using ZeroFormatter;
    using ZeroFormatter.Formatters;
    using ZeroFormatter.Internal;
    using ZeroFormatter.Segments;


    /// <summary>
    /// Writes and reads Item_Buildup_TableList, an object with a single DataList member at index 0,
    /// the same shape as Item_Box_TableList.
    /// </summary>
    public class Item_Buildup_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Item_Buildup_TableList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Item_Buildup_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// A segment writes itself, null becomes -1, and otherwise a header and the list are
        /// written.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Buildup_TableList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null) { BinaryUtil.WriteInt32(ref bytes, offset, -1); return 4; }

            var startOffset = offset;

            // 12 bytes hold the size, the last index and the slot for index 0.
            offset += 12;
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Item_Buildup_Table>>(ref bytes, startOffset, offset, 0, value.DataList);

            // Last index 0, as DataList is the only member.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Item_Buildup_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The size prefix becomes byteSize, and -1 stands for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1) { byteSize = 4; return null; }

            return new DynamicObjectSegments.Model.Item_Buildup_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }


    /// <summary>
    /// Presents an Item_Buildup_TableList whose DataList is read and replaced through a
    /// CacheSegment over the stored bytes at index 0.
    /// </summary>
    public class Item_Buildup_TableListObjectSegment<TTypeResolver> : global::Model.Item_Buildup_TableList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Not readonly, since Serialize passes it by ref.
        /// </summary>
        CacheSegment<TTypeResolver, List<global::Model.Item_Buildup_Table>> _DataList;

        public Item_Buildup_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var originalBytesArray = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

            // The cache starts from the stored bytes for index 0 and shares the child tracker that
            // Serialize checks.
            this._DataList = new CacheSegment<TTypeResolver, List<global::Model.Item_Buildup_Table>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override List<global::Model.Item_Buildup_Table> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }

        /// <summary>
        /// Width 0 marks index 0 as having no fixed size.
        /// </summary>
        static readonly int[] __elementSizes = new int[]
        {
            0
        };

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
            // Rebuilds when extra bytes exist or something changed, and copies the stored bytes
            // otherwise.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;

                // Writes the list from the cache, which holds a replaced list if one was set.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Item_Buildup_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using ZeroFormatter;
    using ZeroFormatter.Formatters;
    using ZeroFormatter.Internal;
    using ZeroFormatter.Segments;


    /// <summary>
    /// Writes and reads Item_Etc_Material_Table, which has ten members at indexes 0 to 9: nine
    /// Int32 and one String at index 4. Reading returns an Item_Etc_Material_TableObjectSegment
    /// over the source bytes.
    /// </summary>
    public class Item_Etc_Material_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Item_Etc_Material_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Item_Etc_Material_TableFormatter()
        {
        }

        public override int? GetLength()
        {
            // No fixed size, because the written length varies with Item_Icon_Name.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Etc_Material_Table value)
        {
            // A segment writes itself, and null passes on to the -1 case.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is the 4-byte -1 prefix.
            if (value == null) { BinaryUtil.WriteInt32(ref bytes, offset, -1); return 4; }

            var startOffset = offset;

            // 48 = 4 for size + 4 for last index + 10 slots of 4 bytes for indexes 0 to 9.
            offset += 48;
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Item_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Star_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 3, value.Item_Level);
            // The string takes a variable number of bytes, so each member after it starts at an
            // offset that depends on the text. The returned count keeps offset correct.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 4, value.Item_Icon_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 5, value.Item_Value_Cnt);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 6, value.Item_Value_Cnt_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 7, value.Sell_Gold);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 8, value.Buy_Gold);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 9, value.Buy_Cash);

            // Last index 9 matches the ten members written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 9);
        }

        public override global::Model.Item_Etc_Material_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The size prefix becomes byteSize, and -1 gives null with 4 bytes consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1) { byteSize = 4; return null; }

            // The segment gets a view on bytes, not a copy.
            return new DynamicObjectSegments.Model.Item_Etc_Material_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
