/*
 * Converts four guild boss model types to and from a length-prefixed binary layout, and wraps
 * stored bytes in model subclasses that read their members from those bytes. Each formatter's
 * Serialize writes a null value as the int32 -1. It passes an object that is already a segment
 * back to that object's own Serialize, and otherwise writes a header and then each member by
 * index. Deserialize reads the leading byte size, slices exactly that many bytes and builds an
 * object segment over the slice. Each segment holds the slice, a child DirtyTracker, the stored
 * last index and CacheSegment fields for its string and list members, and reads its int members
 * from the slice on access. Member indexes and element sizes must agree across the formatter, the
 * segment's table, its properties and its Serialize.
 */
#pragma warning disable 414
#pragma warning disable 168
using global::System;
using global::System.Collections.Generic;
using global::ZeroFormatter.Internal;
using global::ZeroFormatter.Formatters;
using global::ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments
{
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_Boss_Clear_RewardListObjectSegment<TTypeResolver> : global::Model.Guild_Boss_Clear_RewardList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Fixed byte size per member index; 0 marks a variable-length member, and the only member
        /// here is the list at index 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
        /// <summary>
        /// Built from the stored last index and this type's last index 0; when it is non-null,
        /// Serialize skips its copy shortcut and rebuilds the object.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Not readonly because Serialize hands it by ref to SerializeCacheSegment.
        /// </summary>
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Boss_Clear_Reward>> _DataList;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last member index as stored in the bytes at Offset + 4; CreateExtraFixedBytes and
        /// GetSegment both compare member indexes against it.
        /// </summary>
        readonly int __binaryLastIndex;

        /// <summary>
        /// The order is required: __binaryLastIndex must be read before CreateExtraFixedBytes and
        /// GetSegment, which both take it as an argument.
        /// </summary>
        public Guild_Boss_Clear_RewardListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The caller's tracker is swapped for a child, and every helper call in this object
            // gets the child, so IsDirty here reflects this object's own recorded changes.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The first int32 of the slice is the total byte size and the second is the last
            // index; for a slice at Offset 100 this reads bytes 104 to 107.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // GetSegment locates the bytes of member 0 using the stored last index, and the
            // CacheSegment wraps them together with the child tracker.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Boss_Clear_Reward>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Both accessors go through the CacheSegment, so a set is passed to it with the child
        /// tracker rather than stored in a plain field.
        /// </summary>
        public override System.Collections.Generic.List<global::Model.Guild_Boss_Clear_Reward> DataList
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

        /// <summary>
        /// True only while the child tracker records no change; unlike Serialize, it does not look
        /// at __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the slice itself; an ArraySegment refers to the same underlying array, so no
        /// bytes are duplicated.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Shortcut: with no extra fixed bytes and nothing marked dirty, the stored bytes are
            // already the right encoding.
            if (__extraFixedBytes == null && __tracker.IsDirty == false)
            {
                // Copies the whole original slice to targetBytes at offset and returns the number
                // of bytes written.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
            else
            {
                var startOffset = offset;
                // Reserves the header: 4 bytes of size, 4 of last index and one 4-byte slot for
                // index 0, so 8 + 4 × 1 = 12.
                offset += 12;
                // Gets startOffset so member 0 can be recorded relative to the object's start;
                // returns the bytes it wrote, which move offset past the list.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Boss_Clear_Reward>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                // Last index 0 matches the single member; the value returned is the object's total
                // byte count.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
        }
    }

}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Encodes Guild_Boss_Enemy with twelve members at indexes 0 to 11, five strings at the even
    /// indexes 2 to 10 and ints at the rest.
    /// </summary>
    public class Guild_Boss_EnemyFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_Boss_Enemy>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Null means the encoded size is not fixed, because it depends on the string members.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Boss_Enemy value)
        {
            {
                // An object produced by Deserialize is a segment, so it serializes itself and may
                // copy its stored bytes unchanged.
                var dynamicObjectSegment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
                if (dynamicObjectSegment != null)
                {
                    return dynamicObjectSegment.Serialize(ref bytes, offset);
                }
            }
            // A null model is encoded as the int32 -1 and takes exactly 4 bytes; Deserialize
            // checks for this marker.
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // Header space for twelve members: 8 + 4 × 12 = 56 bytes before the first member's
            // data.
            offset += 56;
            // Each call writes one member at the given index and returns its byte count; the index
            // must match the one the segment reads for that property.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Stage_Idx);
            // A string member goes through the same helper as an int, with the string formatter
            // chosen by TTypeResolver.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 2, value.Monster_Group_Expose_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Monster_Group_Idx_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 4, value.Monster_Group_Expose_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Monster_Group_Idx_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 6, value.Monster_Group_Expose_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Monster_Group_Idx_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 8, value.Monster_Group_Expose_4);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Monster_Group_Idx_4);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 10, value.Monster_Group_Expose_5);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.Monster_Group_Idx_5);
            // 11 is this type's last index, so readers expect twelve slots in the header.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 11);
        }

        public override global::Model.Guild_Boss_Enemy Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int32 is the object's total byte size including its header, or -1 for
            // null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The null marker was the only thing written, so the caller advances by 4 bytes.
                byteSize = 4;
                return null;
            }
            // The slice covers exactly byteSize bytes from offset; no int member is decoded here.
            var segment = new System.ArraySegment<byte>(bytes, offset, byteSize);

            // The caller's tracker becomes the parent of the tracker the segment creates in its
            // constructor.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Guild_Boss_EnemyObjectSegment<TTypeResolver>(tracker, segment);
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Guild_Boss_Enemy view over stored bytes: int properties read and write through
    /// ObjectSegmentHelper at their index, and string properties go through one CacheSegment each.
    /// </summary>
    public class Guild_Boss_EnemyObjectSegment<TTypeResolver> : global::Model.Guild_Boss_Enemy, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Twelve entries by index: 4 for each int member (0, 1, 3, 5, 7, 9, 11) and 0 for each
        /// string member (2, 4, 6, 8, 10).
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4 };
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Passed to every fixed-length getter, setter and serializer alongside the original bytes;
        /// when it is non-null, the Serialize copy shortcut is skipped.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Only the variable-length members have fields; int members keep no field and are read
        /// from the bytes or extra bytes on each access.
        /// </summary>
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_1;
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_2;
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_3;
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_4;
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_5;

        public Guild_Boss_EnemyObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // 11 is this type's last index, checked against the stored one read just above.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 11, __elementSizes);
            // The string fields take indexes 2, 4, 6, 8 and 10, which must match __elementSizes
            // and the Serialize calls.
            this._Monster_Group_Expose_1 = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
            this._Monster_Group_Expose_2 = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
            this._Monster_Group_Expose_3 = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 6, __binaryLastIndex, __tracker));
            this._Monster_Group_Expose_4 = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 8, __binaryLastIndex, __tracker));
            this._Monster_Group_Expose_5 = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 10, __binaryLastIndex, __tracker));
        }

        public override int Idx
        {
            get
            {
                // Reads member 0 on every call; the helper gets the stored last index and the
                // extra fixed bytes so it can pick where the value is kept.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // The write is passed the child tracker along with the value, the same tracker
                // that CanDirectCopy and Serialize check.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Stage_Idx
        {
            get
            {
                // Index 1, the second fixed int; the getter and setter must use the same index.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Reads and writes go through the CacheSegment created for index 2 in the constructor.
        /// </summary>
        public override string Monster_Group_Expose_1
        {
            get
            {
                return _Monster_Group_Expose_1.Value;
            }
            set
            {
                _Monster_Group_Expose_1.Value = value;
            }
        }

        public override int Monster_Group_Idx_1
        {
            get
            {
                // Index 3 sits between the string members at 2 and 4, so its entry in
                // __elementSizes is 4.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override string Monster_Group_Expose_2
        {
            get
            {
                return _Monster_Group_Expose_2.Value;
            }
            set
            {
                _Monster_Group_Expose_2.Value = value;
            }
        }

        public override int Monster_Group_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override string Monster_Group_Expose_3
        {
            get
            {
                return _Monster_Group_Expose_3.Value;
            }
            set
            {
                _Monster_Group_Expose_3.Value = value;
            }
        }

        public override int Monster_Group_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override string Monster_Group_Expose_4
        {
            get
            {
                return _Monster_Group_Expose_4.Value;
            }
            set
            {
                _Monster_Group_Expose_4.Value = value;
            }
        }

        public override int Monster_Group_Idx_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override string Monster_Group_Expose_5
        {
            get
            {
                return _Monster_Group_Expose_5.Value;
            }
            set
            {
                _Monster_Group_Expose_5.Value = value;
            }
        }

        public override int Monster_Group_Idx_5
        {
            get
            {
                // Index 11 is the last member and the same value the constructor and WriteSize use
                // as the last index.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Same rule as the other segments: true while the child tracker has recorded no change.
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
            // Both conditions are needed; when extra fixed bytes exist, the stored slice is not
            // copied as is.
            if (__extraFixedBytes == null && __tracker.IsDirty == false)
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
            else
            {
                var startOffset = offset;
                // Same 56-byte header as Guild_Boss_EnemyFormatter.Serialize, so both paths
                // produce the same layout.
                offset += 56;
                // Fixed int members are written from the original bytes, the extra bytes and the
                // tracker rather than from a field, since ints keep none.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // String members pass their CacheSegment field by ref, in the same index order as
                // the formatter.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._Monster_Group_Expose_1);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref this._Monster_Group_Expose_2);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 6, ref this._Monster_Group_Expose_3);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 8, ref this._Monster_Group_Expose_4);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 10, ref this._Monster_Group_Expose_5);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Last index 11 again; the value returned is the total number of bytes written
                // from startOffset.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 11);
            }
        }
    }

}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Encodes Guild_Boss_EnemyList as a single list member at index 0.
    /// </summary>
    public class Guild_Boss_EnemyListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_Boss_EnemyList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Boss_EnemyList value)
        {
            {
                var dynamicObjectSegment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
                if (dynamicObjectSegment != null)
                {
                    // A deserialized list object writes itself, which can copy its stored bytes
                    // when nothing changed.
                    return dynamicObjectSegment.Serialize(ref bytes, offset);
                }
            }
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // Header of 4 + 4 + 4 × 1 = 12 bytes for the single member.
            offset += 12;
            // The list is written by whatever formatter TTypeResolver gives for
            // List<Guild_Boss_Enemy>, so each element can go through Guild_Boss_EnemyFormatter.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Boss_Enemy>>(ref bytes, startOffset, offset, 0, value.DataList);
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Guild_Boss_EnemyList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Same prefix rule as the other formatters: byte size first, -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            var segment = new System.ArraySegment<byte>(bytes, offset, byteSize);

            // Only the slice is handed over; the list itself is reached through the segment's
            // DataList.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Guild_Boss_EnemyListObjectSegment<TTypeResolver>(tracker, segment);
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Guild_Boss_EnemyList view over stored bytes, with DataList held in a CacheSegment at index
    /// 0.
    /// </summary>
    public class Guild_Boss_EnemyListObjectSegment<TTypeResolver> : global::Model.Guild_Boss_EnemyList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// One entry, 0, because the only member is a variable-length list.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
        readonly byte[] __extraFixedBytes;
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Left non-readonly because Serialize passes it by ref.
        /// </summary>
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Boss_Enemy>> _DataList;

        public Guild_Boss_EnemyListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // This type's last index is 0, compared with the stored one read on the line above.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Locates member 0 inside the original slice and wraps it with the child tracker.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Boss_Enemy>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Guild_Boss_Enemy> DataList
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

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Copies the stored bytes only when there are no extra fixed bytes and the tracker is
            // not dirty.
            if (__extraFixedBytes == null && __tracker.IsDirty == false)
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
            else
            {
                var startOffset = offset;
                // Same 12-byte single-member header as the formatter path.
                offset += 12;
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Boss_Enemy>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                // Finishes with last index 0 and returns the total byte count.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
        }
    }

}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Encodes Guild_Boss_Grade with five members: ints at 0, 1 and 4, strings at 2 and 3.
    /// </summary>
    public class Guild_Boss_GradeFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_Boss_Grade>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Boss_Grade value)
        {
            {
                var dynamicObjectSegment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
                if (dynamicObjectSegment != null)
                {
                    // Objects from Deserialize take this path and never reach the member-by-member
                    // code below.
                    return dynamicObjectSegment.Serialize(ref bytes, offset);
                }
            }
            if (value == null)
            {
                // Null is encoded as the int32 -1 and uses 4 bytes.
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // Header for five members: 8 + 4 × 5 = 28 bytes.
            offset += 28;
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Guild_Boss_HP_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Guild_Boss_HP);
            // Indexes 2 and 3 are the two strings, matching the zeros in the segment's
            // __elementSizes.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 2, value.Guild_Boss_Buff_Lv);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 3, value.Guild_Boss_Buff_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Gc_Value);
            // 4 is the last index; readers compare it with their own.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 4);
        }

        public override global::Model.Guild_Boss_Grade Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the total byte size; -1 marks a null object.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Slice of exactly byteSize bytes, which becomes the segment's original bytes.
            var segment = new System.ArraySegment<byte>(bytes, offset, byteSize);

            return new global::ZeroFormatter.DynamicObjectSegments.Model.Guild_Boss_GradeObjectSegment<TTypeResolver>(tracker, segment);
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Guild_Boss_Grade view over stored bytes: three int members read in place and two string
    /// members in CacheSegments.
    /// </summary>
    public class Guild_Boss_GradeObjectSegment<TTypeResolver> : global::Model.Guild_Boss_Grade, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Entries by index: 4, 4 for the first two ints, 0, 0 for the strings at 2 and 3, and 4
        /// for the int at index 4.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 0, 0, 4 };
        readonly System.ArraySegment<byte> __originalBytes;
        readonly byte[] __extraFixedBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Guild_Boss_Buff_Lv;
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Guild_Boss_Buff_Idx;

        public Guild_Boss_GradeObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // Last index 4 is this type's own, checked against the stored value read just before.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 4, __elementSizes);
            // The two string fields use indexes 2 and 3, the same as the formatter and Serialize.
            this._Guild_Boss_Buff_Lv = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
            this._Guild_Boss_Buff_Idx = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
        }

        public override int Guild_Boss_HP_Idx
        {
            get
            {
                // Member 0 is read from the slice on each access, with the extra fixed bytes as
                // the other place the value can be kept.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Guild_Boss_HP
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // The write goes through the helper with the child tracker, the tracker that
                // Serialize checks before copying.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override string Guild_Boss_Buff_Lv
        {
            get
            {
                return _Guild_Boss_Buff_Lv.Value;
            }
            set
            {
                _Guild_Boss_Buff_Lv.Value = value;
            }
        }

        public override string Guild_Boss_Buff_Idx
        {
            get
            {
                return _Guild_Boss_Buff_Idx.Value;
            }
            set
            {
                _Guild_Boss_Buff_Idx.Value = value;
            }
        }

        public override int Gc_Value
        {
            get
            {
                // Index 4 is the last member and a fixed int, so it is passed the same arguments
                // as indexes 0 and 1.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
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
            // When nothing changed and there are no extra fixed bytes, the original slice is
            // copied unchanged.
            if (__extraFixedBytes == null && __tracker.IsDirty == false)
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
            else
            {
                var startOffset = offset;
                // Same 28-byte header as Guild_Boss_GradeFormatter.Serialize.
                offset += 28;
                // Ints are written from the stored or extra bytes through the helper; strings use
                // their CacheSegment fields by ref.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._Guild_Boss_Buff_Lv);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref this._Guild_Boss_Buff_Idx);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Closes with last index 4 and returns the byte count from startOffset.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 4);
            }
        }
    }

}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Encodes Guild_Boss_GradeList as a single list member at index 0.
    /// </summary>
    public class Guild_Boss_GradeListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Guild_Boss_GradeList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Boss_GradeList value)
        {
            {
                var dynamicObjectSegment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
                if (dynamicObjectSegment != null)
                {
                    return dynamicObjectSegment.Serialize(ref bytes, offset);
                }
            }
            // Null is written as -1 in 4 bytes; everything else gets a 12-byte header.
            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            offset += 12;
            // Elements are written by the List<Guild_Boss_Grade> formatter that TTypeResolver
            // provides.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Boss_Grade>>(ref bytes, startOffset, offset, 0, value.DataList);
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Guild_Boss_GradeList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Leading int32 gives the byte size, or -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            var segment = new System.ArraySegment<byte>(bytes, offset, byteSize);

            // Returns a Guild_Boss_GradeListObjectSegment built over the slice, with the caller's
            // tracker as parent.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Guild_Boss_GradeListObjectSegment<TTypeResolver>(tracker, segment);
        }
    }

}
