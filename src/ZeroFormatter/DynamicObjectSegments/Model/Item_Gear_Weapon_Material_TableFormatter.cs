/*
 * Turns four item-table record types, and list wrappers holding them, into a length-prefixed
 * binary layout, and rebuilds them as lazy views over that binary. Each record type has a
 * formatter and an object segment. The formatter's Serialize writes a header slot table and then
 * each member by index, and Deserialize wraps the bytes in a segment without reading members up
 * front. A segment subclasses the model type and reads each member from the original buffer when
 * asked. When it serializes again, it either copies the original bytes unchanged or rebuilds the
 * layout from its tracked state. The member indices used on write, read and re-serialize must
 * agree for a type, or members land in the wrong slots.
 */
#pragma warning disable 0414, 0162
using System;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for the weapon-material record: eleven members at indices 0 to 10, where the int
    /// members are fixed-size and the string members are variable-size. Deserialize returns the
    /// matching ObjectSegment, which Serialize later recognises and hands its own bytes to.
    /// </summary>
    public class Item_Gear_Weapon_Material_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Item_Gear_Weapon_Material_Table>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Item_Gear_Weapon_Material_TableFormatter()
        {
        }

        /// <summary>
        /// Null means the encoded size is not fixed, so callers cannot reserve space ahead and must
        /// use the count Serialize returns.
        /// </summary>
        public override int? GetLength()
        {
            return default(int?);
        }
        /// <summary>
        /// Returns the number of bytes written at offset. bytes is passed by ref so a callee can
        /// put a different array in its place, and callers must go on with the array they get back.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Gear_Weapon_Material_Table value)
        {
            {
                // A value that came from Deserialize is already a segment over binary, so it
                // serializes itself: either a direct copy of its bytes or a rebuild when it was
                // changed.
                var cachedSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (cachedSegment != null)
                {
                    return cachedSegment.Serialize(ref bytes, offset);
                }
            }
            // Null is encoded as a lone -1 where the size would go, which is the exact value
            // Deserialize checks for; the 4 returned counts only that marker.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // The header is reserved before any member is written, so member data starts after it:
            // 4 bytes of total size, 4 bytes of last index, then one 4-byte slot per index 0 to
            // 10, giving 8 + 11 × 4 = 52.
            offset += 52;

            // Each call writes one member at offset, records that position in header slot N
            // relative to startOffset, and returns the bytes it used, which advances offset.
            // Indices here must match the ones the segment's properties and constructor use.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 0, value.Item_Idx); // Item_Idx
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 1, value.Hero_StatsType_Idx); // Hero_StatsType_Idx
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 2, value.Item_Type_Idx); // Item_Type_Idx
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 3, value.Item_Grade_Idx); // Item_Grade_Idx
            // Index 4 is a string, so its length varies and the formatter resolved through
            // TTypeResolver decides its encoding, null included.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,string>(ref bytes, startOffset, offset, 4, value.Item_Icon_Name); // Item_Icon_Name
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 5, value.Sell_Gold); // Sell_Gold
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 6, value.Buy_Gold); // Buy_Gold
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 7, value.Buy_Cash); // Buy_Cash
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,string>(ref bytes, startOffset, offset, 8, value.Item_Grade_Color); // Item_Grade_Color
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,string>(ref bytes, startOffset, offset, 9, value.Item_Grade_Frame_Resource); // Item_Grade_Frame_Resource
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,string>(ref bytes, startOffset, offset, 10, value.Item_Grade_BG_Resource); // Item_Grade_BG_Resource

            // Fills in the header reserved above with the total size (offset − startOffset) and 10
            // as the last index, which are the two values Deserialize and the segment constructor
            // read back, and returns the total byte count.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 10);
        }

        /// <summary>
        /// byteSize reports how many bytes the object takes at offset, so a caller can step past
        /// it; the returned object still refers to the bytes array.
        /// </summary>
        public override global::Model.Item_Gear_Weapon_Material_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int is either the total size written by WriteSize or the -1 null marker.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the 4-byte marker was consumed for a null, so that is the size reported.
                byteSize = 4;
                return null;
            }
            // The segment covers exactly byteSize bytes starting at offset and copies nothing. A
            // size running past the array end, or a negative size other than -1, makes the
            // ArraySegment constructor throw.
            var segment = new Item_Gear_Weapon_Material_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            return segment;
        }
    }

    /// <summary>
    /// Lazy view of one serialized weapon-material record. Int members are read from the binary on
    /// each get. String members sit behind cache segments. Changes are recorded through a tracker,
    /// and Serialize uses it to choose between copying the original bytes and rebuilding them.
    /// </summary>
    public class Item_Gear_Weapon_Material_TableObjectSegment<TTypeResolver> : global::Model.Item_Gear_Weapon_Material_Table, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        /// <summary>
        /// Byte width per member index, in the same order as the serialized indices: 4 for each int
        /// and 0 for each string, whose length varies. It is handed to CreateExtraFixedBytes to
        /// size fixed members.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{
            4,
            4,
            4,
            4,
            0,
            4,
            4,
            4,
            0,
            0,
            0
        };
        /// <summary>
        /// The object's full binary, header included, still inside the array that was deserialized.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker for this object; Serialize tests its IsDirty to decide whether the
        /// original bytes can be reused.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last member index recorded in the binary, which can differ from 10, the last index this
        /// type knows.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from the binary's last index and the element sizes. Serialize treats any non-null
        /// value as a reason to rebuild rather than copy.
        /// </summary>
        readonly byte[] __extraFixedBytes;


        /// <summary>
        /// Only the string members get cache segments; the int members have no field and go
        /// straight to the binary through the helper.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Item_Icon_Name;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Item_Grade_Color;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Item_Grade_Frame_Resource;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Item_Grade_BG_Resource;

        public Item_Gear_Weapon_Material_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // The array is copied to a local because BinaryUtil.ReadInt32 takes it by ref, and a
            // property such as ArraySegment.Array cannot be passed by ref.
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // Changes made to this object are tracked on a child of the tracker passed in, not on
            // the caller's tracker itself.
            __tracker = dirtyTracker = dirtyTracker.CreateChild(); // create child.
            // The last index sits in the second header int, right after the total size, matching
            // what WriteSize stored.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 10 is this type's own last index. Comparing it with the stored last index, using
            // __elementSizes, decides what the helper returns here.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 10, __elementSizes);
            // GetSegment picks out the bytes for index 4 using the header slot table and the
            // stored last index. The cache segment then decodes the string from them when Value is
            // read. Indices 8, 9 and 10 follow for the other strings.
            this._Item_Icon_Name = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
            this._Item_Grade_Color = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 8, __binaryLastIndex, __tracker));
            this._Item_Grade_Frame_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 9, __binaryLastIndex, __tracker));
            this._Item_Grade_BG_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 10, __binaryLastIndex, __tracker));
        }


        /// <summary>
        /// Index 0. Fixed-size members are not cached: each get reads through the helper, which is
        /// given both the original bytes and __extraFixedBytes together with the stored last index.
        /// </summary>
        public override int Item_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // The setter passes the same buffers and __tracker that Serialize later consults,
                // so the value goes back through the helper and not into a field.
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Hero_StatsType_Idx
        {
            get
            {
                // Index 1; same read path as Item_Idx, only the slot differs.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Item_Type_Idx
        {
            get
            {
                // Index 2, the third int slot in the header table.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Item_Grade_Idx
        {
            get
            {
                // Index 3, the last int before the first string slot at index 4.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        /// <summary>
        /// Reads and writes go through the cache segment built in the constructor for index 4, not
        /// through the fixed-size helper.
        /// </summary>
        public override string Item_Icon_Name
        {
            get
            {
                return _Item_Icon_Name.Value;
            }
            set
            {
                _Item_Icon_Name.Value = value;
            }
        }
        public override int Sell_Gold
        {
            get
            {
                // Index 5 follows the string at index 4, so slot numbers are member positions and
                // not a count of int members.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Buy_Gold
        {
            get
            {
                // Index 6, read the same way as the other fixed ints.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int Buy_Cash
        {
            get
            {
                // Index 7, the last int member; the indices after it are strings.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override string Item_Grade_Color
        {
            get
            {
                // Cache segment for index 8; the string is decoded when Value is read.
                return _Item_Grade_Color.Value;
            }
            set
            {
                _Item_Grade_Color.Value = value;
            }
        }
        public override string Item_Grade_Frame_Resource
        {
            get
            {
                // Cache segment for index 9.
                return _Item_Grade_Frame_Resource.Value;
            }
            set
            {
                _Item_Grade_Frame_Resource.Value = value;
            }
        }
        public override string Item_Grade_BG_Resource
        {
            get
            {
                // Cache segment for index 10, the last index this type writes.
                return _Item_Grade_BG_Resource.Value;
            }
            set
            {
                _Item_Grade_BG_Resource.Value = value;
            }
        }

        /// <summary>
        /// True only while the tracker reports no change. Unlike Serialize, it does not look at
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }
        /// <summary>
        /// Hands back the original binary as-is, not a copy, so writing into it changes the source
        /// array.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }
        /// <summary>
        /// Rebuilds the record into targetBytes at offset or copies the original, and returns the
        /// number of bytes written either way.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilding is needed when extra fixed storage exists or anything was changed.
            // Otherwise the stored bytes already match the object and are copied in one piece.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            { // when modified, does not use original binary.
                var startOffset = offset;
                offset += 52;

                // Fixed ints are copied from wherever the helper finds them, the original bytes or
                // __extraFixedBytes, by index, so the order and indices must match the
                // formatter's.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Item_Idx
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Hero_StatsType_Idx
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Item_Type_Idx
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Item_Grade_Idx
                // The cache segment is passed by ref, so the helper can replace the field while
                // writing the string.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref this._Item_Icon_Name); // Item_Icon_Name
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Sell_Gold
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Buy_Gold
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Buy_Cash
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 8, ref this._Item_Grade_Color); // Item_Grade_Color
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 9, ref this._Item_Grade_Frame_Resource); // Item_Grade_Frame_Resource
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 10, ref this._Item_Grade_BG_Resource); // Item_Grade_BG_Resource


                // Stamps size and last index 10 into the new header at startOffset, so the output
                // has the same layout as the formatter writes.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 10);
            }
            else
            {
                // Unchanged case: the original bytes are copied whole into targetBytes, and the
                // byte count comes from that copy.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    /// <summary>
    /// Formatter for the wrapper holding a List of weapon-material records as its only member, at
    /// index 0. The list elements themselves go through the record formatter above.
    /// </summary>
    public class Item_Gear_Weapon_Material_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Item_Gear_Weapon_Material_TableList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Item_Gear_Weapon_Material_TableListFormatter()
        {
        }

        /// <summary>
        /// Null here too: the list length varies.
        /// </summary>
        public override int? GetLength()
        {
            return default(int?);
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Gear_Weapon_Material_TableList value)
        {
            {
                var cachedSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (cachedSegment != null)
                {
                    // A deserialized wrapper reuses its own binary or rebuilds itself, as for the
                    // record type.
                    return cachedSegment.Serialize(ref bytes, offset);
                }
            }
            if (value == null)
            {
                // Same -1 null marker as the record formatter, 4 bytes long.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // One member means one slot: 8-byte header + 1 × 4 = 12 bytes before the list data.
            offset += 12;

            // The List formatter resolved through TTypeResolver writes the list at slot 0, and
            // each element is encoded by the record type's formatter.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,System.Collections.Generic.List<global::Model.Item_Gear_Weapon_Material_Table>>(ref bytes, startOffset, offset, 0, value.DataList); // DataList

            // Last index 0, since DataList is the only member.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Item_Gear_Weapon_Material_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Size or -1 null marker, as written by Serialize.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Wraps byteSize bytes from offset without reading the list yet.
            var segment = new Item_Gear_Weapon_Material_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            return segment;
        }
    }

    /// <summary>
    /// Lazy view of a serialized list wrapper. Its one member sits behind a cache segment, and
    /// re-serializing copies or rebuilds depending on the tracker.
    /// </summary>
    public class Item_Gear_Weapon_Material_TableListObjectSegment<TTypeResolver> : global::Model.Item_Gear_Weapon_Material_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        /// <summary>
        /// One entry with the default 0, marking index 0 as variable-size.
        /// </summary>
        static readonly int[] __elementSizes = new int[1];
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        /// <summary>
        /// Cache for the list; it is decoded from the binary when Value is read.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Item_Gear_Weapon_Material_Table>> _DataList;

        public Item_Gear_Weapon_Material_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // Local copy of the array for the by-ref ReadInt32 call.
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // Child tracker, as in the record segment.
            __tracker = dirtyTracker = dirtyTracker.CreateChild(); // create child.
            // Second header int: the last index stored in the binary.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 0 is this type's last index, checked against the stored one.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Slot 0 gives the list's bytes. Elements come back through the record formatter, so
            // each element may itself be a record segment.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Item_Gear_Weapon_Material_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Item_Gear_Weapon_Material_Table> DataList
        {
            get
            {
                // Returns the cached list; through the cache segment, not a field of this class.
                return _DataList.Value;
            }
            set
            {
                // Assigning goes into the cache segment, which was built with __tracker.
                _DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            // Copyable only while nothing is marked dirty on the tracker.
            return !__tracker.IsDirty;
        }
        public ArraySegment<byte> GetBufferReference()
        {
            // Original binary of this wrapper, not a copy.
            return __originalBytes;
        }
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Same choice as the record segment: rebuild when extra fixed storage exists or the
            // tracker is dirty.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            { // when modified, does not use original binary.
                var startOffset = offset;
                // 12-byte header: size, last index and one slot.
                offset += 12;

                // The cache segment is passed by ref and writes the current list at slot 0.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Item_Gear_Weapon_Material_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList); // DataList


                // Header gets the total size and last index 0.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // No change: the wrapper's bytes are copied unaltered.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    /// <summary>
    /// Formatter for a package-entry record of four int members at indices 0 to 3, so every member
    /// is fixed-size.
    /// </summary>
    public class Item_Package_ListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Item_Package_List>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Item_Package_ListFormatter()
        {
        }

        public override int? GetLength()
        {
            // Null, as for the other types, though all four members are fixed-size ints.
            return default(int?);
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Package_List value)
        {
            {
                var cachedSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (cachedSegment != null)
                {
                    // A deserialized entry serializes itself from its own binary.
                    return cachedSegment.Serialize(ref bytes, offset);
                }
            }
            if (value == null)
            {
                // -1 marks null; 4 bytes written.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // 8-byte header plus four 4-byte slots: 8 + 4 × 4 = 24.
            offset += 24;

            // Indices 0 to 3 in this order must match the segment's properties.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 0, value.Package_Item_Idx); // Package_Item_Idx
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 1, value.Slot_Order); // Slot_Order
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 2, value.Item_Idx); // Item_Idx
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,int>(ref bytes, startOffset, offset, 3, value.Item_Cnt); // Item_Cnt

            // Last index 3 for four members.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.Item_Package_List Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads size or the -1 null marker.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Segment over the entry's bytes; nothing decoded yet.
            var segment = new Item_Package_ListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            return segment;
        }
    }

    /// <summary>
    /// Lazy view of a package entry. With no variable-size members it has no cache segments, so
    /// every property goes through the fixed-size helper.
    /// </summary>
    public class Item_Package_ListObjectSegment<TTypeResolver> : global::Model.Item_Package_List, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        /// <summary>
        /// All four indices are 4-byte ints.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{
            4,
            4,
            4,
            4
        };
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Non-null here also makes Serialize rebuild.
        /// </summary>
        readonly byte[] __extraFixedBytes;



        public Item_Package_ListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // Local array for the by-ref read of the stored last index.
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild(); // create child.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 3 is this type's last index, checked against the stored one.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
        }


        /// <summary>
        /// Index 0; read through the helper from the original bytes or __extraFixedBytes.
        /// </summary>
        public override int Package_Item_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        /// <summary>
        /// Index 1.
        /// </summary>
        public override int Slot_Order
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        /// <summary>
        /// Index 2.
        /// </summary>
        public override int Item_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        /// <summary>
        /// Index 3, the last member.
        /// </summary>
        public override int Item_Cnt
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes,  3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes,  3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public bool CanDirectCopy()
        {
            // Same dirty-only check as the other segments.
            return !__tracker.IsDirty;
        }
        public ArraySegment<byte> GetBufferReference()
        {
            // Original entry bytes by reference.
            return __originalBytes;
        }
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when extra fixed storage exists or a value was changed; otherwise copy.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            { // when modified, does not use original binary.
                var startOffset = offset;
                // Same 24-byte header as the formatter.
                offset += 24;

                // Each int is copied by index from wherever the helper finds it, in slot order 0
                // to 3.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Package_Item_Idx
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Slot_Order
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Item_Idx
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Item_Cnt


                // Header gets the size and last index 3.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);
            }
            else
            {
                // Unchanged entry: the bytes are copied directly.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    /// <summary>
    /// Formatter for the wrapper holding a List of package entries at index 0. Its elements use the
    /// package-entry formatter.
    /// </summary>
    public class Item_Package_ListListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Item_Package_ListList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Item_Package_ListListFormatter()
        {
        }

        public override int? GetLength()
        {
            // Null: the length depends on the list.
            return default(int?);
        }
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Package_ListList value)
        {
            {
                var cachedSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (cachedSegment != null)
                {
                    // A deserialized wrapper serializes itself.
                    return cachedSegment.Serialize(ref bytes, offset);
                }
            }
            if (value == null)
            {
                // -1 null marker, 4 bytes.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // 8-byte header plus one slot = 12 bytes.
            offset += 12;

            // Slot 0 holds the list, and each element goes through the package-entry formatter.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver,System.Collections.Generic.List<global::Model.Item_Package_List>>(ref bytes, startOffset, offset, 0, value.DataList); // DataList

            // Last index 0 for the single member.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Item_Package_ListList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Size or -1 as written by Serialize.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Lazy wrapper over byteSize bytes.
            var segment = new Item_Package_ListListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            return segment;
        }
    }

    /// <summary>
    /// Lazy view of the package-entry list wrapper, laid out like the weapon-material list wrapper.
    /// </summary>
    public class Item_Package_ListListObjectSegment<TTypeResolver> : global::Model.Item_Package_ListList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        /// <summary>
        /// A single 0 entry: index 0 is variable-size.
        /// </summary>
        static readonly int[] __elementSizes = new int[1];
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        /// <summary>
        /// Cache over the list bytes, decoded when Value is read.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Item_Package_List>> _DataList;

        public Item_Package_ListListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // Local array for the by-ref read.
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            __tracker = dirtyTracker = dirtyTracker.CreateChild(); // create child.
            // Stored last index from the second header int.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 0 is this type's last index.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Slot 0 bytes go to the cache; the elements may come back as package-entry segments.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Item_Package_List>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Item_Package_List> DataList
        {
            get
            {
                // The list comes from the cache segment.
                return _DataList.Value;
            }
            set
            {
                // Sets the value in the cache segment tied to __tracker.
                _DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            // True while the tracker reports no change.
            return !__tracker.IsDirty;
        }
        public ArraySegment<byte> GetBufferReference()
        {
            // Original wrapper bytes by reference.
            return __originalBytes;
        }
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild on extra fixed storage or a dirty tracker.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            { // when modified, does not use original binary.
                var startOffset = offset;
                // 12-byte header for the one slot.
                offset += 12;

                // The cache segment, passed by ref, writes the list at slot 0.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Item_Package_List>>(ref targetBytes, startOffset, offset, 0, ref this._DataList); // DataList


                // Header gets the size and last index 0.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Unchanged wrapper: its original bytes are copied whole.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
