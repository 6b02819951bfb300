/*
 * Provides views over serialized game-table records without copying them. Each formatter writes a
 * record as a header (total size, last member index, one offset slot per member) followed by its
 * members. On reading, the formatter wraps the bytes in a matching object segment instead of
 * decoding every member at once. Each segment overrides the model's properties: fixed-size Int32
 * members are read from and written into the original buffer through ObjectSegmentHelper, while
 * list and string members go through a CacheSegment. Each segment owns a child DirtyTracker; its
 * Serialize copies the original slice unchanged when nothing is dirty and no extra fixed bytes
 * exist, and otherwise rebuilds the record member by member. A null record is a lone 4-byte -1 in
 * both directions.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter
{
    namespace DynamicObjectSegments.Model
    {
        /// <summary>
        /// Segment for a record whose only member, index 0, is the variable-length DataList; it
        /// keeps a view of a slice of a larger array rather than copying that slice when
        /// constructed.
        /// </summary>
        public class Shop_Base_InfoListObjectSegment<TTypeResolver> : global::Model.Shop_Base_InfoList, ZeroFormatter.Segments.IZeroFormatterSegment
            where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {
            /// <summary>
            /// This record's slice: Offset points at the 4-byte total size, and the 4-byte last
            /// member index follows it at Offset + 4.
            /// </summary>
            readonly System.ArraySegment<byte> __originalBytes;
            /// <summary>
            /// Child tracker shared with the cache segment; once it reports dirty, Serialize
            /// rebuilds instead of copying.
            /// </summary>
            readonly ZeroFormatter.DirtyTracker __tracker;
            /// <summary>
            /// Highest member index found in the stored bytes, read from data rather than assumed,
            /// so it may differ from this type's own last index of 0.
            /// </summary>
            readonly int __binaryLastIndex;
            /// <summary>
            /// Built from the stored last index, this type's last index and __elementSizes; any
            /// non-null value forces Serialize onto the rebuild path even when nothing is dirty.
            /// </summary>
            readonly byte[] __extraFixedBytes;
            /// <summary>
            /// Byte width per member index, where 0 marks a variable-length member; the single
            /// entry here is the list.
            /// </summary>
            private static readonly int[] __elementSizes = new int[] { 0 };
            /// <summary>
            /// Wraps the list's stored segment; both property accessors and the rebuild path go
            /// through it rather than through the raw bytes.
            /// </summary>
            ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Shop_Base_Info>> _DataList;

            /// <summary>
            /// Precondition: originalBytes must start at this record's size field and hold at least
            /// 8 bytes, because the last index is read at Offset + 4.
            /// </summary>
            public Shop_Base_InfoListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
            {
                // The underlying array is read with absolute positions, which is why Offset is
                // added to each read below.
                var bytes = originalBytes.Array;

                this.__originalBytes = originalBytes;
                // The parameter is reassigned as well, so every later use in this constructor sees
                // the child and not the caller's tracker.
                this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                // Last index 0 is passed here because DataList is this type's only member.
                this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

                // Member 0 is located using the stored last index, and the same child tracker is
                // handed to both the inner segment and the cache.
                this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Shop_Base_Info>>(__tracker, ObjectSegmentHelper.GetSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Shop_Base_Info>>(originalBytes, 0, __binaryLastIndex, __tracker));
            }

            /// <summary>
            /// Neither accessor touches __originalBytes directly; reads and assignments both pass
            /// through _DataList.
            /// </summary>
            public override System.Collections.Generic.List<global::Model.Shop_Base_Info> DataList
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
            /// True only while the child tracker reports no change; __extraFixedBytes is not
            /// checked here, but Serialize tests it separately.
            /// </summary>
            public bool CanDirectCopy()
            {
                return !__tracker.IsDirty;
            }

            /// <summary>
            /// Returns the stored slice itself, not a copy, so it stays tied to the source array.
            /// </summary>
            public System.ArraySegment<byte> GetBufferReference()
            {
                return __originalBytes;
            }

            /// <summary>
            /// Returns the number of bytes written at offset; targetBytes is passed by ref so the
            /// helpers can replace it with a larger array.
            /// </summary>
            public int Serialize(ref byte[] targetBytes, int offset)
            {
                // Start of this record, kept so member offsets and the final size can be written
                // relative to it.
                var __pos = offset;
                // Rebuild when extra fixed bytes exist or anything changed; otherwise the original
                // slice is copied byte for byte.
                if (__extraFixedBytes != null || __tracker.IsDirty)
                {
                    // Reserves the header: 4 bytes of size, 4 bytes of last index and one 4-byte
                    // offset slot for member 0, so 8 + 4 × 1 = 12.
                    offset += 12;
                    // Writes member 0 right after the header, records its position in slot 0
                    // relative to __pos, and advances offset by its length.
                    offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Shop_Base_Info>>(ref targetBytes, __pos, offset, 0, ref _DataList);


                    // Fills the size and last index 0 into the header at __pos; the count it
                    // returns becomes this method's result.
                    return ObjectSegmentHelper.WriteSize(ref targetBytes, __pos, offset, 0);
                }
                else
                {
                    // Unchanged path: the whole original slice, header included, is placed into
                    // targetBytes at offset.
                    return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                }
            }
        }

        /// <summary>
        /// Formatter for a record of four Int32 members; Deserialize returns a
        /// Slate_Slot_Base_TableObjectSegment over the input bytes.
        /// </summary>
        public class Slate_Slot_Base_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Slate_Slot_Base_Table>
        where TTypeResolver : ITypeResolver, new()
        {
            public Slate_Slot_Base_TableFormatter()
            {
            }

            /// <summary>
            /// Null signals a variable-length encoding, so callers cannot reserve a fixed width for
            /// this type.
            /// </summary>
            public override int? GetLength()
            {
                return null;
            }

            public override int Serialize(ref byte[] bytes, int offset, global::Model.Slate_Slot_Base_Table value)
            {
                // A value produced by Deserialize is already a segment and serializes itself,
                // which lets it copy unchanged bytes directly.
                var segment = value as IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
                else
                {
                    // Null is written as a lone -1 in the size field, and Deserialize maps that
                    // marker back to null.
                    if (value == null)
                    {
                        BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    // The header for last index 3 takes 8 + 4 × 4 = 24 bytes before the first
                    // member.
                    var __pos = offset;
                    offset += 24;
                    // Each call writes one member through the resolver's formatter at the current
                    // offset, records its position in that index's slot and returns its length.
                    // With four 4-byte Int32s, a full record is 24 + 16 = 40 bytes.
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, __pos, offset, 0, value.Slate_Slot_Idx);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, __pos, offset, 1, value.Slate_Slot_Type_Idx);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, __pos, offset, 2, value.Slate_Slot_Open_Level);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, __pos, offset, 3, value.Slate_Slot_Unlock_Cost);


                    // The last index written here, 3, has to match the highest index serialized
                    // above.
                    return ObjectSegmentHelper.WriteSize(ref bytes, __pos, offset, 3);
                }
            }

            /// <summary>
            /// The size field is read first so that byteSize can tell the caller how far to advance
            /// past this record.
            /// </summary>
            public override global::Model.Slate_Slot_Base_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
            {
                byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
                // The null marker occupies only its own 4 bytes, so byteSize is reset from -1 to
                // 4.
                if (byteSize == -1)
                {
                    byteSize = 4;
                    return null;
                }

                // The segment receives a view of bytes rather than a copy; its getters read from
                // this same array range for as long as it is used.
                return new ZeroFormatter.DynamicObjectSegments.Model.Slate_Slot_Base_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            }
        }

        /// <summary>
        /// View over a stored record with four fixed Int32 members at indexes 0 to 3; none of them
        /// is decoded into a field.
        /// </summary>
        public class Slate_Slot_Base_TableObjectSegment<TTypeResolver> : global::Model.Slate_Slot_Base_Table, ZeroFormatter.Segments.IZeroFormatterSegment
               where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {
            readonly System.ArraySegment<byte> __originalBytes;
            readonly ZeroFormatter.DirtyTracker __tracker;
            readonly int __binaryLastIndex;
            readonly byte[] __extraFixedBytes;
            /// <summary>
            /// Four 4-byte widths, passed to CreateExtraFixedBytes together with last index 3.
            /// </summary>
            private static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4 };

            public Slate_Slot_Base_TableObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
            {
                var bytes = originalBytes.Array;

                this.__originalBytes = originalBytes;
                this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                // Compared against this type's last index 3; a non-null result makes Serialize
                // rebuild rather than copy.
                this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 3, __elementSizes);

            }

            /// <summary>
            /// Index 0 is fetched from the buffers on every read and never kept in a field; the
            /// setter receives __tracker so the change can be recorded.
            /// </summary>
            public override System.Int32 Slate_Slot_Idx
            {
                get
                {
                    return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
                }
                set
                {
                    ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                }
            }

            /// <summary>
            /// Same pattern at index 1; this index must stay equal to the slot the formatter writes
            /// this member into.
            /// </summary>
            public override System.Int32 Slate_Slot_Type_Idx
            {
                get
                {
                    return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
                }
                set
                {
                    ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                }
            }

            /// <summary>
            /// Index 2 here matches the third SerializeFromFormatter call in the formatter.
            /// </summary>
            public override System.Int32 Slate_Slot_Open_Level
            {
                get
                {
                    return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
                }
                set
                {
                    ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                }
            }

            /// <summary>
            /// Index 3 is also the last index that both Serialize paths write into the header.
            /// </summary>
            public override System.Int32 Slate_Slot_Unlock_Cost
            {
                get
                {
                    return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
                }
                set
                {
                    ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                }
            }

            /// <summary>
            /// A false result does not by itself mean the record changed size; only the tracker's
            /// state is consulted.
            /// </summary>
            public bool CanDirectCopy()
            {
                return !__tracker.IsDirty;
            }

            public System.ArraySegment<byte> GetBufferReference()
            {
                return __originalBytes;
            }

            /// <summary>
            /// Rebuild path: each fixed member is taken from wherever its current value lives and
            /// laid out again behind a fresh 24-byte header.
            /// </summary>
            public int Serialize(ref byte[] targetBytes, int offset)
            {
                var __pos = offset;
                if (__extraFixedBytes != null || __tracker.IsDirty)
                {
                    offset += 24;
                    // The original slice, the extra buffer and the stored last index are all
                    // handed over so the helper can source member 0 correctly whether or not it
                    // was set.
                    offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __pos, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __pos, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __pos, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __pos, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);


                    // Writes size and last index 3 at __pos; for four Int32s the result is 40.
                    return ObjectSegmentHelper.WriteSize(ref targetBytes, __pos, offset, 3);
                }
                else
                {
                    // Nothing changed and no extra fixed bytes were needed, so the stored
                    // 40-byte-or-so slice is copied as a whole.
                    return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                }
            }
        }

        /// <summary>
        /// Formatter for the slot-table list wrapper, whose only member is DataList at index 0.
        /// </summary>
        public class Slate_Slot_Base_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Slate_Slot_Base_TableList>
        where TTypeResolver : ITypeResolver, new()
        {
            public Slate_Slot_Base_TableListFormatter()
            {
            }

            public override int? GetLength()
            {
                return null;
            }

            public override int Serialize(ref byte[] bytes, int offset, global::Model.Slate_Slot_Base_TableList value)
            {
                // A previously deserialized wrapper serializes itself, so an untouched list can be
                // copied without being re-encoded.
                var segment = value as IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
                else
                {
                    // The null wrapper and a wrapper holding a null list are encoded differently:
                    // only the wrapper itself gets the -1 marker here.
                    if (value == null)
                    {
                        BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    // Header for last index 0: 8 + 4 = 12 bytes.
                    var __pos = offset;
                    offset += 12;
                    // The list's length depends on its contents, so offset only moves on by what
                    // the list formatter reports.
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Slate_Slot_Base_Table>>(ref bytes, __pos, offset, 0, value.DataList);


                    // Last index 0 matches the single slot reserved above.
                    return ObjectSegmentHelper.WriteSize(ref bytes, __pos, offset, 0);
                }
            }

            public override global::Model.Slate_Slot_Base_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
            {
                // byteSize comes from the record's own size field and covers the header plus the
                // list.
                byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
                if (byteSize == -1)
                {
                    byteSize = 4;
                    return null;
                }

                // The wrapper is built on the same array; no bytes are copied here.
                return new ZeroFormatter.DynamicObjectSegments.Model.Slate_Slot_Base_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            }
        }

        /// <summary>
        /// Segment for the slot-table list wrapper; it has the same structure as the shop list
        /// segment at the top, but with a different element type.
        /// </summary>
        public class Slate_Slot_Base_TableListObjectSegment<TTypeResolver> : global::Model.Slate_Slot_Base_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
            where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {
            readonly System.ArraySegment<byte> __originalBytes;
            readonly ZeroFormatter.DirtyTracker __tracker;
            readonly int __binaryLastIndex;
            readonly byte[] __extraFixedBytes;
            /// <summary>
            /// A single width of 0, because the only member is a variable-length list.
            /// </summary>
            private static readonly int[] __elementSizes = new int[] { 0 };
            ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Slate_Slot_Base_Table>> _DataList;

            public Slate_Slot_Base_TableListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
            {
                var bytes = originalBytes.Array;

                this.__originalBytes = originalBytes;
                // The child tracker is created once per segment, so each deserialized wrapper
                // tracks changes separately from its parent.
                this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                // This type's last index is 0, so any stored record with a higher last index is
                // still read using slot 0 only.
                this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

                // The inner list segment and the cache share __tracker, so a change at either
                // level affects CanDirectCopy here.
                this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Slate_Slot_Base_Table>>(__tracker, ObjectSegmentHelper.GetSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Slate_Slot_Base_Table>>(originalBytes, 0, __binaryLastIndex, __tracker));
            }

            /// <summary>
            /// Assigning a new list goes into _DataList; the original bytes are left untouched
            /// until Serialize rebuilds.
            /// </summary>
            public override System.Collections.Generic.List<global::Model.Slate_Slot_Base_Table> DataList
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
            /// This does not consult __extraFixedBytes; Serialize does so before choosing to copy.
            /// </summary>
            public bool CanDirectCopy()
            {
                return !__tracker.IsDirty;
            }

            public System.ArraySegment<byte> GetBufferReference()
            {
                return __originalBytes;
            }

            /// <summary>
            /// Either path returns the byte count written at offset.
            /// </summary>
            public int Serialize(ref byte[] targetBytes, int offset)
            {
                var __pos = offset;
                if (__extraFixedBytes != null || __tracker.IsDirty)
                {
                    // Reserves 12 header bytes before the list, exactly as the formatter's plain
                    // path does.
                    offset += 12;
                    // The cache segment is passed by ref, as the helper's signature requires.
                    offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Slate_Slot_Base_Table>>(ref targetBytes, __pos, offset, 0, ref _DataList);


                    return ObjectSegmentHelper.WriteSize(ref targetBytes, __pos, offset, 0);
                }
                else
                {
                    // The copy includes the stored header, so its size field and last index are
                    // preserved unchanged.
                    return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                }
            }
        }

        /// <summary>
        /// Formatter for a two-Int32 record with members at indexes 0 and 1.
        /// </summary>
        public class Slate_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Slate_Table>
        where TTypeResolver : ITypeResolver, new()
        {
            public Slate_TableFormatter()
            {
            }

            public override int? GetLength()
            {
                return null;
            }

            public override int Serialize(ref byte[] bytes, int offset, global::Model.Slate_Table value)
            {
                // A segment from Deserialize takes this branch and may skip re-encoding entirely.
                var segment = value as IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
                else
                {
                    // Null is written as the 4-byte -1 marker and nothing else.
                    if (value == null)
                    {
                        BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    // Header for last index 1: 8 + 4 × 2 = 16 bytes.
                    var __pos = offset;
                    offset += 16;
                    // Slate_Idx goes in slot 0 and Slate_Open_Cost in slot 1; each adds 4, so a
                    // full record is 16 + 8 = 24 bytes.
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, __pos, offset, 0, value.Slate_Idx);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, __pos, offset, 1, value.Slate_Open_Cost);


                    // Last index 1 here must match the highest index serialized above.
                    return ObjectSegmentHelper.WriteSize(ref bytes, __pos, offset, 1);
                }
            }

            public override global::Model.Slate_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
            {
                // A -1 in the size field is treated as null rather than as a length.
                byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
                if (byteSize == -1)
                {
                    byteSize = 4;
                    return null;
                }

                // The segment reads its two members lazily from this array range.
                return new ZeroFormatter.DynamicObjectSegments.Model.Slate_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            }
        }

        /// <summary>
        /// View over a two-Int32 record; both members are read from and written to the buffers
        /// through ObjectSegmentHelper.
        /// </summary>
        public class Slate_TableObjectSegment<TTypeResolver> : global::Model.Slate_Table, ZeroFormatter.Segments.IZeroFormatterSegment
               where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {
            readonly System.ArraySegment<byte> __originalBytes;
            readonly ZeroFormatter.DirtyTracker __tracker;
            readonly int __binaryLastIndex;
            readonly byte[] __extraFixedBytes;
            /// <summary>
            /// Two 4-byte widths matching indexes 0 and 1.
            /// </summary>
            private static readonly int[] __elementSizes = new int[] { 4, 4 };

            public Slate_TableObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
            {
                var bytes = originalBytes.Array;

                this.__originalBytes = originalBytes;
                this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                // Built from the stored last index against this type's last index 1.
                this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 1, __elementSizes);

            }

            /// <summary>
            /// Index 0 is read through the helper on every access; the stored last index is passed
            /// so the helper knows whether slot 0 exists in the original bytes.
            /// </summary>
            public override System.Int32 Slate_Idx
            {
                get
                {
                    return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
                }
                set
                {
                    ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                }
            }

            /// <summary>
            /// Index 1 is the last member, and the setter receives __tracker just as the one at
            /// index 0 does.
            /// </summary>
            public override System.Int32 Slate_Open_Cost
            {
                get
                {
                    return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
                }
                set
                {
                    ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                }
            }

            /// <summary>
            /// Reports only the tracker's dirty state.
            /// </summary>
            public bool CanDirectCopy()
            {
                return !__tracker.IsDirty;
            }

            public System.ArraySegment<byte> GetBufferReference()
            {
                return __originalBytes;
            }

            /// <summary>
            /// Chooses between rebuilding and copying, following the same rule as the other
            /// segments in this document.
            /// </summary>
            public int Serialize(ref byte[] targetBytes, int offset)
            {
                var __pos = offset;
                if (__extraFixedBytes != null || __tracker.IsDirty)
                {
                    // 16-byte header for two members, followed by 8 bytes of data, giving 24 in
                    // total.
                    offset += 16;
                    offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __pos, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __pos, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);


                    // Writes size and last index 1 at __pos.
                    return ObjectSegmentHelper.WriteSize(ref targetBytes, __pos, offset, 1);
                }
                else
                {
                    // The stored slice is reused as-is when it needs no change.
                    return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                }
            }
        }

        /// <summary>
        /// Formatter for the list wrapper of Slate_Table records, with DataList at index 0.
        /// </summary>
        public class Slate_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Slate_TableList>
        where TTypeResolver : ITypeResolver, new()
        {
            public Slate_TableListFormatter()
            {
            }

            public override int? GetLength()
            {
                return null;
            }

            public override int Serialize(ref byte[] bytes, int offset, global::Model.Slate_TableList value)
            {
                // Segments serialize themselves, keeping unchanged list bytes intact.
                var segment = value as IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
                else
                {
                    // The null wrapper becomes the 4-byte -1 marker.
                    if (value == null)
                    {
                        BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    // Header for one member: 12 bytes.
                    var __pos = offset;
                    offset += 12;
                    // The list formatter's reported length decides how far offset moves.
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Slate_Table>>(ref bytes, __pos, offset, 0, value.DataList);


                    // Last index 0 matches the single member.
                    return ObjectSegmentHelper.WriteSize(ref bytes, __pos, offset, 0);
                }
            }

            public override global::Model.Slate_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
            {
                // The size field tells the caller how many bytes this record spans.
                byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
                if (byteSize == -1)
                {
                    byteSize = 4;
                    return null;
                }

                // The wrapper shares the input array and does not copy from it.
                return new ZeroFormatter.DynamicObjectSegments.Model.Slate_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            }
        }

        /// <summary>
        /// Segment for the Slate_Table list wrapper; it has the same structure as the slot-table
        /// list segment above.
        /// </summary>
        public class Slate_TableListObjectSegment<TTypeResolver> : global::Model.Slate_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
            where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {
            readonly System.ArraySegment<byte> __originalBytes;
            readonly ZeroFormatter.DirtyTracker __tracker;
            readonly int __binaryLastIndex;
            readonly byte[] __extraFixedBytes;
            /// <summary>
            /// A width of 0, because DataList is variable-length.
            /// </summary>
            private static readonly int[] __elementSizes = new int[] { 0 };
            ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Slate_Table>> _DataList;

            public Slate_TableListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
            {
                var bytes = originalBytes.Array;

                this.__originalBytes = originalBytes;
                // The child tracker scopes change detection to this wrapper.
                this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                // This type's last index 0 is passed together with the stored last index.
                this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

                // Member 0's stored segment is wrapped in a cache that shares __tracker.
                this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Slate_Table>>(__tracker, ObjectSegmentHelper.GetSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Slate_Table>>(originalBytes, 0, __binaryLastIndex, __tracker));
            }

            /// <summary>
            /// Reads and assignments use the cache rather than the raw bytes.
            /// </summary>
            public override System.Collections.Generic.List<global::Model.Slate_Table> DataList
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
            /// Only the tracker is consulted here.
            /// </summary>
            public bool CanDirectCopy()
            {
                return !__tracker.IsDirty;
            }

            public System.ArraySegment<byte> GetBufferReference()
            {
                return __originalBytes;
            }

            /// <summary>
            /// Returns the number of bytes written at offset.
            /// </summary>
            public int Serialize(ref byte[] targetBytes, int offset)
            {
                var __pos = offset;
                if (__extraFixedBytes != null || __tracker.IsDirty)
                {
                    // Reserves the 12-byte header for a single member.
                    offset += 12;
                    // The list is written from the cache after the header, and its position is
                    // recorded in slot 0.
                    offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Slate_Table>>(ref targetBytes, __pos, offset, 0, ref _DataList);


                    // Size and last index 0 are filled in at __pos.
                    return ObjectSegmentHelper.WriteSize(ref targetBytes, __pos, offset, 0);
                }
                else
                {
                    // The original record is copied unchanged, header included.
                    return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                }
            }
        }

        /// <summary>
        /// Formatter for a five-member record: four Int32s at indexes 0, 1, 3 and 4, with a string
        /// at index 2.
        /// </summary>
        public class Sound_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Sound_Table>
        where TTypeResolver : ITypeResolver, new()
        {
            public Sound_TableFormatter()
            {
            }

            public override int? GetLength()
            {
                return null;
            }

            public override int Serialize(ref byte[] bytes, int offset, global::Model.Sound_Table value)
            {
                // Deserialized segments serialize themselves and may copy their original bytes.
                var segment = value as IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
                else
                {
                    // Null becomes the 4-byte -1 marker.
                    if (value == null)
                    {
                        BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    // Header for last index 4: 8 + 4 × 5 = 28 bytes.
                    var __pos = offset;
                    offset += 28;
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, __pos, offset, 0, value.Sound_Idx);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, __pos, offset, 1, value.Sound_Type);
                    // The string's length varies, so a record's size is 28 + 16 plus whatever the
                    // string formatter writes.
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __pos, offset, 2, value.Sound_Resource);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, __pos, offset, 3, value.Sound_Loop);
                    offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, __pos, offset, 4, value.Balance);


                    // Last index 4 must match the highest index serialized above.
                    return ObjectSegmentHelper.WriteSize(ref bytes, __pos, offset, 4);
                }
            }

            public override global::Model.Sound_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
            {
                // byteSize is read from the size field before anything else.
                byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
                if (byteSize == -1)
                {
                    byteSize = 4;
                    return null;
                }

                // The segment reads from this same array range and copies nothing.
                return new ZeroFormatter.DynamicObjectSegments.Model.Sound_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            }
        }

        /// <summary>
        /// View over a record that mixes fixed Int32 members read through the helper with one
        /// string member held in a cache.
        /// </summary>
        public class Sound_TableObjectSegment<TTypeResolver> : global::Model.Sound_Table, ZeroFormatter.Segments.IZeroFormatterSegment
               where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {
            readonly System.ArraySegment<byte> __originalBytes;
            readonly ZeroFormatter.DirtyTracker __tracker;
            readonly int __binaryLastIndex;
            readonly byte[] __extraFixedBytes;
            /// <summary>
            /// Only the string member is cached; the Int32 members have no backing fields here.
            /// </summary>
            ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Sound_Resource;
            /// <summary>
            /// The 0 at index 2 marks the string as variable-length, and the 4s are the Int32
            /// widths at the other indexes.
            /// </summary>
            private static readonly int[] __elementSizes = new int[] { 4, 4, 0, 4, 4 };

            public Sound_TableObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
            {
                var bytes = originalBytes.Array;

                this.__originalBytes = originalBytes;
                this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                // This type's last index is 4, one higher than the number of Int32 members,
                // because the string occupies index 2.
                this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 4, __elementSizes);

                // The string segment is found at index 2 of the stored record and shares __tracker
                // with the fixed members.
                this._Sound_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ObjectSegmentHelper.GetSegment<TTypeResolver, System.String>(originalBytes, 2, __binaryLastIndex, __tracker));
            }

            /// <summary>
            /// Fixed member at index 0, read from the buffers on each access.
            /// </summary>
            public override System.Int32 Sound_Idx
            {
                get
                {
                    return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
                }
                set
                {
                    ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                }
            }

            /// <summary>
            /// Fixed member at index 1; the helper receives the stored last index to check that
            /// this slot exists.
            /// </summary>
            public override System.Int32 Sound_Type
            {
                get
                {
                    return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
                }
                set
                {
                    ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                }
            }

            /// <summary>
            /// The only property that goes through a cache segment rather than through the
            /// fixed-property helpers.
            /// </summary>
            public override System.String Sound_Resource
            {
                get
                {
                    return this._Sound_Resource.Value;
                }
                set
                {
                    this._Sound_Resource.Value = value;
                }
            }

            /// <summary>
            /// Index 3 comes after the string slot; the index numbers, not the order of the
            /// properties, decide placement.
            /// </summary>
            public override System.Int32 Sound_Loop
            {
                get
                {
                    return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
                }
                set
                {
                    ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                }
            }

            /// <summary>
            /// Index 4 is the last index that both Serialize paths write into the header.
            /// </summary>
            public override System.Int32 Balance
            {
                get
                {
                    return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
                }
                set
                {
                    ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                }
            }

            /// <summary>
            /// A reassigned string or a set Int32 should both show up through this one tracker.
            /// </summary>
            public bool CanDirectCopy()
            {
                return !__tracker.IsDirty;
            }

            public System.ArraySegment<byte> GetBufferReference()
            {
                return __originalBytes;
            }

            /// <summary>
            /// Returns the number of bytes written; the length varies with the current string.
            /// </summary>
            public int Serialize(ref byte[] targetBytes, int offset)
            {
                var __pos = offset;
                if (__extraFixedBytes != null || __tracker.IsDirty)
                {
                    // The 28-byte header leaves room for five offset slots.
                    offset += 28;
                    offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __pos, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __pos, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    // The string is written from its cache in index order, between the fixed
                    // members, so this path produces the same layout as the formatter's plain
                    // path.
                    offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, __pos, offset, 2, ref _Sound_Resource);
                    offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __pos, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __pos, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);


                    // Writes size and last index 4 at __pos.
                    return ObjectSegmentHelper.WriteSize(ref targetBytes, __pos, offset, 4);
                }
                else
                {
                    // When nothing has changed, the stored record, string included, is copied in
                    // one piece.
                    return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                }
            }
        }
    }
}
