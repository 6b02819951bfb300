/*
 * Maps four model types (a weapon skin buff record, a weapon skin table record, and a list wrapper
 * around each) onto a binary layout that is read lazily from a byte buffer. Each formatter's
 * Deserialize reads a leading 4-byte size and treats -1 as null. Otherwise it wraps the span in an
 * object segment that subclasses the model type. A segment fetches fixed-size members from the
 * buffer on demand and keeps variable-size members (strings, lists) in cache segments, all sharing
 * one child dirty tracker. When a segment is clean and has no extra fixed bytes, Serialize copies
 * the original span straight across; otherwise it rebuilds the header and writes each member in
 * ascending index order, the same layout the formatters use for plain model instances.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter.Formatters;
#pragma warning disable 168

namespace ZeroFormatter.DynamicObjectSegments
{
    namespace Model
    {
        /// <summary>
        /// Exposes a buffer holding four fixed-size members at indexes 0 to 3 (three Int32 and one
        /// float). Each getter and setter calls the helper with its index, so no member value is
        /// held in a field of this class.
        /// </summary>
        public class Weapon_Skin_BuffObjectSegment<TTypeResolver> : global::Model.Weapon_Skin_Buff, ZeroFormatter.Segments.IZeroFormatterSegment
            where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {
            /// <summary>
            /// Byte width per member index, in index order: 4 for each Int32 and 4 for the float.
            /// It must stay aligned with the indexes used by the properties and by Serialize, and
            /// it is passed to CreateExtraFixedBytes together with the schema's last index 3.
            /// </summary>
            static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4 };

            /// <summary>
            /// The span handed in by the formatter, beginning at the 4-byte size.
            /// GetBufferReference returns it unchanged, and DirectCopyAll copies it whole when
            /// nothing needs rewriting.
            /// </summary>
            readonly System.ArraySegment<byte> __originalBytes;
            /// <summary>
            /// Child of the tracker given to the constructor, shared by every accessor, so
            /// CanDirectCopy and Serialize read one dirty state for this object.
            /// </summary>
            readonly DirtyTracker __tracker;
            /// <summary>
            /// Highest member index recorded in the buffer, read from the 4 bytes after the size;
            /// it is compared against the schema's last index 3 when the extra fixed bytes are
            /// created.
            /// </summary>
            readonly int __binaryLastIndex;
            /// <summary>
            /// Result of CreateExtraFixedBytes; whenever it is non-null, Serialize takes the
            /// rebuild path even if the tracker is clean.
            /// </summary>
            readonly byte[] __extraFixedBytes;

            /// <summary>
            /// Reads only the header here; member values are fetched later, when a property is
            /// accessed.
            /// </summary>
            public Weapon_Skin_BuffObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
            {
                // Local copy of the array reference, needed because ReadInt32 takes the array by
                // ref.
                var bytes = originalBytes.Array;
                __originalBytes = originalBytes;
                // Assigning the child back to the parameter changes only the local; later code
                // reads the field.
                __tracker = dirtyTracker = dirtyTracker.CreateChild();
                // The size sits at Offset (Deserialize reads it there), so the stored last index
                // is the next 4 bytes at Offset + 4.
                __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                // The stored last index, the schema's last index 3 and the per-index widths let
                // the helper compare the buffer's layout with the one these properties expect.
                __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
            }

            /// <summary>
            /// Member index 0; the same index must be used in Serialize and by whatever wrote the
            /// buffer, or values land in the wrong slot.
            /// </summary>
            public override Int32 Hero_Idx
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
                // The tracker is passed along with the value, so a write can be reflected in the
                // shared dirty state that Serialize checks.
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            /// <summary>
            /// Member index 1, read and written through the same helpers as index 0.
            /// </summary>
            public override Int32 Total_Weapon_Grade
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            /// <summary>
            /// Member index 2, an Int32 like indexes 0 and 1.
            /// </summary>
            public override Int32 Weapon_Buff_P_Skill_Idx
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            /// <summary>
            /// Member index 3, the only float. Its generic argument must match the float used at
            /// index 3 in Serialize so both read and write the same 4 bytes.
            /// </summary>
            public override float Power_Value
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            /// <summary>
            /// True while the shared tracker reports no change, meaning the bytes from
            /// GetBufferReference still describe this object.
            /// </summary>
            public bool CanDirectCopy()
            {
                return !__tracker.IsDirty;
            }

            /// <summary>
            /// Returns the span this segment was built from, not a copy of its bytes.
            /// </summary>
            public ArraySegment<byte> GetBufferReference()
            {
                return __originalBytes;
            }

            /// <summary>
            /// Returns the number of bytes written at offset, whichever of the two paths below is
            /// taken.
            /// </summary>
            public int Serialize(ref byte[] targetBytes, int offset)
            {
                // A dirty tracker means the buffer may be stale, and non-null extra fixed bytes
                // also force a rewrite. Only when neither holds are the original bytes reused.
                if (__extraFixedBytes != null || __tracker.IsDirty)
                {
                    // Kept so each member's position and the final size can be expressed relative
                    // to the object's start.
                    var startOffset = offset;
                    // Header room is 8 + 4 × (last index + 1): with last index 3, 8 + 16 = 24
                    // bytes, for the size and last-index words plus one 4-byte slot per member.
                    offset += 24;
                    // Each call writes one member at the running offset, is given startOffset to
                    // place it relative to the object, and returns its length. The calls therefore
                    // run in ascending index order, so that offsets accumulate correctly.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    // Given startOffset, the end offset and last index 3, WriteSize completes the
                    // header; its result is returned as the byte count.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);
                }
                else
                {
                    // Clean path: the original span, header included, is copied as it stands.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                }
            }
        }

        /// <summary>
        /// Converts between Weapon_Skin_BuffList and a one-member layout whose only member, index
        /// 0, is DataList.
        /// </summary>
        public class Weapon_Skin_BuffListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Weapon_Skin_BuffList>
            where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {

            /// <summary>
            /// Null marks the encoding as variable-length, so callers rely on the count returned by
            /// Serialize or on byteSize from Deserialize.
            /// </summary>
            public override int? GetLength()
            {
                return null;
            }

            /// <summary>
            /// Returns the number of bytes written. The result is 4 for null, the segment's own
            /// count for a segment, and header plus list bytes otherwise.
            /// </summary>
            public override int Serialize(ref byte[] bytes, int offset, global::Model.Weapon_Skin_BuffList value)
            {
                // A value produced by Deserialize is already a segment and serializes itself,
                // which lets it take the unchanged-bytes copy. Casting null yields null, so this
                // test comes safely before the null test.
                var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }

                // Null is written as size -1 in 4 bytes; Deserialize maps -1 back to null with
                // byteSize 4.
                if (value == null) { global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1); return 4; }
                var startOffset = offset;
                // 12 = 8 + 4 × (0 + 1): the size and last-index words plus one slot for member 0.
                offset += 12;
                // The list is written through the resolver's formatter for List<Weapon_Skin_Buff>,
                // and its length is added to the running offset before WriteSize.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Weapon_Skin_Buff>>(ref bytes, startOffset, offset, 0, value.DataList);
                // Last index 0 is recorded, matching the single member written above.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }

            /// <summary>
            /// Parses no members. It wraps size bytes starting at offset, so the returned object
            /// keeps referencing the caller's array.
            /// </summary>
            public override global::Model.Weapon_Skin_BuffList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
            {
                // The size written at offset covers the whole object, header included, because the
                // wrapped span below starts at offset itself.
                var size = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
                // The -1 marker occupies only the 4 bytes just read.
                if (size == -1) { byteSize = 4; return null; }

                // byteSize equals the stored size, letting the caller advance past the entire
                // object in one step.
                byteSize = size;
                // The caller's tracker becomes the parent of the segment's child tracker.
                return new global::ZeroFormatter.DynamicObjectSegments.Model.Weapon_Skin_BuffListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, size));
            }
        }

        /// <summary>
        /// Exposes DataList through a cache segment built from member 0's bytes in the constructor;
        /// the list is reached through that cache segment, not through the fixed-member helpers.
        /// </summary>
        public class Weapon_Skin_BuffListObjectSegment<TTypeResolver> : global::Model.Weapon_Skin_BuffList, ZeroFormatter.Segments.IZeroFormatterSegment
            where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {
            /// <summary>
            /// 0 marks member 0 as variable-size, so it has no fixed width.
            /// </summary>
            static readonly int[] __elementSizes = new int[] { 0 };

            readonly System.ArraySegment<byte> __originalBytes;
            readonly DirtyTracker __tracker;
            readonly int __binaryLastIndex;
            readonly byte[] __extraFixedBytes;

            /// <summary>
            /// Holds member 0. Serialize passes it by ref, so the helper can update this field
            /// directly.
            /// </summary>
            ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Weapon_Skin_Buff>> _DataList;

            public Weapon_Skin_BuffListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
            {
                var bytes = originalBytes.Array;
                __originalBytes = originalBytes;
                __tracker = dirtyTracker = dirtyTracker.CreateChild();
                __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                // The schema's last index is 0, the only member.
                __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

                // GetSegment locates member 0 using the stored last index; both it and the cache
                // segment receive the shared child tracker.
                this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Weapon_Skin_Buff>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
            }

            public override System.Collections.Generic.List<global::Model.Weapon_Skin_Buff> DataList
            {
                // Gets and sets go through the cache segment, not the raw buffer.
                get { return this._DataList.Value; }
                set { this._DataList.Value = value; }
            }

            /// <summary>
            /// Reports the shared tracker's state, the same test Serialize uses besides the
            /// extra-fixed-bytes check.
            /// </summary>
            public bool CanDirectCopy()
            {
                return !__tracker.IsDirty;
            }

            public ArraySegment<byte> GetBufferReference()
            {
                return __originalBytes;
            }

            /// <summary>
            /// Same two paths as the other segments, with a single variable-size member.
            /// </summary>
            public int Serialize(ref byte[] targetBytes, int offset)
            {
                if (__extraFixedBytes != null || __tracker.IsDirty)
                {
                    var startOffset = offset;
                    // Same 12-byte header as the formatter writes for a plain instance, so a
                    // segment and a plain instance both produce this one layout.
                    offset += 12;
                    // Writes the list from its cache segment at index 0 and returns its length.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Weapon_Skin_Buff>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
                }
                else
                {
                    // Clean path: the original span is copied unchanged.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                }
            }
        }

        /// <summary>
        /// Exposes fourteen members at indexes 0 to 13. Indexes 0–2 and 6–13 are Int32 values read
        /// from the buffer on each access; indexes 3–5 are strings held in cache segments.
        /// </summary>
        public class Weapon_Skin_TableObjectSegment<TTypeResolver> : global::Model.Weapon_Skin_Table, ZeroFormatter.Segments.IZeroFormatterSegment
            where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {
            /// <summary>
            /// Fourteen widths for indexes 0 to 13: 4 for each of the eleven Int32 members, and 0
            /// for the strings at 3, 4 and 5. A change here must be mirrored in the property
            /// indexes and in both Serialize methods.
            /// </summary>
            static readonly int[] __elementSizes = new int[] { 4, 4, 4, 0, 0, 0, 4, 4, 4, 4, 4, 4, 4, 4 };

            readonly System.ArraySegment<byte> __originalBytes;
            readonly DirtyTracker __tracker;
            readonly int __binaryLastIndex;
            readonly byte[] __extraFixedBytes;

            /// <summary>
            /// String members 3 to 5, created once in the constructor and passed by ref in
            /// Serialize.
            /// </summary>
            ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Weapon_AssetBundle;
            ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Weapon_Resource;
            ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Weapon_Icon;

            /// <summary>
            /// Reads the header, then builds one cache segment per string member; the fixed members
            /// stay in the buffer until accessed.
            /// </summary>
            public Weapon_Skin_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
            {
                var bytes = originalBytes.Array;
                __originalBytes = originalBytes;
                __tracker = dirtyTracker = dirtyTracker.CreateChild();
                __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                // The schema's last index is 13, the highest index used by the properties below.
                __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 13, __elementSizes);

                // Index 3 is located with the stored last index and shares the child tracker, like
                // indexes 4 and 5 below.
                this._Weapon_AssetBundle = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
                this._Weapon_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
                this._Weapon_Icon = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, __tracker));
            }

            /// <summary>
            /// Member index 0; the fixed members below use indexes 1, 2 and 6 to 13, skipping the
            /// string slots.
            /// </summary>
            public override Int32 Weapon_Skin_Idx
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            public override Int32 Hero_Idx
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            public override Int32 Material_Item_Idx
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            /// <summary>
            /// Index 3, served from its cache segment rather than from GetFixedProperty.
            /// </summary>
            public override System.String Weapon_AssetBundle
            {
                get { return this._Weapon_AssetBundle.Value; }
                set { this._Weapon_AssetBundle.Value = value; }
            }

            public override System.String Weapon_Resource
            {
                get { return this._Weapon_Resource.Value; }
                set { this._Weapon_Resource.Value = value; }
            }

            public override System.String Weapon_Icon
            {
                get { return this._Weapon_Icon.Value; }
                set { this._Weapon_Icon.Value = value; }
            }

            /// <summary>
            /// Index 6 is the first fixed member after the three string slots.
            /// </summary>
            public override Int32 Weapon_Skin_Type
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            public override Int32 Sell_Count
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            public override Int32 Sell_Money_Type
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            public override Int32 Sell_Cost
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            public override Int32 Sell_Discount_Rate
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            public override Int32 Sell_Oroginal_Cost
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            public override Int32 Limited_Buy
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            /// <summary>
            /// Index 13, the last member; it matches the last index given to CreateExtraFixedBytes
            /// and WriteSize.
            /// </summary>
            public override Int32 Sales_Left_Icon_Type
            {
                get { return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); }
                set { global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
            }

            /// <summary>
            /// True while the shared tracker, which all fourteen accessors use, reports no change.
            /// </summary>
            public bool CanDirectCopy()
            {
                return !__tracker.IsDirty;
            }

            public ArraySegment<byte> GetBufferReference()
            {
                return __originalBytes;
            }

            /// <summary>
            /// Returns the bytes written, either by copying the span or by rebuilding every member.
            /// </summary>
            public int Serialize(ref byte[] targetBytes, int offset)
            {
                // Rebuilds when the tracker is dirty or extra fixed bytes exist; otherwise the
                // span is reused.
                if (__extraFixedBytes != null || __tracker.IsDirty)
                {
                    var startOffset = offset;
                    // 64 = 8 + 4 × 14: the size and last-index words plus one slot for each index
                    // from 0 to 13.
                    offset += 64;
                    // Fixed members are written from the buffer or from pending changes by the
                    // helper; each returns its length, which advances the running offset.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    // Strings are written from their cache segments at their own index positions,
                    // keeping the sequence in ascending order.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 3, ref _Weapon_AssetBundle);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 4, ref _Weapon_Resource);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 5, ref _Weapon_Icon);
                    // Fixed members resume at index 6 after the string slots.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                    // Last index 13 completes the header for all fourteen members.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 13);
                }
                else
                {
                    // Clean path: the original span is copied unchanged.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                }
            }
        }

        /// <summary>
        /// Converts between Weapon_Skin_Table and the fourteen-member layout read by
        /// Weapon_Skin_TableObjectSegment.
        /// </summary>
        public class Weapon_Skin_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Weapon_Skin_Table>
            where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {

            /// <summary>
            /// Variable-length, because three members are strings.
            /// </summary>
            public override int? GetLength()
            {
                return null;
            }

            /// <summary>
            /// A segment serializes itself, null becomes the 4-byte -1 marker, and any other
            /// instance is written member by member.
            /// </summary>
            public override int Serialize(ref byte[] bytes, int offset, global::Model.Weapon_Skin_Table value)
            {
                var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }

                // The -1 marker matches the test in Deserialize.
                if (value == null) { global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1); return 4; }
                var startOffset = offset;
                // Same 64-byte header as the segment's rebuild path, so a plain instance and a
                // segment share one layout.
                offset += 64;
                // Each member is read from the model through its property and written by the
                // resolver's formatter for its type, in index order 0 to 13.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 0, value.Weapon_Skin_Idx);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 1, value.Hero_Idx);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 2, value.Material_Item_Idx);
                // Index 3 uses the string formatter; its length comes from that formatter's return
                // value.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 3, value.Weapon_AssetBundle);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 4, value.Weapon_Resource);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, startOffset, offset, 5, value.Weapon_Icon);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 6, value.Weapon_Skin_Type);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 7, value.Sell_Count);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 8, value.Sell_Money_Type);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 9, value.Sell_Cost);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 10, value.Sell_Discount_Rate);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 11, value.Sell_Oroginal_Cost);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 12, value.Limited_Buy);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 13, value.Sales_Left_Icon_Type);
                // WriteSize closes the header with last index 13 and returns the total written.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 13);
            }

            /// <summary>
            /// Wraps size bytes from offset in a segment without reading any member.
            /// </summary>
            public override global::Model.Weapon_Skin_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
            {
                var size = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
                // Null was written as -1 and takes only these 4 bytes.
                if (size == -1) { byteSize = 4; return null; }

                // The stored size includes the header, so byteSize lets the caller skip the whole
                // object.
                byteSize = size;
                return new global::ZeroFormatter.DynamicObjectSegments.Model.Weapon_Skin_TableObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, size));
            }
        }

        /// <summary>
        /// The same one-member list wrapper as the buff list, holding List&lt;Weapon_Skin_Table&gt;
        /// at index 0.
        /// </summary>
        public class Weapon_Skin_TableListObjectSegment<TTypeResolver> : global::Model.Weapon_Skin_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
            where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {
            /// <summary>
            /// Width 0 for the single variable-size member.
            /// </summary>
            static readonly int[] __elementSizes = new int[] { 0 };

            readonly System.ArraySegment<byte> __originalBytes;
            readonly DirtyTracker __tracker;
            readonly int __binaryLastIndex;
            readonly byte[] __extraFixedBytes;

            /// <summary>
            /// Holds member 0; passed by ref in Serialize.
            /// </summary>
            ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Weapon_Skin_Table>> _DataList;

            public Weapon_Skin_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
            {
                var bytes = originalBytes.Array;
                __originalBytes = originalBytes;
                __tracker = dirtyTracker = dirtyTracker.CreateChild();
                __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                // The schema's last index is 0.
                __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

                // GetSegment locates member 0 with the stored last index; the cache segment shares
                // the child tracker.
                this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Weapon_Skin_Table>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
            }

            public override System.Collections.Generic.List<global::Model.Weapon_Skin_Table> DataList
            {
                // Gets and sets go through the cache segment, not the raw buffer.
                get { return this._DataList.Value; }
                set { this._DataList.Value = value; }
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
                // Rewrites when dirty or when extra fixed bytes exist; otherwise it copies the
                // span.
                if (__extraFixedBytes != null || __tracker.IsDirty)
                {
                    var startOffset = offset;
                    // 12 = 8 + 4 × 1, matching the formatter's header for a plain instance.
                    offset += 12;
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Weapon_Skin_Table>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
                }
                else
                {
                    // Clean path: the original span is copied unchanged.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                }
            }
        }

        /// <summary>
        /// Converts between Weapon_Skin_TableList and its one-member layout holding DataList at
        /// index 0.
        /// </summary>
        public class Weapon_Skin_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Weapon_Skin_TableList>
            where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
        {

            public override int? GetLength()
            {
                return null;
            }

            /// <summary>
            /// Handles the same three cases as the other formatters: segment, null, and plain
            /// instance.
            /// </summary>
            public override int Serialize(ref byte[] bytes, int offset, global::Model.Weapon_Skin_TableList value)
            {
                var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }

                // The 4-byte -1 marker is what Deserialize maps back to null.
                if (value == null) { global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1); return 4; }
                var startOffset = offset;
                // Header room for the size, the last index and the single member slot: 8 + 4 = 12.
                offset += 12;
                // The list is written through the resolver's formatter for
                // List<Weapon_Skin_Table>, and its length advances the offset.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Weapon_Skin_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }

            /// <summary>
            /// Wraps size bytes starting at offset; the returned segment keeps referencing the
            /// caller's array.
            /// </summary>
            public override global::Model.Weapon_Skin_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
            {
                var size = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
                // A size of -1 yields null after consuming 4 bytes.
                if (size == -1) { byteSize = 4; return null; }

                byteSize = size;
                // byteSize was set to the stored size above, so the caller advances past the whole
                // object.
                return new global::ZeroFormatter.DynamicObjectSegments.Model.Weapon_Skin_TableListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, size));
            }
        }
    }
}
