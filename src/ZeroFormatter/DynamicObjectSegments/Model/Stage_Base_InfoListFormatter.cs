/*
 * Converts several model types to and from a binary layout. Each object starts with a 4-byte total
 * size, then a 4-byte last member index, then a table of member slots, followed by the member
 * data. The formatters write a fresh object member by member and write -1 for null. On reading
 * they return a segment subclass that wraps the source bytes instead of copying values out. The
 * segments override the model properties so fields are read from those bytes on demand, record
 * changes through a child DirtyTracker, and on re-serialization either copy their original bytes
 * whole or rebuild the layout.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using System.Collections.Generic;
    using ZeroFormatter;
    using ZeroFormatter.Internal;
    using ZeroFormatter.Segments;

    /// <summary>
    /// Formatter for Stage_Base_InfoList, whose only serialized member is DataList at member index
    /// 0.
    /// </summary>
    public class Stage_Base_InfoListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Stage_Base_InfoList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Stage_Base_InfoListFormatter()
        {
        }

        /// <summary>
        /// Null means no fixed size, since the list makes the encoded length vary; callers must use
        /// the count Serialize returns or the size header.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_Base_InfoList value)
        {
            // A value produced by Deserialize is already a segment over existing bytes, so it
            // serializes itself and can copy those bytes unchanged when nothing was modified.
            var ___seg = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (___seg != null)
            {
                return ___seg.Serialize(ref bytes, offset);
            }
            else if (value == null)
            {
                // Null is stored as the 4-byte value -1 in the size position, which Deserialize
                // tests first; a real object is at least 12 bytes, so the two cannot be confused.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                // startOffset is kept because the header and member slots are filled in relative
                // to it after the member data has been written.
                var startOffset = offset;
                // Reserves 12 bytes of header: 4 for the total size, 4 for the last member index
                // and one 4-byte slot for member 0, that is 8 + 4 × (0 + 1) = 12.
                offset += 12;
                // The helper writes DataList after the header, using member index 0 and
                // startOffset, and returns the bytes it used, which moves offset to the end of the
                // data.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Base_Info>>(ref bytes, startOffset, offset, 0, value.DataList);

                // Completes the header with last index 0; the value it returns is what this method
                // reports as the number of bytes written from startOffset.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }
        public override global::Model.Stage_Base_InfoList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int of an object is its full byte size, so this one read tells both
            // whether the value is null and how long the wrapped range must be.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the 4-byte marker was consumed for null, so byteSize is changed from -1 to
                // 4 and the caller advances past exactly that much.
                byteSize = 4;
                return null;
            }

            // No member is decoded here; the ArraySegment is a view of byteSize bytes from offset
            // in the caller's array, not a copy of them.
            return new Stage_Base_InfoListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Stage_Base_InfoList backed by the deserialized bytes; its IZeroFormatterSegment interface is
    /// what the formatter's Serialize checks for.
    /// </summary>
    public class Stage_Base_InfoListObjectSegment<TTypeResolver> : global::Model.Stage_Base_InfoList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The exact range of this object, from its size header to its last data byte; it is
        /// returned by GetBufferReference and copied whole when nothing changed.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The last member index as stored in the bytes at offset + 4; it is passed to the helper
        /// calls together with each member index.
        /// </summary>
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One fixed byte size per member index; 0 marks DataList as having no fixed size.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        /// <summary>
        /// Holds DataList; it is created over member 0's bytes and is what SerializeCacheSegment
        /// writes back, passed by ref.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Base_Info>> _DataList;

        public Stage_Base_InfoListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var _bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // A child tracker is created so this object's changes are recorded on their own; its
            // IsDirty decides between copying and rebuilding in Serialize. The parameter is
            // reassigned too, so it refers to the child from here on.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref _bytes, originalBytes.Offset + 4);
            // Built from the stored last index and the size table; Serialize rebuilds the bytes
            // whenever this is non-null, even if the tracker is clean.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Member 0's byte range is found through the header and wrapped in a cache tied to the
            // child tracker, so both reading and assigning DataList go through it.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Base_Info>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Stage_Base_Info> DataList
        {
            get
            {
                return this._DataList.Value;
            }
            set
            {
                // Assigning goes through the cache rather than a plain field, so the new list
                // stays with the object that Serialize writes out.
                this._DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            // Only the tracker is consulted here; Serialize additionally rebuilds when
            // __extraFixedBytes is set.
            return !this.__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            // Returns the wrapped range itself, so callers see the same array that was given to
            // Deserialize.
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when extra fixed bytes exist or this object or a child was marked dirty;
            // otherwise the original range is copied unchanged.
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;
                // Here the member comes from the cache segment rather than the model property,
                // passed by ref to the helper.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Base_Info>>(ref targetBytes, startOffset, offset, 0, ref _DataList);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // completely no change(child, this) = can reuse binary
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Stage_Daily_Base_Info, whose single member is the int Meterial_Idx_6 at member
    /// index 0.
    /// </summary>
    public class Stage_Daily_Base_InfoFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Stage_Daily_Base_Info> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Stage_Daily_Base_InfoFormatter()
        {
        }

        public override int? GetLength()
        {
            // Reported as variable even though the only member is a 4-byte int; callers still take
            // the size from Serialize's return value or the size header.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_Daily_Base_Info value)
        {
            var ___seg = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (___seg != null)
            {
                return ___seg.Serialize(ref bytes, offset);
            }
            else if (value == null)
            {
                // Same null marker as the list formatters: -1 in the size position, 4 bytes
                // consumed.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                var startOffset = offset;
                // Same 12-byte header: total size, last index 0 and one slot.
                offset += 12;
                // Writes the 4-byte int after the header, so a freshly written object takes 12 + 4
                // = 16 bytes.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Meterial_Idx_6);

                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }
        public override global::Model.Stage_Daily_Base_Info Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // For a value written by the Serialize above, this size header reads 16.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment reads Meterial_Idx_6 from these bytes when the property is accessed, not
            // here.
            return new Stage_Daily_Base_InfoObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Stage_Daily_Base_Info backed by deserialized bytes; it has no cache field, and its int
    /// property goes straight through the fixed-property helpers.
    /// </summary>
    public class Stage_Daily_Base_InfoObjectSegment<TTypeResolver> : global::Model.Stage_Daily_Base_Info, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// The 4 records that member 0 is a fixed 4-byte value.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4 };


        public Stage_Daily_Base_InfoObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var _bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref _bytes, originalBytes.Offset + 4);
            // No cache is created for a fixed member; this buffer is passed into every get, set
            // and Serialize call for Meterial_Idx_6 instead.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
        }

        public override int Meterial_Idx_6
        {
            get
            {
                // Each read goes to the helper with the original range, member index 0, the stored
                // last index and the extra buffer; no value is kept in a field of this class.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // Writes use the same arguments plus the tracker, so the new value is stored
                // through the helper rather than in a field here.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Same choice as the other segments: rebuild on extra fixed bytes or a dirty tracker,
            // otherwise copy the original range.
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;
                // A fixed-length member is written from the original bytes or the extra buffer,
                // which is why the helper needs both, along with the stored last index and the
                // tracker.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // completely no change(child, this) = can reuse binary
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
    /// <summary>
    /// Formatter for Stage_Daily_Base_InfoList; it has the same layout as the Stage_Base_InfoList
    /// formatter, with a list of Stage_Daily_Base_Info as member 0.
    /// </summary>
    public class Stage_Daily_Base_InfoListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Stage_Daily_Base_InfoList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Stage_Daily_Base_InfoListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_Daily_Base_InfoList value)
        {
            var ___seg = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            // Segments delegate to their own Serialize, which may copy the original bytes without
            // re-encoding the list.
            if (___seg != null)
            {
                return ___seg.Serialize(ref bytes, offset);
            }
            else if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                var startOffset = offset;
                offset += 12;
                // The list is written as one variable-length member; its size returned by the
                // helper is what moves offset forward.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Daily_Base_Info>>(ref bytes, startOffset, offset, 0, value.DataList);

                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }
        public override global::Model.Stage_Daily_Base_InfoList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A -1 here means the stored value was null rather than a size.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps exactly byteSize bytes, so the segment's range ends where the object ends even
            // if the array continues.
            return new Stage_Daily_Base_InfoListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Stage_Daily_Base_InfoList backed by deserialized bytes, with DataList held in a cache
    /// segment like the Stage_Base_InfoList segment.
    /// </summary>
    public class Stage_Daily_Base_InfoListObjectSegment<TTypeResolver> : global::Model.Stage_Daily_Base_InfoList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// 0 marks the list member as having no fixed size.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Daily_Base_Info>> _DataList;

        public Stage_Daily_Base_InfoListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var _bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref _bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // The cache is created once here, so every later get and set of DataList works on this
            // same object.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Daily_Base_Info>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Stage_Daily_Base_Info> DataList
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

        public bool CanDirectCopy()
        {
            // True only while the child tracker reports no change.
            return !this.__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;
                // The cache segment goes in by ref, so the helper works on this field itself.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Daily_Base_Info>>(ref targetBytes, startOffset, offset, 0, ref _DataList);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // completely no change(child, this) = can reuse binary
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Stage_Enemy with 26 members at indexes 0 to 25: Stage_Idx and
    /// Battle_Mode_Type_Idx, then twelve pairs of a string and an int for the monster groups.
    /// </summary>
    public class Stage_EnemyFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Stage_Enemy> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Stage_EnemyFormatter()
        {
        }

        public override int? GetLength()
        {
            // Null because the string members make the encoded length vary.
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_Enemy value)
        {
            var ___seg = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (___seg != null)
            {
                return ___seg.Serialize(ref bytes, offset);
            }
            else if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                var startOffset = offset;
                // 112 = 4 for the size + 4 for the last index + 26 slots × 4 bytes.
                offset += 112;
                // Members are written in index order, and the number passed decides which slot
                // records each one's position; reordering these lines without renumbering would
                // put members in the wrong slots.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Stage_Idx);
                // Battle_Mode_Type_Idx is a byte member, so it advances offset by the size the
                // byte formatter reports.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, byte>(ref bytes, startOffset, offset, 1, value.Battle_Mode_Type_Idx);
                // From here the members alternate: even indexes 2 to 24 are string Expose members,
                // odd indexes 3 to 25 are int Idx members.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 2, value.Monster_Group_Expose_1);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Monster_Group_Idx_1);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 4, value.Monster_Group_Expose_2);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Monster_Group_Idx_2);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 6, value.Monster_Group_Expose_3);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Monster_Group_Idx_3);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 8, value.Monster_Group_Expose_4);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Monster_Group_Idx_4);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 10, value.Monster_Group_Expose_5);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.Monster_Group_Idx_5);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 12, value.Monster_Group_Expose_6);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 13, value.Monster_Group_Idx_6);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 14, value.Monster_Group_Expose_7);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 15, value.Monster_Group_Idx_7);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 16, value.Monster_Group_Expose_8);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 17, value.Monster_Group_Idx_8);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 18, value.Monster_Group_Expose_9);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 19, value.Monster_Group_Idx_9);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 20, value.Monster_Group_Expose_10);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 21, value.Monster_Group_Idx_10);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 22, value.Monster_Group_Expose_11);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 23, value.Monster_Group_Idx_11);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 24, value.Monster_Group_Expose_12);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 25, value.Monster_Group_Idx_12);

                // The last index 25 must equal the highest index written above; adding or removing
                // a member means changing 112, this value and the numbering together.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 25);
            }
        }
        public override global::Model.Stage_Enemy Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The same size header as the other formatters, with -1 meaning null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps byteSize bytes from offset without decoding; the members are read later
            // through the segment.
            return new Stage_EnemyObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
