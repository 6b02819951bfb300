/*
 * Converts five model types, and list wrappers for three of them, to and from the ZeroFormatter
 * object layout. Each one gets a formatter and a segment class. Serialize either hands an existing
 * segment back to itself or writes a fresh object: a 4-byte total size, a 4-byte last member
 * index, one 4-byte slot per member, then the member values. Deserialize does not read the members
 * at once; it wraps the byte range in a segment subclass of the model type. That segment reads
 * fixed-size members from the buffer and passes variable-size members through a CacheSegment. A
 * DirtyTracker decides whether re-serializing can copy the original bytes unchanged.
 */
namespace ZeroFormatter {
    namespace DynamicObjectSegments {
        namespace Model {
            /// <summary>
            /// Formatter for Event_Complete_Reward, whose five Int32 members occupy slots 0 to 4;
            /// Deserialize returns Event_Complete_RewardObjectSegment, and Serialize rebuilds plain
            /// instances member by member.
            /// </summary>
            public class Event_Complete_RewardFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Event_Complete_Reward> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new() {
                public Event_Complete_RewardFormatter() {}
                /// <summary>
                /// Returns null because the encoded length depends on the value: a null object
                /// takes 4 bytes and a present one takes its whole header plus members.
                /// </summary>
                public override System.Nullable<int> GetLength() {
                    return default(System.Nullable<int>);
                }
                /// <summary>
                /// Returns the number of bytes written at offset. Callers advance their own
                /// position by this amount.
                /// </summary>
                public override int Serialize(ref byte[] bytes, int offset, global::Model.Event_Complete_Reward value) {
                    // A value produced by Deserialize is already a segment over encoded bytes, so
                    // it serializes itself and may copy its original bytes without decoding the
                    // members.
                    var __segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                    if (__segment != null)
                    {
                        return __segment.Serialize(ref bytes, offset);
                    }
                    // A null object is written as the single Int32 -1, which is the marker
                    // Deserialize checks for. It returns 4 so the caller skips exactly that
                    // marker.
                    if (value == null)
                    {
                        ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    // __size keeps the object's start position, because the size and index fields
                    // are only filled in after all members are written and their end is known.
                    var __size = offset; // where to write size?
                    // Reserves the header: 4 bytes for the total size, 4 for the last index, and 4
                    // per member slot for indexes 0 to 4. That is 4 + 4 + 20 = 28 bytes, so at
                    // offset 100 the first member goes to 128.
                    offset += 4 + 4 + 4 * (4 + 1);
                                                                               
                    // Each call gets the object start (__size), the current write position and the
                    // slot number, and returns the bytes written. Slot numbers 0 to 4 must match
                    // the indexes the segment's properties and Serialize use. With each Int32
                    // taking 4 bytes, the members starting at 128 end at 148.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __size, offset, 0, value.Event_Idx);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __size, offset, 1, value.Event_Value);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __size, offset, 2, value.Reward_Item_Type_Idx);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __size, offset, 3, value.Reward_Item_Idx);
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __size, offset, 4, value.Reward_Item_Cnt);
                    
                    // The last argument, 4, is the highest member index, stored so readers know
                    // how many slots follow. The end offset minus __size is the span, which is 48
                    // bytes in the example above, and the helper's result is returned as the byte
                    // count.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __size, offset, 4);
                }

                /// <summary>
                /// Reads only the leading size field and does not decode any member here. The
                /// returned object reads members from the buffer on access.
                /// </summary>
                public override global::Model.Event_Complete_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
                {
                    // The first Int32 is either the object's total byte size, which counts this
                    // field itself, or -1 for null.
                    byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
                    if (byteSize == -1)
                    {
                        // Reports 4 so the caller moves past the null marker alone.
                        byteSize = 4;
                        return null;
                    }
                    // The ArraySegment points into the caller's array and does not copy it,
                    // covering offset to offset + byteSize. The segment therefore stays tied to
                    // that buffer for as long as it is used.
                    return new ZeroFormatter.DynamicObjectSegments.Model.Event_Complete_RewardObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
                }
            }

