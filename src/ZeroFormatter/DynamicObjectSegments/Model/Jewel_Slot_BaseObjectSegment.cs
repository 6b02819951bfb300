/*
 * Provides ZeroFormatter support for three model types: a lazy segment over sixteen Int32 members
 * of Jewel_Slot_Base, a formatter and segment for Jewel_Slot_BaseList, whose one member is a list,
 * and a formatter for Leader_Skill_Table. Each formatter's Deserialize reads only the size header
 * and wraps the buffer region in a segment, without decoding any members. The segment accessors
 * then read and write members by index through ObjectSegmentHelper, and they share a child
 * DirtyTracker. On re-serialization, a segment copies its original bytes unchanged only when the
 * tracker is clean and the extra fixed bytes are null; otherwise it rebuilds the header, the
 * offset table and every member.
 */
using System;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model {
    /// <summary>
    /// Overrides every member of Jewel_Slot_Base with an accessor into the serialized buffer, so an
    /// instance holds only the buffer region, its header data and a tracker. The properties map to
    /// member indexes 0 to 15 in declaration order, and Serialize writes those indexes in the same
    /// order.
    /// </summary>
    public class Jewel_Slot_BaseObjectSegment<TTypeResolver> : global::Model.Jewel_Slot_Base, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Region holding this object, starting at its Int32 size header. It is returned as-is by
        /// GetBufferReference and copied whole by Serialize's clean path.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker shared by all accessors of this segment. Its IsDirty value decides whether
        /// CanDirectCopy allows a copy and whether Serialize rebuilds the bytes.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last member index as declared by the buffer itself, which need not equal the 15 this
        /// class knows. Every accessor and SerializeFixedLength call receives it alongside the
        /// member index.
        /// </summary>
        readonly Int32 __binaryLastIndex;
        /// <summary>
        /// Built from the stored last index against this class's last index 15. Whenever it is
        /// non-null, Serialize takes the rebuild path even if no property was set.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// One 4-byte size per Int32 member, for indexes 0 to 15. Adding a member means adding an
        /// entry here and raising every 15 in this class.
        /// </summary>
        static readonly Int32[] __elementSizes = new[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };

        public Jewel_Slot_BaseObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // Copied into a local because BinaryUtil.ReadInt32 takes the array by ref.
            var array = originalBytes.Array;
            __originalBytes = originalBytes;
            // create tracker for property
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // The header starts with the Int32 total size at Offset, so the last index is the
            // second Int32, at Offset + 4.
            __binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // Must run after __binaryLastIndex is read, since it is computed from that value.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 15, __elementSizes);
        }

        /// <summary>
        /// Each property passes its own fixed member index, here 0. That index must match the index
        /// Serialize uses for the same member, or values would move to another property after a
        /// round trip.
        /// </summary>
        public override System.Int32 Jewel_Slot_Base_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Hero_Role_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 SubType_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Item_Parts_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Indexes 4 to 15 alternate per slot: even indexes hold Jewel_Slot_Idx_N and odd indexes
        /// hold SlotN_Open_Lv. For example, slot 3 uses indexes 8 and 9.
        /// </summary>
        public override System.Int32 Jewel_Slot_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Slot1_Open_Lv
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Jewel_Slot_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Slot2_Open_Lv
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Jewel_Slot_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Slot3_Open_Lv
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Jewel_Slot_Idx_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Slot4_Open_Lv
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Jewel_Slot_Idx_5
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Slot5_Open_Lv
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Jewel_Slot_Idx_6
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override System.Int32 Slot6_Open_Lv
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        // for zf
        public Boolean CanDirectCopy()
        {
            // Returns true only while no change has been recorded on this segment's tracker,
            // meaning the bytes from GetBufferReference still match the properties.
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public Int32 Serialize(ref byte[] targetBytes, Int32 offset)
        {
            // Rebuilds when the extra fixed bytes exist or any write was tracked. Otherwise the
            // original region is still accurate and can be copied byte for byte.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // Reserves the header before writing members: 72 = 4 (size) + 4 (last index) + 16
                // offset entries × 4 bytes.
                offset += 72;
                // Each call writes one member at the current offset, records its position relative
                // to startOffset in the offset table, and returns the bytes written. Members
                // therefore land at startOffset + 72, + 76, and so on up to + 132.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Fills the header with the total size and last index 15 and returns the segment
                // length. With sixteen 4-byte members that is 72 + 64 = 136.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 15);
            }
            else
            {
                // The return value is the number of bytes copied, so the caller advances its
                // offset the same way as after a rebuild.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Jewel_Slot_BaseList. Serialize handles three cases in order: an existing
    /// segment, null, and a plain instance. Deserialize returns a Jewel_Slot_BaseListObjectSegment.
    /// </summary>
    public class Jewel_Slot_BaseListFormatter<TTypeResolver> : Formatters.Formatter<TTypeResolver, global::Model.Jewel_Slot_BaseList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Jewel_Slot_BaseListFormatter()
        {

        }

        public override int? GetLength()
        {
            // Null marks the encoded size as variable, so callers cannot reserve a fixed number of
            // bytes for this type.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Jewel_Slot_BaseList value)
        {
            // A value that came from Deserialize is already a segment, so serialization is
            // delegated to it and unchanged data can be copied directly.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // Null is encoded as a lone Int32 -1. Deserialize checks for this marker before
                // treating the value as a size.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // 12 = 4 (size) + 4 (last index) + 1 offset entry for member 0.
            offset += 12;
            // DataList is written through the resolver's formatter for List<Jewel_Slot_Base>, and
            // its position is recorded in the single offset entry.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Jewel_Slot_Base>>(ref bytes, startOffset, offset, 0, value.DataList);

            // The last index is 0 because the list type has exactly one member.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Jewel_Slot_BaseList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 is either the object's total byte size or the -1 null marker.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Resets the size to 4 so the caller skips only the null marker.
                byteSize = 4;
                return null;
            }
            // No members are decoded here; the segment spans exactly byteSize bytes from offset
            // and reads DataList through its cache.
            return new Jewel_Slot_BaseListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Segment view of Jewel_Slot_BaseList. The single list member is held in a CacheSegment built
    /// once in the constructor rather than read through a fixed accessor.
    /// </summary>
    public class Jewel_Slot_BaseListObjectSegment<TTypeResolver> : global::Model.Jewel_Slot_BaseList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly Int32 __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        static readonly Int32[] __elementSizes = new[] { 0 };// always use variable-offset

        /// <summary>
        /// Wraps member 0's raw bytes together with the tracker. The DataList getter and setter go
        /// through it, and Serialize passes it by ref to SerializeCacheSegment.
        /// </summary>
        Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Jewel_Slot_Base>> _DataList;

        public Jewel_Slot_BaseListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            __originalBytes = originalBytes;
            // create tracker for property
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // Read before the cache is created, because GetSegment needs the stored last index to
            // locate member 0.
            __binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Must run after __tracker is assigned, since the cache shares the child tracker
            // rather than the parent passed in.
            _DataList = new Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Jewel_Slot_Base>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Jewel_Slot_Base> DataList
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

        // for zf
        public Boolean CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public Int32 Serialize(ref byte[] targetBytes, Int32 offset)
        {
            // Follows the same rebuild-or-copy rule as the other segment, so assigning DataList
            // through the cache forces a rebuild only if it marks the tracker dirty.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // Reserves the same 12-byte header as the formatter's Serialize so both paths
                // produce the same layout.
                offset += 12;
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Jewel_Slot_Base>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    /// <summary>
    /// Formatter for Leader_Skill_Table. Plain instances are written as thirteen Int32 members at
    /// indexes 0 to 12, and Deserialize wraps the bytes in a Leader_Skill_TableObjectSegment.
    /// </summary>
    public class Leader_Skill_TableFormatter<TTypeResolver> : Formatters.Formatter<TTypeResolver, global::Model.Leader_Skill_Table> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Leader_Skill_TableFormatter()
        {

        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Leader_Skill_Table value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                // Lets a value from Deserialize serialize itself, which keeps the same segment
                // path as the list formatter.
                return segment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // 60 = 4 (size) + 4 (last index) + 13 offset entries × 4 bytes.
            offset += 60;
            // Members follow the header in index order, each 4 bytes. Member 0 starts at
            // startOffset + 60 and member 12 at + 108, giving 112 bytes in total.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Leader_Skill_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Hero_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Hero_Star_Grade);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 3, value.Trigger_Condition_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 4, value.Trigger_Condition_Count);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 5, value.Target_Battle_Mode_Type_Idx1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 6, value.Target_Battle_Mode_Type_Idx2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 7, value.Target_Condition_IDX1);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 8, value.Target_Condition_IDX2);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 9, value.Target_Condition_IDX3);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 10, value.Target_Condition_IDX4);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 11, value.P_Skill_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 12, value.IN_Game_String_Key);

            // Passes 12 as the last index; it must match the highest index written above.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 12);
        }

        public override global::Model.Leader_Skill_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Like the list formatter, this skips only the 4-byte null marker and returns
                // null.
                byteSize = 4;
                return null;
            }
            // The segment covers byteSize bytes starting at the size header, so its members are
            // read from the caller's array rather than copied.
            return new Leader_Skill_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
