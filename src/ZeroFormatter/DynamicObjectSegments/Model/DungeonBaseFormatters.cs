/*
 * Reads and writes four dungeon record types and their list wrappers in ZeroFormatter's binary
 * object layout. Each formatter's Deserialize checks for a -1 null marker and otherwise wraps the
 * record's bytes in an ObjectSegment subclass without copying them, and the property getters and
 * setters work directly on that byte slice. Every ObjectSegment shares a child DirtyTracker among
 * its properties, and its Serialize copies the original bytes as they are when nothing changed and
 * the stored layout matches, and rebuilds the record otherwise. For the shown formatters,
 * Serialize of an already-deserialized value is passed back to the segment, so untouched data can
 * be copied straight through.
 */
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;
using System;
using System.Collections.Generic;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Hero_Dungeon_Base whose four int properties read from and write to the original serialized
    /// bytes. It has no formatter of its own here, so instances come from whatever code
    /// deserializes a Hero_Dungeon_Base.
    /// </summary>
    public class Hero_Dungeon_BaseObjectSegment<TTypeResolver> : global::Model.Hero_Dungeon_Base, ZeroFormatter.Segments.IZeroFormatterSegment
      where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Byte width of each property by index, 0 through 3, all 4-byte ints.
        /// CreateExtraFixedBytes uses it to size values that the stored record does not hold.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4 };

        /// <summary>
        /// Slice of the caller's array holding this record. The size int is at Offset+0, the last
        /// index at Offset+4, and the fields follow; the array is referenced, not copied.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Highest field index recorded in the stored bytes. It can be lower than the 3 this type
        /// declares, and every accessor passes it so the helper knows which indexes exist in the
        /// binary.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Set by CreateExtraFixedBytes from the stored last index, the declared last index and
        /// __elementSizes. When it is non-null, Serialize always rebuilds the record instead of
        /// copying the slice.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        public Hero_Dungeon_BaseObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The segment gets its own child of the passed tracker, and all properties share it.
            // Its IsDirty decides whether Serialize may copy the original bytes unchanged.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The read starts at originalBytes.Offset because the slice usually sits inside a
            // larger shared array, so index 4 of the array itself would point to the wrong record.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // 3 is the last index this type declares, so the helper can compare it with the stored
            // __binaryLastIndex.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
            ;
        }


        public override global::System.Int32 Hero_Idx
        {
            get
            {
                // Index 0 selects the first slot. The helper reads from the original slice or from
                // __extraFixedBytes according to __binaryLastIndex, and the same index must be
                // used in the setter and in Serialize.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // The tracker goes to the helper along with the value so the write can be
                // recorded. That recording is what CanDirectCopy and Serialize later check through
                // IsDirty.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 1. Each property's index has to match its position in __elementSizes and the
        /// SerializeFixedLength call with the same index.
        /// </summary>
        public override global::System.Int32 Difficulty_Type_Idx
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

        public override global::System.Int32 Entry_Level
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

        /// <summary>
        /// Index 3, the last declared index, matching the 3 given to CreateExtraFixedBytes and
        /// WriteSize.
        /// </summary>
        public override global::System.Int32 Stage_Idx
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
        /// True only while the shared tracker reports no change, so the original bytes still
        /// describe the current values.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the stored slice itself, so callers see the caller-owned array that this segment
        /// reads from.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when the stored record lacks declared fields (non-null extra bytes) or when
            // something was changed. Otherwise the old bytes are still exact and can be copied.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Reserves the header before writing any field. 24 = 4 for the size, 4 for the
                // last index, and 4 for each of the four indexes 0–3. For example, a record
                // started at offset 100 gets its first value written at 124.
                offset += 24;
                // startOffset is passed so the helper can work out the field's position relative
                // to the record start, and the bytes it wrote are added to offset so the next
                // field follows directly.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // WriteSize fills the reserved header using last index 3, and its return value is
                // the byte count handed back to the caller.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 3);
            }
            else
            {
                // Unchanged path: the original slice is copied to the target as is, and its length
                // is returned.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    
    /// <summary>
    /// Formatter for Hero_Dungeon_BaseList, an object with a single List&lt;Hero_Dungeon_Base&gt;
    /// field at index 0.
    /// </summary>
    public class Hero_Dungeon_BaseListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Dungeon_BaseList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_Dungeon_BaseListFormatter()
        {
        }

        /// <summary>
        /// null marks the length as variable, because it depends on how many entries the list
        /// holds.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Dungeon_BaseList value)
        {
            // A value that came from Deserialize is already a segment and serializes itself, which
            // lets unchanged data be copied straight through. A null value fails the cast and
            // falls through to the null check.
            var zeroFormatterSegment =  value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // -1 in the size slot stands for a null object. It takes 4 bytes, which
                // Deserialize reports back as byteSize.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                
                var startOffset = offset;
                // 12 bytes of header = size int, last-index int and one 4-byte slot for index 0.
                offset += 12;
                                  
                // The list is written by whichever formatter TTypeResolver supplies for
                // List<Hero_Dungeon_Base>, and it is placed right after the header.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Hero_Dungeon_Base>>(ref bytes, startOffset, offset, 0, value.DataList);
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }
        
        /// <summary>
        /// byteSize tells the caller how far to move past this record, including the 4-byte null
        /// marker case.
        /// </summary>
        public override global::Model.Hero_Dungeon_BaseList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int of a record is its total byte size, and it is also the null marker.
            // For example, -1 written at offset 100 makes this return null with byteSize 4.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // The segment covers exactly byteSize bytes from offset and keeps a reference to
            // bytes, so the array must not be overwritten while the returned object is in use.
            return new Hero_Dungeon_BaseListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    
    
    /// <summary>
    /// Hero_Dungeon_BaseList whose DataList is decoded from the original bytes through a
    /// CacheSegment.
    /// </summary>
    public class Hero_Dungeon_BaseListObjectSegment<TTypeResolver> : global::Model.Hero_Dungeon_BaseList, ZeroFormatter.Segments.IZeroFormatterSegment
      where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// 0 marks index 0 as variable-length, since a list has no fixed byte width.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Wraps the slice for index 0 and holds any value assigned later. It is not readonly
        /// because Serialize passes it by ref to the helper.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Hero_Dungeon_Base>> _DataList;

        public Hero_Dungeon_BaseListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // 0 is the declared last index, as the list field is the only member.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // The constructor only hands the byte slice for index 0 to the wrapper, and getting
            // the list is left to the wrapper's Value.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Hero_Dungeon_Base>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
            ;
        }


        public override global::System.Collections.Generic.List<global::Model.Hero_Dungeon_Base> DataList
        {
            get
            {
                return _DataList.Value;
            }

            set
            {
                // Assigning goes through the wrapper, which was built with the shared tracker, so
                // the new list is what Serialize writes.
                _DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Same 12-byte header as the formatter's path: two ints plus one slot for index 0.
                offset += 12;
                // Passed by ref so the helper can act on the wrapper field itself and not on a
                // copy of it.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Hero_Dungeon_Base>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    
    /// <summary>
    /// Formatter for Hero_Dungeon_Enemy, a record of six int fields at indexes 0–5.
    /// </summary>
    public class Hero_Dungeon_EnemyFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Dungeon_Enemy>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_Dungeon_EnemyFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Dungeon_Enemy value)
        {
            var zeroFormatterSegment =  value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                
                var startOffset = offset;
                // 32 = 8 bytes for size and last index + 6 slots × 4 bytes. Field values begin
                // right after, at startOffset + 32.
                offset += 32;
                                  
                // Indexes 0–5 here must match the indexes Hero_Dungeon_EnemyObjectSegment uses for
                // the same properties, or a round trip would swap values.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Monster_Group_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Hero_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Hero_Lv);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Hero_Star);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Hero_Grade_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Hero_Maxhp_Per);
                // Last index 5 is written into the header so readers know six fields are present.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
            }
        }
        
        public override global::Model.Hero_Dungeon_Enemy Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Wraps the record's byteSize bytes without copying, and the getters then read the
            // ints out of the caller's array.
            return new Hero_Dungeon_EnemyObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Hero_Dungeon_Enemy whose six int properties work directly on the serialized slice, in the
    /// same way as Hero_Dungeon_BaseObjectSegment.
    /// </summary>
    public class Hero_Dungeon_EnemyObjectSegment<TTypeResolver> : global::Model.Hero_Dungeon_Enemy, ZeroFormatter.Segments.IZeroFormatterSegment
      where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Six 4-byte entries, one per index 0–5.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4 };

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Hero_Dungeon_EnemyObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Declared last index 5. A stored record with a lower last index makes this non-null,
            // which forces a rebuild on Serialize.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 5, __elementSizes);
            ;
        }


        public override global::System.Int32 Monster_Group_Idx
        {
            get
            {
                // Index 0. The order of indexes 0–5 below follows the formatter's
                // SerializeFromFormatter calls.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Hero_Idx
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

        public override global::System.Int32 Hero_Lv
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

        public override global::System.Int32 Hero_Star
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

        public override global::System.Int32 Hero_Grade_Idx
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

        public override global::System.Int32 Hero_Maxhp_Per
        {
            get
            {
                // Index 5, the highest declared one. It is read from __extraFixedBytes when the
                // stored record ends earlier.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // The same rebuild condition as the other segments: missing stored fields or a
            // recorded change.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Same 32-byte header size as in Hero_Dungeon_EnemyFormatter.Serialize, so both
                // paths lay out the record identically.
                offset += 32;
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Header written with last index 5 after all six values are placed.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 5);
            }
            else
            {
                // Unchanged record: the original bytes are copied as they are.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    
    /// <summary>
    /// Formatter for Hero_Dungeon_EnemyList, built like Hero_Dungeon_BaseListFormatter but for a
    /// List&lt;Hero_Dungeon_Enemy&gt;.
    /// </summary>
    public class Hero_Dungeon_EnemyListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Dungeon_EnemyList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_Dungeon_EnemyListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Dungeon_EnemyList value)
        {
            var zeroFormatterSegment =  value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                
                var startOffset = offset;
                // 12-byte header for a single-field object.
                offset += 12;
                                  
                // The enemy list goes through the resolver's List<Hero_Dungeon_Enemy> formatter at
                // index 0.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Hero_Dungeon_Enemy>>(ref bytes, startOffset, offset, 0, value.DataList);
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }
        
        public override global::Model.Hero_Dungeon_EnemyList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Returns a segment over exactly byteSize bytes, so the list is read from the shared
            // array.
            return new Hero_Dungeon_EnemyListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    
    
    /// <summary>
    /// Hero_Dungeon_EnemyList with its DataList held in a CacheSegment over index 0.
    /// </summary>
    public class Hero_Dungeon_EnemyListObjectSegment<TTypeResolver> : global::Model.Hero_Dungeon_EnemyList, ZeroFormatter.Segments.IZeroFormatterSegment
      where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        static readonly int[] __elementSizes = new int[] { 0 };

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Hero_Dungeon_Enemy>> _DataList;

        public Hero_Dungeon_EnemyListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Last index 0, and __elementSizes marks that index as variable-length.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // Wrapper built from the slice for index 0 and sharing this segment's tracker.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Hero_Dungeon_Enemy>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
            ;
        }


        public override global::System.Collections.Generic.List<global::Model.Hero_Dungeon_Enemy> DataList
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
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;
                // ref lets the helper work on the wrapper field itself.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Hero_Dungeon_Enemy>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    
    /// <summary>
    /// Formatter for Hero_Dungeon_GetType: two ints at indexes 0 and 1 and a string at index 2.
    /// </summary>
    public class Hero_Dungeon_GetTypeFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Dungeon_GetType>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_Dungeon_GetTypeFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Dungeon_GetType value)
        {
            var zeroFormatterSegment =  value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                
                var startOffset = offset;
                // 20 = 8 header bytes + 3 slots × 4. The string's length is not counted here
                // because it is added by the call that writes it.
                offset += 20;
                                  
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Hero_Idx);
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Hero_GetType_Idx);
                // The string is written by the resolver's String formatter, and its byte count is
                // added to offset like the fixed fields.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 2, value.Hero_GetType_Value);
                // Last index 2, matching the three fields just written.
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 2);
            }
        }
        
        public override global::Model.Hero_Dungeon_GetType Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // Builds the segment over byteSize bytes from offset, with no copy of the array.
            return new Hero_Dungeon_GetTypeObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
    /// <summary>
    /// Hero_Dungeon_GetType mixing fixed-size ints read in place with a cached string.
    /// </summary>
    public class Hero_Dungeon_GetTypeObjectSegment<TTypeResolver> : global::Model.Hero_Dungeon_GetType, ZeroFormatter.Segments.IZeroFormatterSegment
      where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// 4, 4 for the ints. The 0 marks the string at index 2 as variable-length.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 0 };

        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Wrapper for index 2. It is not readonly because Serialize passes it by ref.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String> _Hero_GetType_Value;

        public Hero_Dungeon_GetTypeObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 2, __elementSizes);
            // Only the string gets a CacheSegment, while the ints at indexes 0 and 1 are read
            // directly through GetFixedProperty.
            this._Hero_GetType_Value = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
            ;
        }


        public override global::System.Int32 Hero_Idx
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

        public override global::System.Int32 Hero_GetType_Idx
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

        /// <summary>
        /// Reads and writes go through the wrapper and not the raw slice.
        /// </summary>
        public override global::System.String Hero_GetType_Value
        {
            get
            {
                return _Hero_GetType_Value.Value;
            }

            set
            {
                _Hero_GetType_Value.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Same 20-byte header as the formatter path: size, last index and three slots.
                offset += 20;
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Ints are written through SerializeFixedLength and the string through
                // SerializeCacheSegment, and each adds its own byte count to offset.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.String>(ref targetBytes, startOffset, offset, 2, ref this._Hero_GetType_Value);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 2);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
    
    /// <summary>
    /// Formatter for Hero_Dungeon_GetTypeList, a single List&lt;Hero_Dungeon_GetType&gt; field at
    /// index 0.
    /// </summary>
    public class Hero_Dungeon_GetTypeListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Dungeon_GetTypeList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_Dungeon_GetTypeListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Dungeon_GetTypeList value)
        {
            var zeroFormatterSegment =  value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
            {
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                
                var startOffset = offset;
                // 12-byte header: size, last index and one slot.
                offset += 12;
                                  
                // The resolver's List<Hero_Dungeon_GetType> formatter writes the list after the
                // header.
                offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Hero_Dungeon_GetType>>(ref bytes, startOffset, offset, 0, value.DataList);
                return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
            }
        }
        
        public override global::Model.Hero_Dungeon_GetTypeList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            // A non-null record becomes a list segment over its byteSize bytes of the shared
            // array.
            return new Hero_Dungeon_GetTypeListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