            /// <summary>
            /// Subclass of the model type that a caller can treat as a normal
            /// Event_Complete_Reward. Its properties read and write inside the encoded bytes
            /// instead of fields.
            /// </summary>
            public class Event_Complete_RewardObjectSegment<TTypeResolver> : global::Model.Event_Complete_Reward, global::ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {
                /// <summary>
                /// The encoded object, beginning with its size field. The properties read from it,
                /// and it is copied as-is when nothing has changed.
                /// </summary>
                readonly System.ArraySegment<byte> __originalBytes;
                /// <summary>
                /// A child of the tracker passed to Deserialize. Its IsDirty flag decides whether
                /// Serialize may copy __originalBytes or must rebuild.
                /// </summary>
                readonly DirtyTracker __tracker;
                /// <summary>
                /// Highest member index recorded in the bytes, which can differ from the 4 this
                /// class's slots run to.
                /// </summary>
                readonly int __binaryLastIndex;
                /// <summary>
                /// Extra storage created from the recorded and expected last indexes. Serialize
                /// treats any non-null value as a reason to rebuild instead of copying.
                /// </summary>
                readonly byte[] __extraFixedBytes;
                
                public Event_Complete_RewardObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
                {
                    var __bytes = originalBytes.Array;
                    this.__originalBytes = originalBytes;
                    // Creates a child tracker per segment so that changes here are tracked under
                    // the tracker the caller supplied.
                    this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                    // The last index sits right after the 4-byte size field, which matches the
                    // header order the formatter writes.
                    this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);

                    // Passes the recorded last index, this class's last index 4 and the per-member
                    // sizes. __elementSizes is static, so it is initialized before any instance
                    // constructor runs, even though it is declared below.
                    this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 4, __elementSizes);
                    
                }

                /// <summary>
                /// Byte width of each member by slot: every Int32 member takes 4. Variable-length
                /// members elsewhere in this file use 0.
                /// </summary>
                static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4 };
                
                /// <summary>
                /// Slot 0. The getter and setter pass the same index, last index, extra buffer and
                /// tracker, so reads and writes reach the same storage for this member.
                /// </summary>
                public override System.Int32 Event_Idx
                {
                    get
                    {
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
                    }
                    set
                    {
                        // Writes through the helper instead of a field, with the tracker passed
                        // in. The change then has to be seen by Serialize, which otherwise copies
                        // the old bytes.
                        global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                    }
                }
                
                /// <summary>
                /// Slot 1. The index must stay equal to the one the formatter and Serialize use for
                /// Event_Value.
                /// </summary>
                public override System.Int32 Event_Value
                {
                    get
                    {
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
                    }
                    set
                    {
                        global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                    }
                }
                
                /// <summary>
                /// Slot 2. Swapping indexes between properties would silently exchange their values
                /// in both directions.
                /// </summary>
                public override System.Int32 Reward_Item_Type_Idx
                {
                    get
                    {
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
                    }
                    set
                    {
                        global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                    }
                }
                
                /// <summary>
                /// Slot 3, encoded as a 4-byte Int32 like the other members of this type.
                /// </summary>
                public override System.Int32 Reward_Item_Idx
                {
                    get
                    {
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
                    }
                    set
                    {
                        global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                    }
                }
                
                /// <summary>
                /// Slot 4 is the highest index, which is why the formatter and Serialize pass 4 as
                /// the last index to WriteSize.
                /// </summary>
                public override System.Int32 Reward_Item_Cnt
                {
                    get
                    {
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
                    }
                    set
                    {
                        global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                    }
                }
                
                /// <summary>
                /// True only while the tracker is not dirty. This checks the tracker alone, while
                /// Serialize also rebuilds when __extraFixedBytes is non-null.
                /// </summary>
                public bool CanDirectCopy()
                {
                    return !__tracker.IsDirty;
                }

