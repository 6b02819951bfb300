/*
 * Serializes the gacha model classes with ZeroFormatter and, on reading, wraps the stored bytes in
 * segment subclasses instead of copying values out. Each formatter writes an object as a record:
 * its total byte size (-1 for null), then the last member index, then a header slot for each
 * index, then the member data. Segment properties read and write through the shared byte buffer
 * with ObjectSegmentHelper, and each segment has its own child DirtyTracker. When a segment is
 * serialized again, it copies its original bytes unchanged unless its tracker is dirty or extra
 * fixed bytes were created; in either of those cases it rebuilds the record member by member. The
 * list types have a single DataList member at index 0, held in a CacheSegment.
 */
using ZeroFormatter;
using ZeroFormatter.Segments;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Lazy view over an encoded Gacha_Event_Base that has two int members, at indices 0 and 1. The
    /// overridden properties go through the byte buffer rather than fields of the base class.
    /// </summary>
    public class Gacha_Event_BaseObjectSegment<TTypeResolver> : global::Model.Gacha_Event_Base, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// One entry per member index, each 4 bytes for an int. This array is used only as input to
        /// CreateExtraFixedBytes.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4 };

        /// <summary>
        /// Covers this object's whole record, starting at its size prefix. It is a view over the
        /// caller's array, not a copy of it.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last member index as stored in the record header. Every accessor and Serialize pass it
        /// to the helper along with their own member index.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Result of CreateExtraFixedBytes. Whenever it is non-null, Serialize rebuilds the record
        /// instead of copying the original bytes.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        public Gacha_Event_BaseObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            this.__originalBytes = originalBytes;
            // Every read, write and dirty check in this segment uses this child of the caller's
            // tracker, not the caller's tracker itself.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The header's second int sits 4 bytes after the record start; the first int is the
            // byte size that the formatter reads. Adding Offset matters because the record can
            // begin anywhere inside the array.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // The 1 is the last member index this class declares, given alongside the stored last
            // index and the element sizes.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 1, __elementSizes);
        }

        /// <summary>
        /// Member index 0, a fixed 4-byte int. It has no backing field, so the byte buffer plus the
        /// helper's extra bytes are its only storage.
        /// </summary>
        public override int Exposure_On_Off
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                // The tracker goes with the write. Serialize copies the old bytes whenever the
                // tracker is clean and no extra bytes exist, so a change that does not leave the
                // tracker dirty would be lost on output.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Member index 1, also the last index this class declares.
        /// </summary>
        public override int Gacha_Event_Baner_RTime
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
        /// Checks only the tracker. Serialize, by contrast, also rebuilds when __extraFixedBytes is
        /// non-null.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the same view over the shared array. Writing into it changes what this object's
        /// properties read.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Writes the record at offset and returns the number of bytes written.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when the record must change: either extra fixed bytes exist or a member was
            // modified.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                // Record start, kept so the helpers can fill header slots relative to it after the
                // members are written.
                var __sa = offset;
            
                // 16 = 4 bytes of size + 4 of last index + 4 × 2 index slots for members 0 and 1.
                // Member data begins after this reserved space.
                offset += 16;
                // Each call returns the bytes it wrote for its index, which moves offset forward.
                // Members are written in index order, 0 then 1.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __sa, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __sa, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                
                // Fills the size and last-index header from start and end offsets, with last index
                // 1. Its result is this method's return value.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __sa, offset, 1);
            }
            else
            {
                // Clean path: the original record is copied byte for byte.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Gacha_Event_BaseList, whose single member DataList is at index 0.
    /// </summary>
    public class Gacha_Event_BaseListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Gacha_Event_BaseList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Gacha_Event_BaseListFormatter()
        {
        }

        /// <summary>
        /// Null means the encoded length varies, so callers cannot reserve a fixed size.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Gacha_Event_BaseList value)
        {
            // If the value is already a segment (for example one produced by Deserialize), it
            // serializes itself, which lets an unmodified one be copied directly.
            ZeroFormatter.Segments.IZeroFormatterSegment z = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (z != null)
            {
                return z.Serialize(ref bytes, offset);
            }
            else if (value == null)
            {
                // A null object is encoded as size -1 and takes 4 bytes. Deserialize turns it back
                // into null.
                BinaryUtil.WriteInt32(ref bytes, offset, -1); // set Sgemented-Byte-Size(null)
                return 4;
            }
            else
            {
                var __sa = offset;
            
                // 12 = 4 size + 4 last index + 4 for the one index slot.
                offset += 12;
                // DataList is written with the formatter that TTypeResolver supplies for
                // List<Gacha_Event_Base>.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Event_Base>>(ref bytes, __sa, offset, 0, value.DataList);
                
                // Last index 0, because the list type has one member.
                return ObjectSegmentHelper.WriteSize(ref bytes, __sa, offset, 0);
            }
        }

        public override global::Model.Gacha_Event_BaseList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int of a record is its total byte size.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // After a null marker, the caller should move past only the 4-byte marker.
                byteSize = 4;
                return null;
            }

            // Wraps bytes offset..offset+byteSize without copying. For example, size 40 at offset
            // 100 covers bytes 100 to 139.
            return new Gacha_Event_BaseListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Lazy view over an encoded Gacha_Event_BaseList. DataList is decoded through a CacheSegment
    /// rather than read as fixed bytes.
    /// </summary>
    public class Gacha_Event_BaseListObjectSegment<TTypeResolver> : global::Model.Gacha_Event_BaseList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// A single 0 entry, because the list member has no fixed width and is never read with the
        /// fixed-property helpers.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Not readonly, because Serialize passes it by ref to SerializeCacheSegment.
        /// </summary>
        CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Event_Base>> _DataList;

        public Gacha_Event_BaseListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Last declared index is 0 here, against the stored last index read just above.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

            // GetSegment picks out the bytes of member 0 from this record, and the cache is bound
            // to this segment's child tracker. It must run after __binaryLastIndex is set.
            this._DataList = new CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Event_Base>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Gacha_Event_Base> DataList
        {
            get
            {
                // Gets the list through the cache instead of re-reading the bytes directly.
                return this._DataList.Value;
            }
            set
            {
                // Replacing the list goes through the cache, which was given this segment's
                // tracker.
                this._DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Same rebuild-or-copy choice as the other segments in this file.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __sa = offset;
            
                // 12 = 4 size + 4 last index + 4 for index 0.
                offset += 12;
                // The cache serializes the list: either a changed value or the original member
                // bytes.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Event_Base>>(ref targetBytes, __sa, offset, 0, ref _DataList);
                
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __sa, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Gacha_Event_Table, which has five int members at indices 0 to 4.
    /// </summary>
    public class Gacha_Event_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Gacha_Event_Table>
        where TTypeResolver : ITypeResolver, new()
    {
        public Gacha_Event_TableFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Gacha_Event_Table value)
        {
            // An existing segment writes itself; a null value writes the -1 marker; any other
            // value is written member by member.
            ZeroFormatter.Segments.IZeroFormatterSegment z = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (z != null)
            {
                return z.Serialize(ref bytes, offset);
            }
            else if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1); // set Sgemented-Byte-Size(null)
                return 4;
            }
            else
            {
                var __sa = offset;
            
                // 28 = 4 size + 4 last index + 4 × 5 index slots.
                offset += 28;
                // Members are written in index order 0 to 4. Each call's return value moves offset
                // past what it wrote.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 0, value.Event_Gacha_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 1, value.Gacha_Event_Value);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 2, value.Sell_Cost);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 3, value.Oroginal_Cost);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 4, value.Gacha_Count);
                
                // Last index 4, matching the five members written above.
                return ObjectSegmentHelper.WriteSize(ref bytes, __sa, offset, 4);
            }
        }

        public override global::Model.Gacha_Event_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the size prefix, where -1 means a stored null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The returned object reads its five ints lazily from this slice of the array.
            return new Gacha_Event_TableObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Lazy view over an encoded Gacha_Event_Table whose five int members live in the byte buffer.
    /// </summary>
    public class Gacha_Event_TableObjectSegment<TTypeResolver> : global::Model.Gacha_Event_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Five 4-byte ints, one for each member index from 0 to 4.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4 };

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Gacha_Event_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Header int at record start + 4 is the stored last member index.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 4 is the last index this class declares, compared against the stored index by the
            // helper.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 4, __elementSizes);
        }

        /// <summary>
        /// Member index 0, with reads and writes going through the helper rather than a field.
        /// </summary>
        public override int Event_Gacha_Idx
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

        /// <summary>
        /// Member index 1.
        /// </summary>
        public override int Gacha_Event_Value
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
        /// Member index 2.
        /// </summary>
        public override int Sell_Cost
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Member index 3.
        /// </summary>
        public override int Oroginal_Cost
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

        /// <summary>
        /// Member index 4, the last index, which is why 4 is passed to CreateExtraFixedBytes and
        /// WriteSize.
        /// </summary>
        public override int Gacha_Count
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

        /// <summary>
        /// True only while no change has been recorded on the child tracker.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Forces a rebuild if there are extra bytes or recorded changes; otherwise the
            // original record is copied as is.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __sa = offset;
            
                // 28 = 8 header bytes + 4 × 5 index slots, reserved before any member data is
                // written.
                offset += 28;
                // Each member is taken from the original bytes, the extra bytes or the tracker's
                // changes, as the helper decides, and written in index order.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __sa, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __sa, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __sa, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __sa, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __sa, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                
                // Completes the header for last index 4 and returns the record length.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __sa, offset, 4);
            }
            else
            {
                // An unmodified record is reused byte for byte.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Gacha_Event_TableList, with one DataList member at index 0.
    /// </summary>
    public class Gacha_Event_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Gacha_Event_TableList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Gacha_Event_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Gacha_Event_TableList value)
        {
            ZeroFormatter.Segments.IZeroFormatterSegment z = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (z != null)
            {
                return z.Serialize(ref bytes, offset);
            }
            else if (value == null)
            {
                // Null is the 4-byte size -1.
                BinaryUtil.WriteInt32(ref bytes, offset, -1); // set Sgemented-Byte-Size(null)
                return 4;
            }
            else
            {
                var __sa = offset;
            
                // 12 = 8 header bytes + one 4-byte index slot.
                offset += 12;
                // The list of tables goes through the resolver's List<Gacha_Event_Table>
                // formatter.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Event_Table>>(ref bytes, __sa, offset, 0, value.DataList);
                
                return ObjectSegmentHelper.WriteSize(ref bytes, __sa, offset, 0);
            }
        }

        public override global::Model.Gacha_Event_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Size prefix; -1 is turned into null just below.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The record is shared with the new segment, not copied.
            return new Gacha_Event_TableListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Lazy view over an encoded Gacha_Event_TableList that caches DataList.
    /// </summary>
    public class Gacha_Event_TableListObjectSegment<TTypeResolver> : global::Model.Gacha_Event_TableList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        static readonly int[] __elementSizes = new int[] { 0 };

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Event_Table>> _DataList;

        public Gacha_Event_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Stored last index against this class's 0.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

            // Slices out member 0 and puts it in a tracked cache. Later reads of DataList go
            // through this cache.
            this._DataList = new CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Event_Table>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Gacha_Event_Table> DataList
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
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Returns bytes written, either by rebuilding the record or by copying it directly.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __sa = offset;
            
                // Reserves the 12-byte header for one member.
                offset += 12;
                // Passed by ref so the helper can work with the cache field itself.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Event_Table>>(ref targetBytes, __sa, offset, 0, ref _DataList);
                
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __sa, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Gacha_Item_Result_Effect, with two int members: Item_Idx at index 0 and
    /// Effect_Value at index 1.
    /// </summary>
    public class Gacha_Item_Result_EffectFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Gacha_Item_Result_Effect>
        where TTypeResolver : ITypeResolver, new()
    {
        public Gacha_Item_Result_EffectFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Gacha_Item_Result_Effect value)
        {
            ZeroFormatter.Segments.IZeroFormatterSegment z = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (z != null)
            {
                return z.Serialize(ref bytes, offset);
            }
            else if (value == null)
            {
                // The null marker is size -1 in 4 bytes, matched by the -1 check in Deserialize.
                BinaryUtil.WriteInt32(ref bytes, offset, -1); // set Sgemented-Byte-Size(null)
                return 4;
            }
            else
            {
                var __sa = offset;
            
                // 16 = 8 header bytes + 4 × 2 index slots.
                offset += 16;
                // Item_Idx at index 0 is written first, then Effect_Value at index 1.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 0, value.Item_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 1, value.Effect_Value);
                
                // Header for last index 1; the result is the record length.
                return ObjectSegmentHelper.WriteSize(ref bytes, __sa, offset, 1);
            }
        }

        public override global::Model.Gacha_Item_Result_Effect Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first header int holds the total size or -1.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps the record bytes without copying them.
            return new Gacha_Item_Result_EffectObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Lazy view over an encoded Gacha_Item_Result_Effect with two fixed-width ints.
    /// </summary>
    public class Gacha_Item_Result_EffectObjectSegment<TTypeResolver> : global::Model.Gacha_Item_Result_Effect, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Two members, each 4 bytes wide.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4 };

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Gacha_Item_Result_EffectObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            this.__originalBytes = originalBytes;
            // Child tracker for this segment, used by its setters and its dirty check.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Declared last index 1, compared with the stored one.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 1, __elementSizes);
        }

        public override int Item_Idx
        {
            get
            {
                // Member index 0, read through the helper.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Effect_Value
        {
            get
            {
                // Member index 1, read through the helper.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when extra fixed bytes exist or the tracker is dirty.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __sa = offset;
            
                // 16 = 4 size + 4 last index + 8 for two index slots.
                offset += 16;
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __sa, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __sa, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                
                // Writes the size and last index (1) at the record start and returns the total.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __sa, offset, 1);
            }
            else
            {
                // Direct copy of the unchanged record.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Gacha_Item_Result_EffectList, with one DataList member at index 0.
    /// </summary>
    public class Gacha_Item_Result_EffectListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Gacha_Item_Result_EffectList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Gacha_Item_Result_EffectListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Gacha_Item_Result_EffectList value)
        {
            ZeroFormatter.Segments.IZeroFormatterSegment z = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (z != null)
            {
                // An already-decoded segment handles its own output.
                return z.Serialize(ref bytes, offset);
            }
            else if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1); // set Sgemented-Byte-Size(null)
                return 4;
            }
            else
            {
                var __sa = offset;
            
                // 12 = 8 header bytes + one index slot.
                offset += 12;
                // DataList is written by the resolver's list formatter for
                // Gacha_Item_Result_Effect.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Item_Result_Effect>>(ref bytes, __sa, offset, 0, value.DataList);
                
                // The header reports last index 0.
                return ObjectSegmentHelper.WriteSize(ref bytes, __sa, offset, 0);
            }
        }

        public override global::Model.Gacha_Item_Result_EffectList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // A null record takes just its 4-byte marker.
                byteSize = 4;
                return null;
            }

            // The segment spans exactly byteSize bytes from offset.
            return new Gacha_Item_Result_EffectListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Lazy view over an encoded Gacha_Item_Result_EffectList whose DataList is cached.
    /// </summary>
    public class Gacha_Item_Result_EffectListObjectSegment<TTypeResolver> : global::Model.Gacha_Item_Result_EffectList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        static readonly int[] __elementSizes = new int[] { 0 };

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Item_Result_Effect>> _DataList;

        public Gacha_Item_Result_EffectListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Declared last index 0.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

            // The cache wraps member 0's bytes and uses this segment's tracker. It is built only
            // after the stored last index has been read.
            this._DataList = new CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Item_Result_Effect>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override System.Collections.Generic.List<global::Model.Gacha_Item_Result_Effect> DataList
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
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __sa = offset;
            
                offset += 12;
                // The list is written from the cache; ref gives the helper access to the field.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Gacha_Item_Result_Effect>>(ref targetBytes, __sa, offset, 0, ref _DataList);
                
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __sa, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Gacha_Slot_Base, with four int members at indices 0 to 3.
    /// </summary>
    public class Gacha_Slot_BaseFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Gacha_Slot_Base>
        where TTypeResolver : ITypeResolver, new()
    {
        public Gacha_Slot_BaseFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Gacha_Slot_Base value)
        {
            ZeroFormatter.Segments.IZeroFormatterSegment z = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (z != null)
            {
                return z.Serialize(ref bytes, offset);
            }
            else if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1); // set Sgemented-Byte-Size(null)
                return 4;
            }
            else
            {
                var __sa = offset;
            
                // 24 = 4 size + 4 last index + 4 × 4 index slots.
                offset += 24;
                // Gacha_Slot is index 0, followed by the three Accumulate_Reward members at
                // indices 1, 2 and 3.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 0, value.Gacha_Slot);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 1, value.Accumulate_Reward_Count);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 2, value.Accumulate_Reward_Item_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __sa, offset, 3, value.Accumulate_Reward_Item_Count);
                
                // Last index 3 closes the header, and the total length is returned.
                return ObjectSegmentHelper.WriteSize(ref bytes, __sa, offset, 3);
            }
        }

        public override global::Model.Gacha_Slot_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // Reads the size prefix; -1 stands for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Gives back a Gacha_Slot_BaseObjectSegment over the record bytes instead of a copied
            // object.
            return new Gacha_Slot_BaseObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
