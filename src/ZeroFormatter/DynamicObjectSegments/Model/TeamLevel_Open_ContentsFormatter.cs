/*
 * Serializes TeamLevel_Open_Contents, a record of five int properties, and its list wrapper
 * TeamLevel_Open_ContentsList, and reads both back as views over the serialized bytes. Each
 * formatter's Serialize hands a value that is already an IZeroFormatterSegment to that segment and
 * writes null as a -1 size. Otherwise it reserves a header, writes the properties in index order
 * and finishes with WriteSize. Deserialize turns a -1 size back into null and otherwise wraps the
 * byteSize range in the matching ObjectSegment. The segments read and write through
 * ObjectSegmentHelper with a child DirtyTracker, and their Serialize either copies the original
 * bytes or rebuilds the record, depending on that tracker and __extraFixedBytes.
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
    /// Formatter for a record of five fixed ints at indexes 0–4. Its header size must match the
    /// ObjectSegment's, which is 28 bytes in both.
    /// </summary>
    public class TeamLevel_Open_ContentsFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.TeamLevel_Open_Contents>  where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {        
                
        public TeamLevel_Open_ContentsFormatter()
        {
        }

        /// <summary>
        /// Returns null, the variable-length answer, even though every field is a fixed int.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }
        
        public override int Serialize(ref byte[] bytes, int offset, global::Model.TeamLevel_Open_Contents value)
        {
            // Values from Deserialize are segments and serialize themselves, possibly by copying
            // their original bytes.
            var segment = value as IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            // Null becomes a lone -1 size taking 4 bytes, which Deserialize maps back to null.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            
            var startOffset = offset;
            // That is a 4-byte size, a 4-byte last index and five 4-byte slots for indexes 0–4.
            offset += 28; // 7 * 4(consists of byteSize 4 and fields 6)
                    
            // Plain objects go through SerializeFromFormatter rather than the SerializeFixedLength
            // the segment uses. Each returned count moves offset past the value, and the indexes
            // 0–4 must match the segment's accessors.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Open_Team_Level);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Battle_Mode_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Area_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.String_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Lobby_Show);

            // Last index 4 is passed. If each int takes 4 bytes, the finished record is 28 + 5 × 4
            // = 48 bytes.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 4);
        }
        
        /// <summary>
        /// Reads the size from the first int32 and returns a view that references bytes, so later
        /// writes to that array show through it.
        /// </summary>
        public override global::Model.TeamLevel_Open_Contents Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Null takes only the 4-byte marker, so byteSize reports 4 instead of -1.
                byteSize = 4;
                return null;
            }

            // The range starts at the size field, so the segment's header is inside its byteSize
            // bytes.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.TeamLevel_Open_ContentsObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize)); 
        }
    }
    
    /// <summary>
    /// View over a record of five fixed ints with no variable properties, so it has no CacheSegment
    /// fields and every accessor goes through the helper.
    /// </summary>
    public class TeamLevel_Open_ContentsObjectSegment<TTypeResolver> : global::Model.TeamLevel_Open_Contents, ZeroFormatter.Segments.IZeroFormatterSegment  where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Original byte range, read by every getter, returned by GetBufferReference and copied on
        /// the clean Serialize path.
        /// </summary>
        private readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker passed to every setter and helper call. Its IsDirty state decides
        /// CanDirectCopy.
        /// </summary>
        private readonly DirtyTracker __tracker;

        /// <summary>
        /// Stored last index, read from the second int32 of the record and passed to every helper
        /// call.
        /// </summary>
        private readonly int __binaryLastIndex;
        /// <summary>
        /// Non-null forces Serialize to rebuild even when the tracker is clean.
        /// </summary>
        private readonly byte[] __extraFixedBytes;
        
        public TeamLevel_Open_ContentsObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child replaces the parameter and the field, so every later use of __tracker
            // works on the child.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the size field. ReadInt32 takes the array by ref, hence the local
            // copy.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Depends on __binaryLastIndex, set just above. 4 is this class's last index, and
            // __elementSizes has its five entries.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 4, __elementSizes);
        }
        
        /// <summary>
        /// Each fixed-int accessor calls the helper with its own index on every get and set,
        /// instead of keeping a field.
        /// </summary>
        public override int Open_Team_Level
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Battle_Mode_Type_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Area_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int String_Idx
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        public override int Lobby_Show
        {
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }
        
        /// <summary>
        /// Reports only the tracker. Serialize also checks __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }
        
        /// <summary>
        /// Returns the original ArraySegment, still pointing into the deserialized array.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }
        
        /// <summary>
        /// Rebuilds when there are extra fixed bytes or the tracker is dirty, otherwise copies. It
        /// returns what WriteSize or DirectCopyAll returns.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {                
                var startOffset = offset;
                // 4 * (5 + 2) = 28, the same header the formatter reserves: size, last index and
                // five slots.
                offset += 4 * (5 + 2); // scan all property, fixed's offset + variable's indexes
                
                // Runs in index order 0–4. Each call is given startOffset for the header slot and
                // offset for the data, and its return advances offset.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                
                // Last index 4 and the span from startOffset to offset, header included.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 4); // write properly total size
            }
            else
            {
                // Clean tracker and no extra fixed bytes: the original range is copied without
                // reading any property.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
        
        // Code Map, use to calc variable container size
        // [Fixed, Fixed, Fixed, Fixed, Fixed]
        private static readonly int[] __elementSizes = new int[]{4, 4, 4, 4, 4};
    }

    public class TeamLevel_Open_ContentsListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.TeamLevel_Open_ContentsList>  where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {        
                
        public TeamLevel_Open_ContentsListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }
        
        public override int Serialize(ref byte[] bytes, int offset, global::Model.TeamLevel_Open_ContentsList value)
        {
            var segment = value as IZeroFormatterSegment;
            // Segments from Deserialize serialize themselves, possibly by direct copy.
            if (segment != null) return segment.Serialize(ref bytes, offset);

            // Null is written as a single -1 int32 and counts as 4 bytes.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            
            var startOffset = offset;
            // That is the size, the last index and one slot for index 0, matching the list
            // segment's 4 * (0 + 3).
            offset += 12; // 3 * 4(consists of byteSize 4 and fields 2)
                    
            // DataList, the only property, is written through SerializeFromFormatter for
            // List<TeamLevel_Open_Contents>.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.TeamLevel_Open_Contents>>(ref bytes, startOffset, offset, 0, value.DataList);

            // Last index 0 for the one-property record.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }
        
        /// <summary>
        /// First int32 is the size. The returned view references bytes rather than copying them.
        /// </summary>
        public override global::Model.TeamLevel_Open_ContentsList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Null uses only the 4-byte marker, so byteSize reports 4 instead of -1.
                byteSize = 4;
                return null;
            }

            // The range covers byteSize bytes from the size field onward.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.TeamLevel_Open_ContentsListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize)); 
        }
    }
    
    /// <summary>
    /// View over the list-wrapper record, with DataList at index 0 held in a CacheSegment.
    /// </summary>
    public class TeamLevel_Open_ContentsListObjectSegment<TTypeResolver> : global::Model.TeamLevel_Open_ContentsList, ZeroFormatter.Segments.IZeroFormatterSegment  where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        private readonly System.ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;

        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        
        /// <summary>
        /// Built over the index-0 segment in the constructor. DataList and Serialize both use it.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.TeamLevel_Open_Contents>> _DataList;
        
        public TeamLevel_Open_ContentsListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Child tracker, shared with the DataList cache.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Last index 0 and a single zero in __elementSizes describe one variable property.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.TeamLevel_Open_Contents>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }
        
        /// <summary>
        /// Both accessors go through the cache's Value.
        /// </summary>
        public override global::System.Collections.Generic.List<global::Model.TeamLevel_Open_Contents>  DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }
        
        /// <summary>
        /// Only the tracker decides this.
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
            // Rebuild when there are extra fixed bytes or the tracker is dirty, otherwise copy.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {                
                var startOffset = offset;
                // A 12-byte header, the same as the list formatter reserves.
                offset += 4 * (0 + 3); // scan all property, fixed's offset + variable's indexes
                
                // Passed by ref so the helper may reassign the cache field.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.TeamLevel_Open_Contents>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0); // write properly total size
            }
            else
            {
                // Clean tracker and no extra fixed bytes: the original bytes are copied without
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