                /// <summary>
                /// Returns the wrapped range itself, sharing the underlying array with the buffer
                /// Deserialize was given.
                /// </summary>
                public System.ArraySegment<byte> GetBufferReference()
                {
                    return this.__originalBytes;
                }
                
                /// <summary>
                /// Rebuilds the object when the extra buffer exists or the tracker is dirty;
                /// otherwise it copies the original bytes. Either way it returns the number of
                /// bytes written at offset.
                /// </summary>
                public int Serialize(ref byte[] targetBytes, int offset)
                {
                    // Either condition means __originalBytes alone no longer describes the current
                    // values, so a raw copy would drop changes or extra members.
                    if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
                    {
                        var __size = offset; // where to write size?
                        // The same 28-byte header as the formatter reserves, so a rebuilt segment
                        // has the same layout as a freshly serialized instance.
                        offset += 4 + 4 + 4 * (4 + 1);
                        
                        // Each fixed member is written from wherever the helper finds its current
                        // value: the original bytes, the extra buffer or an update. Calls go in
                        // slot order 0 to 4 so that the member data follows the header in
                        // sequence.
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __size, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, __tracker);
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __size, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, __tracker);
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __size, offset, 2, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, __tracker);
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __size, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, __tracker);
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __size, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, __tracker);
                        
                        // Fills the size and last-index fields at __size now that the end offset
                        // is known. It passes 4, the same last index as the formatter.
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __size, offset, 4);
                    }
                    else
                    {
                        // Unchanged path: copies the stored bytes to targetBytes at offset without
                        // decoding members and returns the copied length.
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
                    }
                }
            }

            /// <summary>
            /// Formatter for the wrapper holding a List of Event_Complete_Reward in slot 0. The
            /// list itself is encoded through TTypeResolver's formatter for that List type.
            /// </summary>
            public class Event_Complete_RewardListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Event_Complete_RewardList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new() {
                public Event_Complete_RewardListFormatter() {}
                public override System.Nullable<int> GetLength() {
                    return default(System.Nullable<int>);
                }
                public override int Serialize(ref byte[] bytes, int offset, global::Model.Event_Complete_RewardList value) {
                    // A deserialized list wrapper handles itself, which lets an untouched one be
                    // copied as stored bytes.
                    var __segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                    if (__segment != null)
                    {
                        return __segment.Serialize(ref bytes, offset);
                    }
                    // Null wrapper is written as -1 in 4 bytes, matching the -1 check in
                    // Deserialize.
                    if (value == null)
                    {
                        ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    var __size = offset; // where to write size?
                    // Header for a single slot: 4 size + 4 last index + 4 for slot 0, so 12 bytes.
                    // The list data starts at offset + 12.
                    offset += 4 + 4 + 4;
                                                                               
                    // Slot 0 receives the whole list. Its length varies with the element count,
                    // and the returned byte count advances offset.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Event_Complete_Reward>>(ref bytes, __size, offset, 0, value.DataList);
                    
                    // Last index 0, because DataList is the only member.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __size, offset, 0);
                }

                public override global::Model.Event_Complete_RewardList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
                {
                    // A value of -1 means null; any other value is the byte span of the object
                    // including this field.
                    byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
                    if (byteSize == -1)
                    {
                        byteSize = 4;
                        return null;
                    }
                    // Wraps offset to offset + byteSize of the caller's array. The list stays
                    // encoded until DataList is read.
                    return new ZeroFormatter.DynamicObjectSegments.Model.Event_Complete_RewardListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
                }
            }

            /// <summary>
            /// Model subclass for the reward list wrapper. DataList is held in a CacheSegment built
            /// over slot 0 of the original bytes.
            /// </summary>
            public class Event_Complete_RewardListObjectSegment<TTypeResolver> : global::Model.Event_Complete_RewardList, global::ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {
                readonly System.ArraySegment<byte> __originalBytes;
                readonly DirtyTracker __tracker;
                readonly int __binaryLastIndex;
                readonly byte[] __extraFixedBytes;
                
                /// <summary>
                /// Holds the slot 0 list bytes under __tracker. Serialize passes it by ref, so the
                /// helper can replace the field.
                /// </summary>
                global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Event_Complete_Reward>> _DataList;
                public Event_Complete_RewardListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
                {
                    var __bytes = originalBytes.Array;
                    this.__originalBytes = originalBytes;
                    this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                    // Last recorded member index, read from just after the size field.
                    this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);

                    // Last index 0 here. __elementSizes marks slot 0 as variable-size with 0.
                    this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
                    
                    // GetSegment locates slot 0 inside originalBytes using the recorded last
                    // index. The CacheSegment shares __tracker with this object, so its changes
                    // count toward IsDirty.
                    _DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Event_Complete_Reward>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
                }

                /// <summary>
                /// Zero means slot 0 has no fixed width, since a list's encoded length depends on
                /// its contents.
                /// </summary>
                static readonly int[] __elementSizes = new int[] { 0 };
                
                /// <summary>
                /// Reads and writes go through the CacheSegment instead of the raw bytes. Assigning
                /// a new list replaces the cached value.
                /// </summary>
                public override System.Collections.Generic.List<global::Model.Event_Complete_Reward> DataList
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
                /// Reports true while the tracker, which the CacheSegment also uses, is clean. The
                /// original bytes can then stand in for the object.
                /// </summary>
                public bool CanDirectCopy()
                {
                    return !__tracker.IsDirty;
                }

                /// <summary>
                /// Exposes the same range Deserialize wrapped, with no copy made.
                /// </summary>
                public System.ArraySegment<byte> GetBufferReference()
                {
                    return this.__originalBytes;
                }
                
                /// <summary>
                /// Writes the wrapper to targetBytes at offset and returns the bytes written,
                /// either rebuilt or copied whole.
                /// </summary>
                public int Serialize(ref byte[] targetBytes, int offset)
                {
                    // Rebuilds when the extra buffer exists or anything under the tracker changed,
                    // because the stored bytes may then be out of date.
                    if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
                    {
                        var __size = offset; // where to write size?
                        // 4 + 4 + 4 * 1 = 12 bytes, the same header size as the list formatter's 4
                        // + 4 + 4.
                        offset += 4 + 4 + 4 * (0 + 1);
                        // Writes slot 0 from the CacheSegment, which holds either the original
                        // list bytes or a value assigned through DataList.
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Event_Complete_Reward>>(ref targetBytes, __size, offset, 0, ref _DataList);
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __size, offset, 0);
                    }
                    else
                    {
                        // Clean path: a byte-for-byte copy of the stored object.
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
                    }
                }
            }

            /// <summary>
            /// Formatter for Event_File: a String in slot 0 and an Int32 in slot 1. This type mixes
            /// a variable-size member with a fixed-size one.
            /// </summary>
            public class Event_FileFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Event_File> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new() {
                public Event_FileFormatter() {}
                public override System.Nullable<int> GetLength() {
                    return default(System.Nullable<int>);
                }
                public override int Serialize(ref byte[] bytes, int offset, global::Model.Event_File value) {
                    // An existing segment writes itself, possibly as a plain copy of its stored
                    // bytes.
                    var __segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                    if (__segment != null)
                    {
                        return __segment.Serialize(ref bytes, offset);
                    }
                    // Null is encoded as -1 in 4 bytes, the marker Deserialize turns back into
                    // null.
                    if (value == null)
                    {
                        ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    var __size = offset; // where to write size?
                    // Two slots: 4 + 4 + 4 * 2 = 16 header bytes. At offset 0, file_url starts at
                    // 16.
                    offset += 4 + 4 + 4 * (1 + 1);
                                                                               
                    // The string goes first in slot 0. Its encoded length varies, so the position
                    // of version depends on the string.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __size, offset, 0, value.file_url);
                    // version follows in slot 1 at whatever offset the string left.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __size, offset, 1, value.version);
                    
                    // Last index 1 records that two member slots follow the fixed fields.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __size, offset, 1);
                }

                public override global::Model.Event_File Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
                {
                    // Reads the leading Int32 only: -1 for null, otherwise the span to wrap.
                    byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
                    if (byteSize == -1)
                    {
                        byteSize = 4;
                        return null;
                    }
                    // The returned segment reads file_url and version from the caller's array on
                    // access.
                    return new ZeroFormatter.DynamicObjectSegments.Model.Event_FileObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
                }
            }

            /// <summary>
            /// Model subclass for Event_File. The string member uses a CacheSegment while the Int32
            /// member is read in place.
            /// </summary>
            public class Event_FileObjectSegment<TTypeResolver> : global::Model.Event_File, global::ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {
                readonly System.ArraySegment<byte> __originalBytes;
                readonly DirtyTracker __tracker;
                readonly int __binaryLastIndex;
                readonly byte[] __extraFixedBytes;
                
                /// <summary>
                /// Cache for slot 0. Serialize passes it by ref, so the helper may replace it.
                /// </summary>
                global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _file_url;
                public Event_FileObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
                {
                    var __bytes = originalBytes.Array;
                    this.__originalBytes = originalBytes;
                    this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                    // Recorded last index, normally 1 for this type, read from after the size
                    // field.
                    this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);

                    // Passes last index 1 with sizes {0, 4}, so only the Int32 in slot 1 counts as
                    // fixed-size.
                    this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);
                    
                    // Locates slot 0 in the original bytes and hands it to a CacheSegment that
                    // reports changes to __tracker.
                    _file_url = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
                }

                /// <summary>
                /// Slot 0 is 0 because strings vary in length; slot 1 is 4 for the Int32.
                /// </summary>
                static readonly int[] __elementSizes = new int[] { 0, 4 };
                
                /// <summary>
                /// Backed by the CacheSegment, so assigning a new string goes through its Value
                /// setter instead of the original bytes.
                /// </summary>
                public override System.String file_url
                {
                    get
                    {
                        return _file_url.Value;
                    }
                    set
                    {
                        _file_url.Value = value;
                    }
                }
                
                /// <summary>
                /// Slot 1 is accessed in place like the Int32 members of Event_Complete_Reward,
                /// with the extra buffer passed for when the bytes record fewer slots.
                /// </summary>
                public override System.Int32 version
                {
                    get
                    {
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
                    }
                    set
                    {
                        global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                    }
                }
                
                /// <summary>
                /// Clean only while __tracker, which the file_url cache shares, has seen no change.
                /// </summary>
                public bool CanDirectCopy()
                {
                    return !__tracker.IsDirty;
                }

                /// <summary>
                /// Returns the wrapped bytes as given to the constructor.
                /// </summary>
                public System.ArraySegment<byte> GetBufferReference()
                {
                    return this.__originalBytes;
                }
                
                /// <summary>
                /// Returns bytes written at offset, from a rebuild or a direct copy.
                /// </summary>
                public int Serialize(ref byte[] targetBytes, int offset)
                {
                    // Any change, or an extra fixed buffer, makes the stored bytes unusable as
                    // they are.
                    if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
                    {
                        var __size = offset; // where to write size?
                        // Reserves the same 16-byte header as the formatter for two slots.
                        offset += 4 + 4 + 4 * (1 + 1);
                        // The string is written before the Int32, which matches slot order 0 then
                        // 1 and the formatter's order.
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, __size, offset, 0, ref _file_url);
                        // The fixed member is written from the original bytes, the extra buffer or
                        // an updated value, as the helper finds.
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __size, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, __tracker);
                        // Completes the header with size and last index 1.
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __size, offset, 1);
                    }
                    else
                    {
                        // No change: copies the stored object unchanged.
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
                    }
                }
            }

            /// <summary>
            /// Formatter for the wrapper holding a List of Event_File in slot 0, laid out like the
            /// reward list wrapper.
            /// </summary>
            public class Event_FileListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Event_FileList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new() {
                public Event_FileListFormatter() {}
                public override System.Nullable<int> GetLength() {
                    return default(System.Nullable<int>);
                }
                public override int Serialize(ref byte[] bytes, int offset, global::Model.Event_FileList value) {
                    // Segments serialize themselves, keeping the direct-copy path open.
                    var __segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                    if (__segment != null)
                    {
                        return __segment.Serialize(ref bytes, offset);
                    }
                    // Null wrapper becomes the 4-byte -1 marker.
                    if (value == null)
                    {
                        ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    var __size = offset; // where to write size?
                    // 12-byte header for one slot. The list data begins at offset + 12.
                    offset += 4 + 4 + 4;
                                                                               
                    // The list in slot 0 is written through the resolver's List formatter, and
                    // offset advances by its returned length.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Event_File>>(ref bytes, __size, offset, 0, value.DataList);
                    
                    // Last index 0, because the wrapper has one member.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __size, offset, 0);
                }

                public override global::Model.Event_FileList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
                {
                    // Only the leading size field is read; -1 means null.
                    byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
                    if (byteSize == -1)
                    {
                        byteSize = 4;
                        return null;
                    }
                    // Wraps the object's bytes without copying them.
                    return new ZeroFormatter.DynamicObjectSegments.Model.Event_FileListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
                }
            }

            /// <summary>
            /// Model subclass for the Event_File list wrapper. DataList comes from a CacheSegment
            /// over slot 0.
            /// </summary>
            public class Event_FileListObjectSegment<TTypeResolver> : global::Model.Event_FileList, global::ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {
                readonly System.ArraySegment<byte> __originalBytes;
                readonly DirtyTracker __tracker;
                readonly int __binaryLastIndex;
                readonly byte[] __extraFixedBytes;
                
                /// <summary>
                /// Cache for the slot 0 list, replaced by reference during Serialize.
                /// </summary>
                global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Event_File>> _DataList;
                public Event_FileListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
                {
                    var __bytes = originalBytes.Array;
                    this.__originalBytes = originalBytes;
                    this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                    this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);

                    // One slot with size 0, marking the list as variable-length.
                    this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
                    
                    // The cache shares __tracker, so replacing DataList makes the whole wrapper
                    // dirty.
                    _DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Event_File>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
                }

                /// <summary>
                /// Zero width because a list has no fixed encoded size.
                /// </summary>
                static readonly int[] __elementSizes = new int[] { 0 };
                
                /// <summary>
                /// Reads and writes go through the CacheSegment; setting a new list replaces the
                /// cached value.
                /// </summary>
                public override System.Collections.Generic.List<global::Model.Event_File> DataList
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
                /// True while nothing under the shared tracker has changed.
                /// </summary>
                public bool CanDirectCopy()
                {
                    return !__tracker.IsDirty;
                }

                public System.ArraySegment<byte> GetBufferReference()
                {
                    // Same array range that Deserialize wrapped.
                    return this.__originalBytes;
                }
                
                public int Serialize(ref byte[] targetBytes, int offset)
                {
                    // Rebuild is needed when changes were tracked or the extra buffer exists.
                    if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
                    {
                        var __size = offset; // where to write size?
                        // 12-byte header, equal to the formatter's 4 + 4 + 4.
                        offset += 4 + 4 + 4 * (0 + 1);
                        // Serializes slot 0 from the cache, whether it holds the original list
                        // bytes or an assigned list.
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Event_File>>(ref targetBytes, __size, offset, 0, ref _DataList);
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __size, offset, 0);
                    }
                    else
                    {
                        // Unchanged path: raw copy of the stored bytes.
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
                    }
                }
            }

            /// <summary>
            /// Formatter for Event_Price_Table, which has one Int32 member, Sell_Item_Count, in
            /// slot 0.
            /// </summary>
            public class Event_Price_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Event_Price_Table> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new() {
                public Event_Price_TableFormatter() {}
                public override System.Nullable<int> GetLength() {
                    return default(System.Nullable<int>);
                }
                public override int Serialize(ref byte[] bytes, int offset, global::Model.Event_Price_Table value) {
                    // Already-encoded segments write themselves.
                    var __segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                    if (__segment != null)
                    {
                        return __segment.Serialize(ref bytes, offset);
                    }
                    // Null becomes -1 in 4 bytes.
                    if (value == null)
                    {
                        ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    var __size = offset; // where to write size?
                    // 12-byte header for one slot. The Int32 sits at offset + 12 and the object
                    // spans 16 bytes.
                    offset += 4 + 4 + 4;
                                                                               
                    // Slot 0 holds the only member. Its 4 returned bytes move offset to the end of
                    // the object.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __size, offset, 0, value.Sell_Item_Count);
                    
                    // Last index 0, one member.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __size, offset, 0);
                }

                public override global::Model.Event_Price_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
                {
                    // -1 means null; otherwise it is the span to wrap, 16 for this type's layout.
                    byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
                    if (byteSize == -1)
                    {
                        byteSize = 4;
                        return null;
                    }
                    // The segment reads Sell_Item_Count from the caller's array on access.
                    return new ZeroFormatter.DynamicObjectSegments.Model.Event_Price_TableObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
                }
            }

            /// <summary>
            /// Model subclass for Event_Price_Table that keeps its single Int32 in the encoded
            /// bytes.
            /// </summary>
            public class Event_Price_TableObjectSegment<TTypeResolver> : global::Model.Event_Price_Table, global::ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {
                readonly System.ArraySegment<byte> __originalBytes;
                readonly DirtyTracker __tracker;
                readonly int __binaryLastIndex;
                readonly byte[] __extraFixedBytes;
                
                public Event_Price_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
                {
                    var __bytes = originalBytes.Array;
                    this.__originalBytes = originalBytes;
                    this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                    // Recorded last index, read from after the size field.
                    this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);

                    // Expected last index 0 with one 4-byte member.
                    this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
                    
                }

                /// <summary>
                /// Slot 0 is a 4-byte Int32.
                /// </summary>
                static readonly int[] __elementSizes = new int[] { 4 };
                
                /// <summary>
                /// Slot 0 read and written in place. The setter passes __tracker so that Serialize
                /// sees the change.
                /// </summary>
                public override System.Int32 Sell_Item_Count
                {
                    get
                    {
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
                    }
                    set
                    {
                        global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
                    }
                }
                
                /// <summary>
                /// False once the tracker is dirty, for example after Sell_Item_Count is set
                /// through the helper.
                /// </summary>
                public bool CanDirectCopy()
                {
                    return !__tracker.IsDirty;
                }

                public System.ArraySegment<byte> GetBufferReference()
                {
                    // Returns the original range, sharing its array.
                    return this.__originalBytes;
                }
                
                /// <summary>
                /// Returns bytes written at offset, either from a rebuild or a copy.
                /// </summary>
                public int Serialize(ref byte[] targetBytes, int offset)
                {
                    // Rebuilds if the extra buffer exists or the tracker reports a change.
                    if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
                    {
                        var __size = offset; // where to write size?
                        // 4 + 4 + 4 * 1 = 12 bytes, matching the formatter's header.
                        offset += 4 + 4 + 4 * (0 + 1);
                        
                        // Writes the current value of slot 0 from wherever the helper finds it.
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __size, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, __tracker);
                        
                        // Fills size and last index 0 at the start.
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __size, offset, 0);
                    }
                    else
                    {
                        // Clean path: direct byte copy.
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
                    }
                }
            }

            /// <summary>
            /// Formatter for the wrapper holding a List of Event_Price_Table in slot 0.
            /// </summary>
            public class Event_Price_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Event_Price_TableList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new() {
                public Event_Price_TableListFormatter() {}
                public override System.Nullable<int> GetLength() {
                    return default(System.Nullable<int>);
                }
                public override int Serialize(ref byte[] bytes, int offset, global::Model.Event_Price_TableList value) {
                    // Deserialized wrappers serialize themselves.
                    var __segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
                    if (__segment != null)
                    {
                        return __segment.Serialize(ref bytes, offset);
                    }
                    // Null wrapper is written as the 4-byte -1 marker.
                    if (value == null)
                    {
                        ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }

                    var __size = offset; // where to write size?
                    // One-slot header of 12 bytes before the list data.
                    offset += 4 + 4 + 4;
                                                                               
                    // The list in slot 0 is encoded by the resolver's formatter for that List
                    // type.
                    offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Event_Price_Table>>(ref bytes, __size, offset, 0, value.DataList);
                    
                    // Last index 0 for the single member.
                    return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __size, offset, 0);
                }

                public override global::Model.Event_Price_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
                {
                    // -1 means null, otherwise the byte span including this field.
                    byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
                    if (byteSize == -1)
                    {
                        byteSize = 4;
                        return null;
                    }
                    // Wraps the range without copying it and leaves the list encoded until it is
                    // read.
                    return new ZeroFormatter.DynamicObjectSegments.Model.Event_Price_TableListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
                }
            }

            /// <summary>
            /// Model subclass for the price table list wrapper, built like the other list wrappers
            /// in this file.
            /// </summary>
            public class Event_Price_TableListObjectSegment<TTypeResolver> : global::Model.Event_Price_TableList, global::ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new() {
                readonly System.ArraySegment<byte> __originalBytes;
                readonly DirtyTracker __tracker;
                readonly int __binaryLastIndex;
                readonly byte[] __extraFixedBytes;
                
                /// <summary>
                /// Cache for slot 0, replaced by reference during Serialize.
                /// </summary>
                global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Event_Price_Table>> _DataList;
                public Event_Price_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
                {
                    var __bytes = originalBytes.Array;
                    this.__originalBytes = originalBytes;
                    this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                    this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);

                    // One variable-size slot, so the size entry is 0.
                    this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
                    
                    // The cache reports to __tracker, so assigning DataList affects whether
                    // Serialize can copy.
                    _DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Event_Price_Table>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
                }

                /// <summary>
                /// Zero width because the list length varies.
                /// </summary>
                static readonly int[] __elementSizes = new int[] { 0 };
                
                /// <summary>
                /// Reads and writes go through the CacheSegment instead of the raw bytes.
                /// </summary>
                public override System.Collections.Generic.List<global::Model.Event_Price_Table> DataList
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
                /// True while the shared tracker is clean.
                /// </summary>
                public bool CanDirectCopy()
                {
                    return !__tracker.IsDirty;
                }

                public System.ArraySegment<byte> GetBufferReference()
                {
                    // Same range that Deserialize wrapped.
                    return this.__originalBytes;
                }
                
                public int Serialize(ref byte[] targetBytes, int offset)
                {
                    // Rebuild when the extra buffer exists or the tracker is dirty.
                    if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
                    {
                        var __size = offset; // where to write size?
                        // 12-byte header, identical to the formatter's.
                        offset += 4 + 4 + 4 * (0 + 1);
                        // Writes slot 0 from the cache and advances offset by the list's encoded
                        // length.
                        offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Event_Price_Table>>(ref targetBytes, __size, offset, 0, ref _DataList);
                        // Completes the header with last index 0.
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __size, offset, 0);
                    }
                    else
                    {
                        // Unchanged: copies the stored bytes unchanged.
                        return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
                    }
                }
            }

        }
    }
}
