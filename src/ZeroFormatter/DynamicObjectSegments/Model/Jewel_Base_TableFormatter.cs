/*
 * Converts Model.Jewel_Base_Table, Model.Jewel_Base_TableList and Model.Jewel_Slot_Base objects to
 * and from an indexed object layout: a byteSize int, a last-index int, one header int per property
 * index, then the property bodies. Each formatter's Serialize does one of three things: it lets an
 * existing segment serialize itself, writes a -1 marker for null, or writes a plain object's
 * properties in index order. Deserialize builds no plain object; it wraps the byte range in an
 * object segment subclass whose properties read and write that range through ObjectSegmentHelper,
 * with a child DirtyTracker. When such a segment is serialized again it copies its original bytes
 * unless it is dirty or holds extra fixed bytes, and in that case it rebuilds the layout field by
 * field. Property indices, header sizes and the last index given to WriteSize must agree between
 * each formatter and its segment.
 */
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;
using ZeroFormatter.Internal;
using System;
using System.Collections.Generic;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    #region Jewel_Base_Table

    /// <summary>
    /// Maps Model.Jewel_Base_Table onto thirteen indexed properties, 0 through 12, of which only
    /// index 2, the string, has no fixed size.
    /// </summary>
    public class Jewel_Base_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Jewel_Base_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Jewel_Base_TableFormatter()
        {
        }

        /// <summary>
        /// Returns null because the encoded size depends on the Jewel_Icon string, so an object's
        /// size is only known from Serialize's result or the byteSize it writes.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Jewel_Base_Table value)
        {
            // A value returned by Deserialize is already a segment over bytes, so it serializes
            // itself, possibly by copying those bytes, instead of being written property by
            // property.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // -1 in the byteSize position is the null marker that Deserialize checks for;
                // nothing else is written, hence the result of 4.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            // Kept so that every field writer and WriteSize can address the header that begins
            // here while offset moves on through the bodies.
            int startOffset = offset;
            // Skips the header before any body is written: 4 bytes of byteSize plus 14 ints, one
            // for the last index and one for each index 0–12, so the first body starts 60 bytes
            // past startOffset.
            offset += 4 + (4 * 14); // int byteSize;int[] _binaryLastIndex;

            // Each call writes one property under its index at the current offset and returns the
            // bytes it used, which advances offset; the numbering must stay identical to the
            // indices the segment class uses below.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Jewel_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Item_Type_Idx);
            // Index 2 is the only reference-typed field; because its length varies with the
            // string, the positions of the fields after it are not fixed.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 2, value.Jewel_Icon);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Jewel_Grade);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Jewel_Slot_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Jewel_Action_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 6, value.Jewel_Val);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Jewel_Val_Calculating_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Need_Synthesis_Count);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Synthesis_Cost);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.Result_Synthesis_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.Jewel_Cost);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 12, value.Power_Value);


            // Completes the header with 12 as the last index; its return value becomes Serialize's
            // result, the byte count of this object.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 12);
        }

        public override global::Model.Jewel_Base_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int of every encoded object is its byteSize, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Reports 4 so a caller stepping through a buffer moves past just the null marker.
                byteSize = 4;
                return null;
            }
            // No property is decoded here; the segment gets an ArraySegment view of byteSize bytes
            // over the same array, not a copy, so later writes to that array are visible through
            // it.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Jewel_Base_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Exposes a Jewel_Base_Table directly over its serialized bytes: each overridden property
    /// reads or writes through ObjectSegmentHelper by index, and only Jewel_Icon is held in a
    /// CacheSegment.
    /// </summary>
    public class Jewel_Base_TableObjectSegment<TTypeResolver> : global::Model.Jewel_Base_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Byte size per index 0–12: 4 for every int and float, 0 for the variable-length string at
        /// index 2; the position in this array must match the property index.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Taken from the stored bytes rather than assumed to be 12, the last index this class
        /// itself writes.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from the stored last index, the current last index 12 and __elementSizes; every
        /// fixed-property accessor receives it, and whenever it is not null Serialize rebuilds
        /// instead of copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        CacheSegment<TTypeResolver, String> _Jewel_Icon;

        public Jewel_Base_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Every setter and the string cache receive this child tracker, and its IsDirty
            // decides in Serialize and CanDirectCopy whether the original bytes are reused.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The last-index int sits directly after the 4-byte byteSize, hence Offset + 4.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 12, __elementSizes);

            // The string at index 2 is wrapped once at construction; GetSegment locates its bytes
            // using the stored last index.
            this._Jewel_Icon = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Fixed-size properties keep no cached copy; every get and set goes to the helper with its
        /// index, here 0, and the same pattern repeats for indices 1 and 3 to 12.
        /// </summary>
        public override int Jewel_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Item_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Reads and assignments go through _Jewel_Icon rather than __originalBytes, and Serialize
        /// writes that cache with SerializeCacheSegment.
        /// </summary>
        public override string Jewel_Icon
        {
            get
            {
                return this._Jewel_Icon.Value;
            }
            set
            {
                this._Jewel_Icon.Value = value;
            }
        }

        public override int Jewel_Grade
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Jewel_Slot_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Jewel_Action_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// A float at index 6, sized 4 in __elementSizes like the ints; the generic type argument
        /// must stay float for both get and set.
        /// </summary>
        public override float Jewel_Val
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Jewel_Val_Calculating_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Need_Synthesis_Count
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Synthesis_Cost
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Result_Synthesis_Item_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Jewel_Cost
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override float Power_Value
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }


        /// <summary>
        /// Answers from the tracker alone: true while the child tracker is not dirty.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        /// <summary>
        /// Hands out the ArraySegment given at construction, starting at this object's byteSize int
        /// and spanning byteSize bytes; it is the same view, not a copy.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilding happens when extra fixed bytes exist or the tracker is dirty; otherwise
            // the original bytes are written out unchanged.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                int startOffset = offset;
                // Same 60-byte header reservation as the formatter's Serialize, so both paths
                // produce the same layout.
                offset += 4 + (4 * 14); // int byteSize;int[] _binaryLastIndex;

                // Each fixed field is written by SerializeFixedLength from this segment's state
                // (original bytes, stored last index, extra fixed bytes, tracker) rather than
                // through the property getters.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // The string goes through its CacheSegment, passed by ref so the helper may
                // replace the field.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._Jewel_Icon);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 6, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 9, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 10, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 11, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 12, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // As in the formatter, 12 is recorded as the last index and the byte count is
                // returned.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 12);
            }
            else
            {
                // Neither dirty nor carrying extra bytes: the stored encoding is copied as a
                // whole.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    #endregion

    #region Jewel_Base_TableList

    /// <summary>
    /// Maps Model.Jewel_Base_TableList onto a single variable-length property, DataList at index 0,
    /// holding a List of Jewel_Base_Table.
    /// </summary>
    public class Jewel_Base_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Jewel_Base_TableList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Jewel_Base_TableListFormatter()
        {
        }

        /// <summary>
        /// Null because the encoded size grows with the list's contents.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Jewel_Base_TableList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Same -1 null marker as the other formatters, 4 bytes in total.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            int startOffset = offset;
            // 12-byte header: byteSize, the last index, and one slot for index 0.
            offset += 4 + (4 * 2); // int byteSize;int[] _binaryLastIndex;

            // The whole list is written as one field; how its elements are encoded is left to the
            // formatter the resolver supplies for List<Jewel_Base_Table>.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Jewel_Base_Table>>(ref bytes, startOffset, offset, 0, value.DataList);


            // 0 is the last index because DataList is the only property.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Jewel_Base_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // As with Jewel_Base_Table, the result is a segment over byteSize bytes of the same
            // array, not a decoded list.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Jewel_Base_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Exposes a Jewel_Base_TableList over its serialized bytes, with DataList held in a
    /// CacheSegment.
    /// </summary>
    public class Jewel_Base_TableListObjectSegment<TTypeResolver> : global::Model.Jewel_Base_TableList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The single index holds variable-length data, so its entry is 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        CacheSegment<TTypeResolver, List<global::Model.Jewel_Base_Table>> _DataList;

        public Jewel_Base_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Reads the stored last index right after byteSize, as in the Jewel_Base_Table
            // segment.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Current last index here is 0, matching the one property this class writes.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            // DataList at index 0 is wrapped once at construction, sharing the child tracker.
            this._DataList = new CacheSegment<TTypeResolver, List<global::Model.Jewel_Base_Table>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override List<global::Model.Jewel_Base_Table> DataList
        {
            get
            {
                return this._DataList.Value;
            }
            set
            {
                this._DataList.Value = value;
            }
        }


        /// <summary>
        /// True only while the child tracker is not dirty.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Same rule as the Jewel_Base_Table segment: rebuild when extra fixed bytes exist or
            // the tracker is dirty.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                int startOffset = offset;
                offset += 4 + (4 * 2); // int byteSize;int[] _binaryLastIndex;

                // The list is written from its CacheSegment, passed by ref so the helper may
                // replace the field.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Jewel_Base_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Unchanged data is copied straight from the original bytes.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    #endregion

    #region Jewel_Slot_Base

    /// <summary>
    /// Maps Model.Jewel_Slot_Base onto sixteen int properties, indices 0 to 15.
    /// </summary>
    public class Jewel_Slot_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Jewel_Slot_Base>
        where TTypeResolver : ITypeResolver, new()
    {
        public Jewel_Slot_BaseFormatter()
        {
        }

        /// <summary>
        /// Returns null like the other formatters, so callers size this object from Serialize's
        /// result or the stored byteSize.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Jewel_Slot_Base value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            int startOffset = offset;
            // 4 bytes plus 17 ints, 72 bytes: byteSize, the last index, and one slot for each
            // index 0–15.
            offset += 4 + (4 * 17); // int byteSize;int[] _binaryLastIndex;

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Jewel_Slot_Base_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Hero_Role_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.SubType_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Item_Parts_Idx);
            // From here the six slot pairs alternate: Jewel_Slot_Idx_n at an even index and
            // SlotN_Open_Lv at the next odd one, from 4–5 up to 14–15.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Jewel_Slot_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Slot1_Open_Lv);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Jewel_Slot_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Slot2_Open_Lv);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Jewel_Slot_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Slot3_Open_Lv);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.Jewel_Slot_Idx_4);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.Slot4_Open_Lv);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 12, value.Jewel_Slot_Idx_5);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 13, value.Slot5_Open_Lv);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 14, value.Jewel_Slot_Idx_6);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 15, value.Slot6_Open_Lv);


            // 15 is the last index, matching the sixteen fields written above.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 15);
        }

        public override global::Model.Jewel_Slot_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Returns a Jewel_Slot_BaseObjectSegment built with the caller's tracker over the
            // byteSize bytes starting at offset, in the same array.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Jewel_Slot_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    #endregion
}
