/*
 * Provides lazy binary views and formatters for three table models. A formatter writes a model as
 * a length-prefixed block: a header of 4-byte fields, then the member values. A null model is
 * written as a -1 marker instead. Deserialize wraps such a block in an ObjectSegment that reads
 * fixed-size members from the shared bytes and holds variable-length members in CacheSegments. All
 * accessors of one segment share a child DirtyTracker. While that tracker is clean and no extra
 * fixed bytes exist, Serialize copies the original block; otherwise it rebuilds header and members
 * in index order through ObjectSegmentHelper.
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
    /// Overrides every property of Field_Object_Table with accessors over a serialized block, so a
    /// deserialized table can be read, changed and written out again. Members 0–26 are 24 fixed
    /// 4-byte int or float values and three strings at indices 1, 3 and 4.
    /// </summary>
    public class Field_Object_TableObjectSegment<TTypeResolver> : global::Model.Field_Object_Table, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The block this segment was built from, starting at its size field; fixed getters and
        /// setters work against it and DirectCopyAll copies it whole.
        /// </summary>
        private readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child of the tracker handed to the constructor; it is passed to every fixed accessor and
        /// every CacheSegment of this instance, and its IsDirty decides between copying and
        /// rebuilding.
        /// </summary>
        private readonly DirtyTracker __tracker;
        /// <summary>
        /// Highest member index recorded in the block, read from the 4 bytes after the size field
        /// and passed to every helper call alongside the index being accessed.
        /// </summary>
        private readonly int __binaryLastIndex;

        /// <summary>
        /// [0]:index,size, [1]:variable, [2]:index,size, [3]:variable, [4]:variable, 
       /// [5]:index,size, [6]:index,size, [7]:index,size, [8]:index,size, [9]:index,size, 
       /// [10]:index,size, [11]:index,size, [12]:index,size, [13]:index,size, [14]:index,size, 
       /// [15]:index,size, [16]:index,size, [17]:index,size, [18]:index,size, [19]:index,size, 
       /// [20]:index,size, [21]:index,size, [22]:index,size, [23]:index,size, [24]:index,size, 
       /// [25]:index,size, [26]:index,size
        /// </summary>
        private readonly byte[] __extraFixedBytes;

        
        /// <summary>
        /// Variable-length members live in CacheSegments built over their stored bytes; properties
        /// go through Value, and Serialize hands each field by ref to SerializeCacheSegment.
        /// </summary>
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Object_Name;  // [1]
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Object_Resource;  // [3]
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Res_AssetBundle_Name;  // [4]

        /// <summary>
        /// Builds the view over the given slice without copying its array: it reads the last index,
        /// prepares the extra fixed bytes and creates one CacheSegment per string member. The slice
        /// must start at the block's size field, as the Deserialize methods in this namespace
        /// supply.
        /// </summary>
        public Field_Object_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // The child tracker is stored before any CacheSegment is created, since each of them
            // receives __tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            
            // Offset+4 skips the 4-byte size that Deserialize read at Offset; __bytes is a local
            // copy of the array reference because ReadInt32 takes it by ref.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Combines the stored last index with this class's highest index 26 and the per-member
            // sizes. Every fixed getter and setter receives the result, and Serialize rebuilds
            // rather than copies whenever it is non-null.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 26, __elementSizes);
  
            // Each string member gets its cache from the region GetSegment returns for its index
            // (1, 3, 4), all tied to the same child tracker.
            _Object_Name = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker)); // [1]
            _Object_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker)); // [3]
            _Res_AssetBundle_Name = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker)); // [4]
        }
        /// <summary>
        /// One entry per member index 0–26: 4 for each int or float, 0 for the strings at 1, 3 and
        /// 4. If a member is added or retyped, this table, the 26 in the constructor and Serialize,
        /// and the header size must change together.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]{ 4, 0, 4, 0, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };

        /// <summary>
        /// Fixed members have no cache: each get and set calls ObjectSegmentHelper with the member
        /// index, the stored last index, the extra fixed bytes and the tracker, so every read goes
        /// back to the buffer.
        /// </summary>
        public override int Object_Id
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [0]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [0]
        }

        /// <summary>
        /// String members go through the CacheSegment built in the constructor instead of the
        /// fixed-property helpers.
        /// </summary>
        public override string Object_Name
        {
            get { return _Object_Name.Value; }  // [1]
            set { _Object_Name.Value = value; } // [1]
        }

        public override int Object_Type_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [2]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [2]
        }

        public override string Object_Resource
        {
            get { return _Object_Resource.Value; }  // [3]
            set { _Object_Resource.Value = value; } // [3]
        }

        public override string Res_AssetBundle_Name
        {
            get { return _Res_AssetBundle_Name.Value; }  // [4]
            set { _Res_AssetBundle_Name.Value = value; } // [4]
        }

        public override int Physics_State
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [5]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [5]
        }

        public override int Destruction_Type_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [6]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [6]
        }

        public override int Object_Team_Type_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [7]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [7]
        }

        public override int Apply_Team_Type_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [8]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [8]
        }

        /// <summary>
        /// Float members use the same helpers with float as the type argument and, like the ints,
        /// have a 4-byte entry in __elementSizes.
        /// </summary>
        public override float Effect_Time
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [9]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [9]
        }

        public override float Effect_Interval
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [10]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [10]
        }

        public override int Effect_After_Delete
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [11]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [11]
        }

        public override int Attribute_Idx_1
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [12]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [12]
        }

        public override float Attribute_Val_1
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [13]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [13]
        }

        public override int Attribute_Idx_2
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [14]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [14]
        }

        public override float Attribute_Val_2
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [15]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [15]
        }

        public override int Attribute_Idx_3
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [16]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [16]
        }

        public override float Attribute_Val_3
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [17]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [17]
        }

        public override int Buff_Type_idx_1
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [18]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [18]
        }

        public override int Buff_Type_idx_2
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [19]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [19]
        }

        public override int Buff_Type_idx_3
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [20]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [20]
        }

        public override float Position_X
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [21]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [21]
        }

        public override float Position_Y
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [22]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [22]
        }

        public override float Rand_Area_X
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [23]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [23]
        }

        public override float Rand_Area_Y
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [24]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [24]
        }

        public override int Object_Landing
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [25]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [25]
        }

        /// <summary>
        /// Index 26 is the highest member index, matching the 26 given to CreateExtraFixedBytes and
        /// WriteSize.
        /// </summary>
        public override int Sync
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, __tracker); }  // [26]
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, value, __tracker); }      // [26]
        }


        /// <summary>
        /// Reports whether the original block may be reused as is, judged only by the child
        /// tracker's IsDirty.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// ArraySegment is a struct over the same array, so the caller receives the shared bytes of
        /// this block, not a copy.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Writes this table at offset in targetBytes and returns the number of bytes written,
        /// either rebuilt member by member or copied whole.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A rebuild is needed when anything was changed through this instance or when extra
            // fixed bytes exist; otherwise the original bytes still describe the table exactly.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __temp = offset;
                // Reserves the header: 4 bytes of size, 4 of last index and 27 slots of 4 for
                // indices 0–26, so 4 + 28 * 4 = 116 bytes. With offset 100, __temp stays 100 and
                // the first member is written at 216.
                offset += 4 + ((29 - 1) * 4);

                // Each call gets the header start __temp, the current write position and the
                // member index, and returns the bytes it appended. That return value advances
                // offset, so the calls must run in index order 0 to 26. Fixed calls also receive
                // the original and extra fixed bytes to take the current value from.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // String members are written from their CacheSegment, passed by ref. In the
                // example, member 0 fills 216–219, Object_Name starts at 220, and its length
                // decides where member 2 begins.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __temp, offset, 1, ref this._Object_Name); // [1]
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __temp, offset, 3, ref this._Object_Resource); // [3]
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __temp, offset, 4, ref this._Res_AssetBundle_Name); // [4]
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __temp, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __temp, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __temp, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __temp, offset, 15, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 16, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __temp, offset, 17, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 18, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 19, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 20, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __temp, offset, 21, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __temp, offset, 22, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __temp, offset, 23, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __temp, offset, 24, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 25, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __temp, offset, 26, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // Fills in the header at __temp with the end position and last index 26; the size
                // Deserialize later reads at the block start comes from here, and this call's
                // result is what Serialize returns.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __temp, offset, 26 + 0);
            }
            else
            {
                // The block is unchanged and needs no extra fixed bytes, so it is copied byte for
                // byte to offset, keeping its stored layout and last index.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Field_Object_TableList, a model whose single member DataList sits at index 0.
    /// </summary>
    public class Field_Object_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Field_Object_TableList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Field_Object_TableListFormatter()
        {
        }


        /// <summary>
        /// Null marks the encoding as variable length; the size of each block is known only from
        /// its 4-byte prefix.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Field_Object_TableList value)
        {
                // A value that is already a segment serializes itself, which allows a direct copy
                // of untouched bytes. A null value also fails the as-cast, so it falls through to
                // the null check below.
                var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
            
            if (value == null)
            {
                // -1 in the size field stands for null and takes exactly 4 bytes, which
                // Deserialize recognizes.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                var __temp = offset;
                // Header of 4 + 2 * 4 = 12 bytes: size, last index and one slot for index 0.
                offset += 4 + ((3 - 1) * 4);

                // A plain model's list is written through the resolver's formatter for
                // List<Field_Object_Table>, starting right after the header.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Field_Object_Table>>(ref bytes, __temp, offset, 0, value.DataList);

                // Last index 0 is the same value the segment's Serialize passes, so both paths
                // produce the same header shape.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __temp, offset, 0);
            }
        }

        /// <summary>
        /// Reads the size prefix and, unless it is -1, returns a segment over exactly byteSize
        /// bytes from offset; byteSize tells the caller how far to advance.
        /// </summary>
        public override global::Model.Field_Object_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The null marker took 4 bytes, so byteSize is set to 4 instead of being left at
                // -1.
                byteSize = 4;
                return null;
            }
            else
            {
                // The segment wraps the caller's array rather than a copy of it, so its fixed
                // accessors read whatever that region holds later.
                return new Field_Object_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }


    /// <summary>
    /// Segment for Field_Object_TableList: its only member, the list at index 0, lives in a
    /// CacheSegment, so it has no fixed members.
    /// </summary>
    public class Field_Object_TableListObjectSegment<TTypeResolver> : global::Model.Field_Object_TableList, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        private readonly System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;

        /// <summary>
        /// [0]:variable
        /// </summary>
        private readonly byte[] __extraFixedBytes;

        
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Field_Object_Table>> _DataList;  // [0]

        public Field_Object_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // The child tracker is taken before the CacheSegment is built, so the list's cache
            // shares it.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            
            // Same header layout as the table segment: size at Offset, last index at Offset+4.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // This class's highest index is 0 and its single size is 0, because the only member
            // has variable length.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
  
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Field_Object_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker)); // [0]
        }
        private static readonly int[] __elementSizes = new int[]{ 0 };

        /// <summary>
        /// DataList is read and replaced through the cache's Value; assigning a new list goes to
        /// the cache, not to the buffer.
        /// </summary>
        public override global::System.Collections.Generic.List<global::Model.Field_Object_Table> DataList
        {
            get { return _DataList.Value; } // [0]
            set { _DataList.Value = value; } // [0]
        }


        /// <summary>
        /// A clean child tracker means the original block can be reused unchanged.
        /// </summary>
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
            // Same rebuild condition as the table segment: extra fixed bytes present or the
            // tracker dirty.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __temp = offset;
                // Reserves 4 + 2 * 4 = 12 header bytes: size, last index and the slot for index 0.
                // From offset 0, the list is written starting at 12.
                offset += 4 + ((3 - 1) * 4);

                // The list is written from its cache, passed by ref, and the returned length moves
                // offset to the end of the block.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Field_Object_Table>>(ref targetBytes, __temp, offset, 0, ref this._DataList); // [0]

                // Last index 0 goes into the header together with the block size.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __temp, offset, 0 + 0);
            }
            else
            {
                // Otherwise the whole original block is copied unchanged to offset.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Formatter for Filter_Table, whose two string members are Text_Value at index 0 and ReText at
    /// index 1.
    /// </summary>
    public class Filter_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Filter_Table> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Filter_TableFormatter()
        {
        }


        /// <summary>
        /// Variable length, like the other formatters here; the prefix gives each block's size.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Filter_Table value)
        {
                // Instances produced by Deserialize take the segment path; null falls through to
                // the -1 marker.
                var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                if (segment != null)
                {
                    return segment.Serialize(ref bytes, offset);
                }
            
            if (value == null)
            {
                // The same 4-byte -1 null marker that Deserialize checks for.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            else
            {
                var __temp = offset;
                // Header of 4 + 3 * 4 = 16 bytes: size, last index and slots for indices 0 and 1.
                // From offset 50, Text_Value is written at 66 and ReText immediately after it.
                offset += 4 + ((4 - 1) * 4);

                // Strings go through the resolver's string formatter; the two calls must stay in
                // index order because each starts where the previous one ended.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __temp, offset, 0, value.Text_Value);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __temp, offset, 1, value.ReText);

                // Last index 1 matches the two members and the value Filter_TableObjectSegment
                // writes.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __temp, offset, 1);
            }
        }

        /// <summary>
        /// Same null marker and wrapping of the raw slice as the list formatter.
        /// </summary>
        public override global::Model.Filter_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Four bytes were consumed by the null marker.
                byteSize = 4;
                return null;
            }
            else
            {
                return new Filter_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
            }
        }
    }


    /// <summary>
    /// Segment for Filter_Table; both members are strings held in CacheSegments, so it has no
    /// fixed-property accessors.
    /// </summary>
    public class Filter_TableObjectSegment<TTypeResolver> : global::Model.Filter_Table, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        private readonly System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;

        /// <summary>
        /// [0]:variable, [1]:variable
        /// </summary>
        private readonly byte[] __extraFixedBytes;

        
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Text_Value;  // [0]
        private ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _ReText;  // [1]

        public Filter_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // The child tracker is stored before the two caches are created, since both receive
            // it.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            
            // Reads the last index stored after the 4-byte size.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // The stored last index is combined with 1, this class's highest member index.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);
  
            // GetSegment with indices 0 and 1 finds each string's bytes inside the slice.
            _Text_Value = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker)); // [0]
            _ReText = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker)); // [1]
        }
        /// <summary>
        /// Two zero entries: neither member has a fixed width.
        /// </summary>
        private static readonly int[] __elementSizes = new int[2];

        /// <summary>
        /// Both properties read and replace their value through the matching CacheSegment.
        /// </summary>
        public override string Text_Value
        {
            get { return _Text_Value.Value; }  // [0]
            set { _Text_Value.Value = value; } // [0]
        }

        public override string ReText
        {
            get { return _ReText.Value; }  // [1]
            set { _ReText.Value = value; } // [1]
        }


        /// <summary>
        /// Judged only by the child tracker, as in the other segments.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the shared original slice rather than a copy.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __temp = offset;
                // The same 16-byte header as Filter_TableFormatter.Serialize, so both paths write
                // the same layout.
                offset += 4 + ((4 - 1) * 4);

                // Members are written from their caches in index order, each starting at the end
                // of the previous one.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __temp, offset, 0, ref this._Text_Value); // [0]
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __temp, offset, 1, ref this._ReText); // [1]

                // Last index 1 is written into the header with the final size.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __temp, offset, 1 + 0);
            }
            else
            {
                // The whole original block is copied unchanged to offset.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
