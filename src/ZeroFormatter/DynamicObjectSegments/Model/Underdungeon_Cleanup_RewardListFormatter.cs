/*
 * Provides binary formatters and buffer-backed segment types for a set of model classes in
 * ZeroFormatter's object layout. Each formatter's Serialize does one of three things. It hands an
 * existing segment back to that segment, writes a -1 null marker, or writes an 8-byte header, then
 * one 4-byte index slot per member, then the member data. Deserialize reads only the size and
 * wraps those bytes in the matching ObjectSegment, whose property overrides read and write the
 * buffer through ObjectSegmentHelper and CacheSegment. Each segment holds a child DirtyTracker;
 * its own Serialize copies the original bytes unchanged when nothing was edited and no extra fixed
 * bytes exist, and rebuilds the layout otherwise.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for a model whose only member, at index 0, is a list of
    /// Underdungeon_Cleanup_Reward; the list's size varies, so the encoded size depends on its
    /// contents.
    /// </summary>
    public class Underdungeon_Cleanup_RewardListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Underdungeon_Cleanup_RewardList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Underdungeon_Cleanup_RewardListFormatter()
        {
        }

        /// <summary>
        /// Null means no fixed width is declared; callers use the count Serialize returns and the
        /// byteSize Deserialize reports.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// Returns the number of bytes written from offset; bytes is passed by ref, so a callee may
        /// replace the array reference.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_Cleanup_RewardList value)
        {
            // A value that came from Deserialize is already a segment and serializes itself, which
            // lets an unedited object be copied byte for byte instead of re-encoded.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is encoded as a size field of -1 and takes exactly 4 bytes; Deserialize checks
            // for the same marker.
            if (object.ReferenceEquals(value, null))
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4; // byteSize
            }

            // The start is kept so the helpers can record member positions in the index table and
            // the header can be filled in last.
            var __startOffset = offset;

            // Skips the 8-byte header (size and last index) plus one 4-byte slot per member; with
            // one member that is 12 bytes, so the list data starts at start + 12.
            offset += 8 + 1 * 4;

            // Writes the list with the resolver's formatter at the current offset, records its
            // position in slot 0, and returns the bytes it used.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Cleanup_Reward>>(ref bytes, __startOffset, offset, 0, value.DataList);
            // Fills in the header with last index 0 and the total size (offset minus start), which
            // is also returned as the byte count.
            return ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        /// <summary>
        /// The leading int is the size of the whole object (header, table and data), so byteSize
        /// also tells the caller how far to advance.
        /// </summary>
        public override global::Model.Underdungeon_Cleanup_RewardList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // A size of -1 is the null marker; only the 4 marker bytes are reported as consumed.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // No member is decoded here; the segment wraps byteSize bytes of the same array, so
            // later changes to that region are visible through the returned object.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Underdungeon_Cleanup_RewardListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Buffer-backed subclass of the model, returned by Deserialize; its DataList override works
    /// through the wrapped bytes and a CacheSegment.
    /// </summary>
    public class Underdungeon_Cleanup_RewardListObjectSegment<TTypeResolver> : global::Model.Underdungeon_Cleanup_RewardList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The exact byte range this object was read from; DirectCopyAll reuses it unchanged when
        /// no rebuild is needed.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// A child of the tracker given to the constructor, so edits are tracked per object and
        /// checked by CanDirectCopy and Serialize.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Highest member index stored in the encoded data, read from the second header int; the
        /// helpers compare it with this type's own last index.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Produced by CreateExtraFixedBytes from the element sizes; while it is not null,
        /// Serialize always takes the rebuild path, even if nothing is dirty.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Holds DataList over the bytes of slot 0; both get and set go through its Value.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Cleanup_Reward>> _DataList;

        /// <summary>
        /// Byte width per member index as passed to the helpers; 0 marks a variable-length member,
        /// here the list at index 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        /// <summary>
        /// Only the header is read here; member data stays in the buffer.
        /// </summary>
        public Underdungeon_Cleanup_RewardListObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is reassigned too, so any later use of dirtyTracker in this
            // constructor sees the child tracker and not the caller's.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Offset + 4 skips the size int and reads the last-index int that WriteSize stored in
            // the header.
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);

            // The 0 is this type's own last member index; it is set against the encoded last index
            // read just above.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
            // GetSegment finds slot 0's bytes through the index table, bounded by the encoded last
            // index, and the CacheSegment wraps them with the child tracker.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Cleanup_Reward>>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Assigning a new list stores it in the CacheSegment, and the rebuild path of Serialize
        /// writes it from there.
        /// </summary>
        public override System.Collections.Generic.List<global::Model.Underdungeon_Cleanup_Reward> DataList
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
        /// True only while the child tracker reports no edit; Serialize also checks
        /// __extraFixedBytes before it copies directly.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original range itself, not a copy, so the caller shares the underlying
        /// array.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Either rebuilds the full layout into targetBytes or copies the original range; both
        /// paths return the number of bytes written.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when extra fixed bytes exist or an edit was tracked; otherwise the stored
            // bytes are still an exact encoding of this object.
            if (__extraFixedBytes != null || __tracker.IsDirty == true)
            {
                var __startOffset = offset;
                // Uses the same 12-byte header and table as the formatter, so both paths yield the
                // same layout.
                offset += 8 + 1 * 4;

                // Writes DataList from the CacheSegment into slot 0; the field is passed by ref,
                // so the helper may update it.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Cleanup_Reward>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                // Copies the whole original range to offset unchanged and returns the count
                // written.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
#pragma warning disable 219, 232

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for a model with four int members at indexes 0 to 3; GetLength still returns null,
    /// so callers take sizes from Serialize and Deserialize.
    /// </summary>
    public class Underdungeon_Clear_RewardFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Underdungeon_Clear_Reward>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Underdungeon_Clear_RewardFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_Clear_Reward value)
        {
            // An existing segment writes itself, which allows a direct copy when it is unedited.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is the -1 marker, 4 bytes long, matching the check in Deserialize.
            if (object.ReferenceEquals(value, null))
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4; // byteSize
            }

            var __startOffset = offset;
            // 8 header bytes plus 4 slots of 4 bytes is 24, so Stage_Idx's data starts at start +
            // 24.
            offset += 8 + 4 * 4;

            // Members are written in index order 0 to 3, each recording its position in the
            // matching slot; the index arguments must match those used by the segment's
            // properties.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Stage_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 1, value.Reward_Order);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 2, value.Clear_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 3, value.Clear_Item_Cnt);
            // The header records 3 as the last index, the value the segment constructor later
            // reads back at offset + 4.
            return ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 3);
        }

        public override global::Model.Underdungeon_Clear_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The size covers the whole object; byteSize tells the caller how far to advance.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            // A -1 size is the null marker; only its 4 bytes are consumed.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps the bytes in place; every int property of the result reads the buffer through
            // the helper.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Underdungeon_Clear_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Segment for the four-int model; none of its members is cached in a field, so each getter
    /// reads through the helper and each setter writes through it with the tracker.
    /// </summary>
    public class Underdungeon_Clear_RewardObjectSegment<TTypeResolver> : global::Model.Underdungeon_Clear_Reward, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The byte range this object was read from, reused by DirectCopyAll.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker that records edits for CanDirectCopy and Serialize.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Encoded last member index, set against this type's last index 3.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Extra bytes from CreateExtraFixedBytes; while not null, Serialize always rebuilds.
        /// </summary>
        readonly byte[] __extraFixedBytes;


        /// <summary>
        /// Every member is a 4-byte int, so all four are fixed-size and use Get/SetFixedProperty
        /// instead of CacheSegment.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4 };

        public Underdungeon_Clear_RewardObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is reassigned to the child tracker as well as the field.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Reads the last-index int that follows the size int in the header.
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);

            // 3 is this type's last member index, passed with the element sizes to the helper.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 3, __elementSizes);
        }

        /// <summary>
        /// Index 0; the helper receives the original bytes, the encoded last index and the extra
        /// fixed bytes, and reads the value from them.
        /// </summary>
        public override int Stage_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                // The value goes through the helper with the tracker, not into a field of the base
                // class.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Index 1, with the same helper calls as Stage_Idx.
        /// </summary>
        public override int Reward_Order
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Index 2, with the same helper calls as Stage_Idx.
        /// </summary>
        public override int Clear_Item_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Index 3, the last index recorded in the header.
        /// </summary>
        public override int Clear_Item_Cnt
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, this.__binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// True only while no edit has been tracked; Serialize also checks __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original range, not a copy.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Rebuilds into targetBytes or copies the original bytes; both return bytes written.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when extra fixed bytes exist or the tracker is dirty.
            if (__extraFixedBytes != null || __tracker.IsDirty == true)
            {
                var __startOffset = offset;
                // The same 24-byte header and table as the formatter writes.
                offset += 8 + 4 * 4;

                // Each call writes one int from the original bytes or extra fixed bytes into the
                // slot for its index, in order 0 to 3.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 2, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 3, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // The header takes last index 3 and the total size, which is returned.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 3);
            }
            else
            {
                // Unedited and with no extra bytes: the original range is copied unchanged.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
#pragma warning restore 219, 232

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for a model whose only member, at index 0, is a list of Underdungeon_Clear_Reward;
    /// it follows the same layout as the Cleanup list formatter.
    /// </summary>
    public class Underdungeon_Clear_RewardListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Underdungeon_Clear_RewardList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Underdungeon_Clear_RewardListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_Clear_RewardList value)
        {
            // A segment from Deserialize serializes itself and may copy its bytes directly.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is written as the 4-byte -1 marker.
            if (object.ReferenceEquals(value, null))
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4; // byteSize
            }

            var __startOffset = offset;

            // Header plus one slot: 8 + 4 = 12 bytes before the list data.
            offset += 8 + 1 * 4;

            // The list goes through the resolver's formatter into slot 0, and each element is
            // encoded by the Clear_Reward formatter above if the resolver picks it.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Clear_Reward>>(ref bytes, __startOffset, offset, 0, value.DataList);
            // Writes the size and last index 0 into the header and returns the size.
            return ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        public override global::Model.Underdungeon_Clear_RewardList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the full object size from the first int.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // The -1 marker means null, and 4 bytes are consumed.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps the bytes in place without decoding the list.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Underdungeon_Clear_RewardListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Segment for the Clear_Reward list model; DataList goes through a CacheSegment over slot 0.
    /// </summary>
    public class Underdungeon_Clear_RewardListObjectSegment<TTypeResolver> : global::Model.Underdungeon_Clear_RewardList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// CacheSegment holding DataList; Serialize writes from it on the rebuild path.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Clear_Reward>> _DataList;

        /// <summary>
        /// A single variable-length member, marked by size 0.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        public Underdungeon_Clear_RewardListObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Both the field and the parameter now refer to the child tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Encoded last index, read after the size int.
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);

            // 0 is this type's last member index.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
            // Locates slot 0's bytes through the index table and wraps them with the child
            // tracker.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Clear_Reward>>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, this.__tracker));
        }

        public override System.Collections.Generic.List<global::Model.Underdungeon_Clear_Reward> DataList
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
        /// True only while no edit is tracked.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original range, not a copy.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when extra fixed bytes exist or an edit was tracked.
            if (__extraFixedBytes != null || __tracker.IsDirty == true)
            {
                var __startOffset = offset;
                // The same 12-byte header and table as the formatter writes.
                offset += 8 + 1 * 4;

                // Writes DataList from the CacheSegment into slot 0.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Clear_Reward>>(ref targetBytes, __startOffset, offset, 0, ref _DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                // Copies the original range unchanged.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
#pragma warning disable 219, 232

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for a model with 11 members: ints at even indexes 0 to 10 and strings at odd
    /// indexes 1 to 9.
    /// </summary>
    public class Underdungeon_EnemyFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Underdungeon_Enemy>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Underdungeon_EnemyFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_Enemy value)
        {
            // An existing segment writes itself.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is written as the 4-byte -1 marker.
            if (object.ReferenceEquals(value, null))
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4; // byteSize
            }

            var __startOffset = offset;
            // 8 header bytes plus 11 slots of 4 bytes is 52, so Stage_Idx's data starts at start +
            // 52.
            offset += 8 + 11 * 4;

            // Index order must match the segment: ints at even slots, strings at odd slots.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Stage_Idx);
            // Strings have variable length, so the offsets of the following members depend on this
            // value.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 1, value.Monster_Group_Expose_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 2, value.Monster_Group_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 3, value.Monster_Group_Expose_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 4, value.Monster_Group_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 5, value.Monster_Group_Expose_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 6, value.Monster_Group_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 7, value.Monster_Group_Expose_4);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 8, value.Monster_Group_Idx_4);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 9, value.Monster_Group_Expose_5);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 10, value.Monster_Group_Idx_5);
            // The header records last index 10 and the total size, which is returned.
            return ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 10);
        }

        public override global::Model.Underdungeon_Enemy Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the full object size.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            // The -1 marker means null, and 4 bytes are consumed.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps the bytes in place; strings are read through CacheSegments and ints through
            // the helper.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Underdungeon_EnemyObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Segment for the 11-member model: five string members use CacheSegment fields and six int
    /// members are read and written through ObjectSegmentHelper.
    /// </summary>
    public class Underdungeon_EnemyObjectSegment<TTypeResolver> : global::Model.Underdungeon_Enemy, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// One CacheSegment per string member, over odd slots 1, 3, 5, 7 and 9; the even int slots
        /// have no field.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_1;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_2;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_3;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_4;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Monster_Group_Expose_5;

        /// <summary>
        /// Widths alternate 4 and 0 to match the int/string order, 11 entries for indexes 0 to 10.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4 };

        public Underdungeon_EnemyObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker is shared by the field, the parameter and every CacheSegment built
            // below.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Encoded last index, read after the size int.
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);

            // 10 is this type's last member index.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 10, __elementSizes);
            // Each GetSegment index must match the string member's slot: 1 here, then 3, 5, 7 and
            // 9.
            this._Monster_Group_Expose_1 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 1, this.__binaryLastIndex, this.__tracker));
            this._Monster_Group_Expose_2 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 3, this.__binaryLastIndex, this.__tracker));
            this._Monster_Group_Expose_3 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 5, this.__binaryLastIndex, this.__tracker));
            this._Monster_Group_Expose_4 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 7, this.__binaryLastIndex, this.__tracker));
            this._Monster_Group_Expose_5 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 9, this.__binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Int at index 0, read and written through the helper.
        /// </summary>
        public override int Stage_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// String at index 1, held in its CacheSegment.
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

        /// <summary>
        /// Int at index 2; the helper takes the index, the encoded last index and the extra fixed
        /// bytes.
        /// </summary>
        public override int Monster_Group_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// String at index 3.
        /// </summary>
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

        /// <summary>
        /// Int at index 4.
        /// </summary>
        public override int Monster_Group_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, this.__binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// String at index 5.
        /// </summary>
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

        /// <summary>
        /// Int at index 6.
        /// </summary>
        public override int Monster_Group_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, this.__binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// String at index 7.
        /// </summary>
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

        /// <summary>
        /// Int at index 8.
        /// </summary>
        public override int Monster_Group_Idx_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, this.__binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// String at index 9.
        /// </summary>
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

        /// <summary>
        /// Int at index 10, the last index recorded in the header.
        /// </summary>
        public override int Monster_Group_Idx_5
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, this.__binaryLastIndex, __extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// True only while no edit is tracked.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original range, not a copy.
        /// </summary>
        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when extra fixed bytes exist or an edit was tracked.
            if (__extraFixedBytes != null || __tracker.IsDirty == true)
            {
                var __startOffset = offset;
                // The same 52-byte header and table as the formatter writes.
                offset += 8 + 11 * 4;

                // Int slots are written with SerializeFixedLength from the original or extra
                // bytes; string slots are written from their CacheSegments, in index order 0 to
                // 10.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 1, ref _Monster_Group_Expose_1);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 2, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 3, ref _Monster_Group_Expose_2);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 4, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 5, ref _Monster_Group_Expose_3);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 6, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 7, ref _Monster_Group_Expose_4);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 8, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __startOffset, offset, 9, ref _Monster_Group_Expose_5);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 10, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Writes last index 10 and the total size, and returns the size.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 10);
            }
            else
            {
                // Copies the original range unchanged.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
#pragma warning restore 219, 232

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for a model whose only member, at index 0, is a list of Underdungeon_Enemy; it
    /// uses the same layout as the other list formatters.
    /// </summary>
    public class Underdungeon_EnemyListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Underdungeon_EnemyList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Underdungeon_EnemyListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_EnemyList value)
        {
            // A segment from Deserialize serializes itself.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is written as the 4-byte -1 marker.
            if (object.ReferenceEquals(value, null))
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4; // byteSize
            }

            var __startOffset = offset;

            // Header plus one slot: 12 bytes before the list data.
            offset += 8 + 1 * 4;

            // The list goes through the resolver's formatter into slot 0.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Enemy>>(ref bytes, __startOffset, offset, 0, value.DataList);
            // Writes the size and last index 0, and returns the size.
            return ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        public override global::Model.Underdungeon_EnemyList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the full object size from the first int.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // The -1 marker means null, and 4 bytes are consumed.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps byteSize bytes of the same array in an Underdungeon_EnemyListObjectSegment
            // without decoding them.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Underdungeon_EnemyListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
