/*
 * Exposes a serialized Survival_Stage_Info record as a subclass whose property getters and setters
 * go through ObjectSegmentHelper against the original byte range, and does the same for the
 * Survival_Stage_InfoList wrapper. Survival_Stage_InfoListFormatter.Deserialize reads the leading
 * size and, unless it is -1 for null, wraps that range in a Survival_Stage_InfoListObjectSegment.
 * Its Serialize either hands off to an existing segment or writes a plain object's DataList into a
 * new record. Each segment creates a child DirtyTracker and shares it with its CacheSegment
 * fields, and its Serialize uses that tracker and __extraFixedBytes to choose between copying the
 * original bytes and rebuilding the record index by index. The property indexes in the getters,
 * setters, constructor and Serialize must stay in step, since each one names one slot of the
 * record header.
 */
#pragma warning disable 168 // variable declared but not used
#pragma warning disable 219 // variable assigned but not used
#pragma warning disable 618 // 'xxx' is obsolete
#pragma warning disable 649 // field 'xxx' is never assigned to, and will always have its default value 'yyy'

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using ZeroFormatter.Segments;

    /// <summary>
    /// Fixed int properties sit at indexes 0–2 and 7–17 and strings at 3–6. Each accessor passes
    /// its own index, so renumbering one property means changing its getter, setter, Serialize call
    /// and __elementSizes entry together.
    /// </summary>
    public class Survival_Stage_InfoObjectSegment<TTypeResolver> : global::Model.Survival_Stage_Info, ZeroFormatter.Segments.IZeroFormatterSegment  where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The byte range this view was built on. Fixed getters read from it, GetBufferReference
        /// returns it, and the unchanged Serialize path copies from it.
        /// </summary>
        private readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker created in the constructor and passed to every setter, helper call and
        /// CacheSegment here. Its IsDirty state alone decides CanDirectCopy, and it also decides
        /// part of Serialize's choice.
        /// </summary>
        private readonly DirtyTracker __tracker;

        /// <summary>
        /// Read from the second int32 of the record. The header Serialize reserves, 4 * (last index
        /// + 3) bytes, holds a 4-byte size, this 4-byte value and one 4-byte slot for each index
        /// from 0 to the last.
        /// </summary>
        private readonly int __binaryLastIndex;
        /// <summary>
        /// Built from __binaryLastIndex, this class's last index 17 and __elementSizes. Whenever it
        /// is non-null, Serialize rebuilds the record even if the tracker is clean.
        /// </summary>
        private readonly byte[] __extraFixedBytes;
        
        /// <summary>
        /// One cache per string property, for indexes 3 to 6. Each is built over the segment
        /// GetSegment returns for its index, and Serialize passes each by ref to
        /// SerializeCacheSegment.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Map_Bundle_Name;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Survival_Stage_Map_Resource;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _BG_Resource;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _Bg_Bundle_Name;
        
        public Survival_Stage_InfoObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            // ReadInt32 takes the array by ref, so a local copy of the reference is used and the
            // ArraySegment field stays untouched.
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child replaces both the field and the parameter, so everything below that uses
            // __tracker gets the child, not the caller's tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the leading int32 size and reads the stored last index.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Must run after __binaryLastIndex is set, because it takes that value.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 17, __elementSizes);
            // Indexes 3 to 6 are the variable-length strings, which is why __elementSizes holds 0
            // for them.
            this._Map_Bundle_Name = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
            this._Survival_Stage_Map_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
            this._BG_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, __tracker));
            this._Bg_Bundle_Name = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 6, __binaryLastIndex, __tracker));
        }
        
        /// <summary>
        /// Indexes 0, 1 and 2 are fixed ints. Every get and set calls the helper with the buffer,
        /// the stored last index, the extra bytes and the tracker, rather than keeping a field.
        /// </summary>
        public override int Stage_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Stage_Row
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Stage_Type_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        /// <summary>
        /// String properties go through their CacheSegment's Value instead of the helper, so reads
        /// and writes use that cache's state.
        /// </summary>
        public override string  Map_Bundle_Name
        {
            get { return _Map_Bundle_Name.Value; }
            set { _Map_Bundle_Name.Value = value; }
        }
        
        public override string  Survival_Stage_Map_Resource
        {
            get { return _Survival_Stage_Map_Resource.Value; }
            set { _Survival_Stage_Map_Resource.Value = value; }
        }
        
        public override string  BG_Resource
        {
            get { return _BG_Resource.Value; }
            set { _BG_Resource.Value = value; }
        }
        
        public override string  Bg_Bundle_Name
        {
            get { return _Bg_Bundle_Name.Value; }
            set { _Bg_Bundle_Name.Value = value; }
        }
        
        /// <summary>
        /// Fixed ints resume at index 7, after the four strings, and run to 17. Each accessor names
        /// its index explicitly.
        /// </summary>
        public override int Stage_Bgm_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Survival_Play_Time
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Play_Result_Star3
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Play_Result_Star2
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Progress_Reward
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Clear_Type_Idx1
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Clear_Type_StarVal1
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Clear_Type_Idx2
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Clear_Type_StarVal2
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Clear_Type_Idx3
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Clear_Type_StarVal3
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        /// <summary>
        /// Looks only at the tracker. Serialize also checks __extraFixedBytes before it takes the
        /// copy path.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }
        
        /// <summary>
        /// Returns the original ArraySegment, which still points into the array passed to the
        /// constructor.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }
        
        /// <summary>
        /// Rebuilds when there are extra fixed bytes or the tracker is dirty, and otherwise copies
        /// the original range. It returns what WriteSize or DirectCopyAll returns.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {                
                var startOffset = offset;
                // 4 * (17 + 3) = 80 bytes: 4 for the size, 4 for the last index and 18 four-byte
                // slots for indexes 0–17. Property data starts right after this header.
                offset += 4 * (17 + 3); // scan all property, fixed's offset + variable's indexes
                
                // Each call gets startOffset to find the header and the current offset for its
                // data. Its return is added so the next property follows directly. The calls run
                // in index order, 0 to 17.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Strings at 3–6 are written from their caches. Each cache is passed by ref, so
                // the helper may reassign the field.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref this._Map_Bundle_Name);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref this._Survival_Stage_Map_Resource);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 5, ref this._BG_Resource);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 6, ref this._Bg_Bundle_Name);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 17, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                
                // startOffset and the final offset span the whole rebuilt record, header included.
                // If each fixed int takes the 4 bytes __elementSizes gives it, that is 80 + 14 × 4
                // = 136 bytes plus the four string encodings.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 17); // write properly total size
            }
            else
            {
                // Clean tracker and no extra fixed bytes: the bytes come straight from
                // __originalBytes without any property being read.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
        
        // Code Map, use to calc variable container size
        // [Fixed, Fixed, Fixed, Variable(3), Variable(4), Variable(5), Variable(6), Fixed(7), Fixed(8), Fixed(9), Fixed(10), Fixed(11), Fixed(12), Fixed(13), Fixed(14), Fixed(15), Fixed(16), Fixed(17)]
        private static readonly int[] __elementSizes = new int[]{4, 4, 4, 0, 0, 0, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4};
    }

    /// <summary>
    /// Formatter for the list wrapper. GetLength returns null, the variable-length case, and null
    /// values are written as a single -1 int32.
    /// </summary>
    public class Survival_Stage_InfoListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Survival_Stage_InfoList>  where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {        
                
        public Survival_Stage_InfoListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }
        
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Survival_Stage_InfoList value)
        {
            // A value that is already a segment, such as one returned by Deserialize, serializes
            // itself and may copy its original bytes.
            var segment = value as IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            // Null is encoded as a lone -1 size taking 4 bytes, which Deserialize turns back into
            // null.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            
            var startOffset = offset;
            // That is a 4-byte size, a 4-byte last index and one slot for index 0, the same 4 * (0
            // + 3) header the list segment reserves.
            offset += 12; // 3 * 4(consists of byteSize 4 and fields 2)
                    
            // DataList is the only property, at index 0, and it is written through
            // SerializeFromFormatter for the List<Survival_Stage_Info> type.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Survival_Stage_Info>>(ref bytes, startOffset, offset, 0, value.DataList);

            // Last index 0 matches the single-property header.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }
        
        /// <summary>
        /// Reads the size from the first int32. The returned view keeps a reference into bytes, so
        /// later writes to that array show through it.
        /// </summary>
        public override global::Model.Survival_Stage_InfoList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Null takes only the 4-byte marker, so byteSize reports those 4 bytes instead of
                // -1.
                byteSize = 4;
                return null;
            }

            // The range starts at the size field and covers byteSize bytes, so the segment's own
            // header is inside it.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Survival_Stage_InfoListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize)); 
        }
    }
    
    /// <summary>
    /// View over a list-wrapper record whose only property, DataList at index 0, is variable-length
    /// and held in a CacheSegment.
    /// </summary>
    public class Survival_Stage_InfoListObjectSegment<TTypeResolver> : global::Model.Survival_Stage_InfoList, ZeroFormatter.Segments.IZeroFormatterSegment  where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        private readonly System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;

        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        
        /// <summary>
        /// Built over the index-0 segment in the constructor. The DataList property and Serialize
        /// both go through it.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Survival_Stage_Info>> _DataList;
        
        public Survival_Stage_InfoListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Child tracker, as in the record view. DataList's cache receives it.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Last index 0 and a one-entry __elementSizes of 0 describe the single variable
            // property.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Survival_Stage_Info>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }
        
        public override global::System.Collections.Generic.List<global::Model.Survival_Stage_Info>  DataList
        {
            // Getter and setter both delegate to the cache's Value.
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }
        
        /// <summary>
        /// Only the tracker decides this, not __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }
        
        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }
        
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Same choice as in the record view: rebuild when there are extra fixed bytes or the
            // tracker is dirty, otherwise copy.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {                
                var startOffset = offset;
                // 4 * (0 + 3) = 12 bytes of header, matching the 12 the list formatter reserves.
                offset += 4 * (0 + 3); // scan all property, fixed's offset + variable's indexes
                
                // Index 0 is written from the cache after the header, passed by ref so the helper
                // may reassign the field.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Survival_Stage_Info>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0); // write properly total size
            }
            else
            {
                // Clean tracker and no extra fixed bytes: the original range is copied without
                // reading DataList.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
        
        // Code Map, use to calc variable container size
        // [Variable(0)]
        private static readonly int[] __elementSizes = new int[1];
    }
}

#pragma warning restore 168
#pragma warning restore 219
#pragma warning restore 618
#pragma warning restore 649
