/*
 * Maps four model types onto ZeroFormatter's binary layout. Formatters write a model object into a
 * byte array and read it back as an object segment: a subclass of the model that keeps the source
 * bytes and reads each property through helpers on access. A formatter's Serialize sends an object
 * that is already a segment back to the segment's own Serialize, writes -1 for null, and otherwise
 * reserves a header and writes members in index order. Each segment shares one child DirtyTracker
 * among its setters and cache segments. Its Serialize copies the original bytes when nothing is
 * dirty and no extra fixed bytes exist, and rebuilds the object otherwise.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Lazy view over one serialized Equip_Awaken_Table with sixteen fixed-size members at indexes
    /// 0 to 15. Fourteen are Int32 and two, at indexes 12 and 14, are Single. Every member is
    /// reached through ObjectSegmentHelper against __originalBytes, and nothing beyond the header
    /// is read in the constructor.
    /// </summary>
    public class Equip_Awaken_TableObjectSegment<TTypeResolver> : global::Model.Equip_Awaken_Table, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        /// <summary>
        /// Byte width of each member index, in index order. Every member here is a 4-byte Int32 or
        /// Single, so all sixteen entries are 4. A new member needs an entry here, a new last index
        /// in place of 15, a larger header reservation than 72, and its own SerializeFixedLength
        /// call.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
        /// <summary>
        /// The serialized object as it arrived, starting at its own size field. Offset matters
        /// because the object can sit in the middle of a larger array, and GetBufferReference and
        /// DirectCopyAll use exactly this range.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker created in the constructor and passed to every getter, setter and helper
        /// call. Its IsDirty is one of the two conditions that decide between direct copy and
        /// rebuild in Serialize.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last member index recorded in the incoming bytes, read from the second header int. It is
        /// passed to every helper call next to the member index.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Result of CreateExtraFixedBytes for the incoming last index against this class's last
        /// index of 15. The accessors and SerializeFixedLength receive it together with the
        /// original bytes. A non-null value alone forces Serialize to rebuild instead of copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Reads only the header. For a segment whose Offset is 100 in its array, the size field is
        /// at 100 and the last index is read from 104.
        /// </summary>
        public Equip_Awaken_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            // BinaryUtil.ReadInt32 takes the array by ref, so a local holding the array reference
            // is passed.
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The passed tracker is replaced by its child before anything else uses it. All later
            // helper calls and IsDirty checks work on this segment's own tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // 15 is the highest member index this class defines. Together with __elementSizes it
            // describes the full fixed layout, given to the helper next to the incoming
            // __binaryLastIndex.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 15, __elementSizes);
        }

        /// <summary>
        /// The getter and setter both pass fixed member index 0 and the same layout arguments to
        /// ObjectSegmentHelper. The index and the Int32 type argument must match the index-0 call
        /// in Serialize.
        /// </summary>
        public override global::System.Int32 Awaken_Index
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                // The setter passes __tracker, the same tracker whose IsDirty later decides
                // whether Serialize can copy the original bytes.
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Hero_Element_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Hero_Role_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 SubType_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Item_Parts_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        /// <summary>
        /// Awaken_Step is index 5. Indexes are positional, so the order of properties in the class
        /// does not matter, but the number passed here does.
        /// </summary>
        public override global::System.Int32 Awaken_Step
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Demand_Awaken_Stone_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Demand_Awaken_Stone_Count
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Cost_Gold
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Demand_Key_Item_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Demand_Key_Item_Count
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Stat_Type1
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        /// <summary>
        /// Index 12 holds a Single, not an Int32. It must stay Single here and in the
        /// SerializeFixedLength call for index 12. __elementSizes holds 4 for it, the same as for
        /// the Int32 members.
        /// </summary>
        public override global::System.Single Stat_Value1
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Single>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Single>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Stat_Type2
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        /// <summary>
        /// Index 14 is the second Single member, with the same matching rule as index 12.
        /// </summary>
        public override global::System.Single Stat_Value2
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Single>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Single>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        /// <summary>
        /// Index 15 is the last member. It is the value passed as the last index to
        /// CreateExtraFixedBytes and WriteSize.
        /// </summary>
        public override global::System.Int32 Power_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }


        /// <summary>
        /// Reports only the tracker's state. Serialize also looks at __extraFixedBytes before it
        /// chooses direct copy.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the same ArraySegment the segment reads from. It refers to the original array,
        /// not a copy of it.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Returns the number of bytes written at offset. In the rebuild branch each helper call
        /// returns the bytes it wrote, offset moves past them, and WriteSize finally fills the
        /// header using __startOffset and the end offset.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if ((object)__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                // 72 = 8 + 4 × 16: the two header ints (size at +0, last index at +4) plus one
                // 4-byte slot per member index 0 to 15. Members start at __startOffset + 72.
                offset += 72;
                // Members follow in ascending index order at the running offset. If each call
                // writes its 4-byte value, the body is 16 × 4 = 64 bytes and offset ends 72 + 64 =
                // 136 past __startOffset.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Single>(ref targetBytes, __startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Single>(ref targetBytes, __startOffset, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 15, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // WriteSize gets the start, the end and 15 as the last index. Its return value is
                // this method's result.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 15);
            }
            else
            {
                // The tracker is clean and no extra fixed bytes exist. The original range, header
                // included, is copied as it is to targetBytes at offset.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Equip_Awaken_TableList, an object whose single member, DataList, sits at index
    /// 0. Writing goes through SerializeFromFormatter, and reading returns an
    /// Equip_Awaken_TableListObjectSegment over the source bytes.
    /// </summary>
    public class Equip_Awaken_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Equip_Awaken_TableList>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        public Equip_Awaken_TableListFormatter()
        {
        }
        
        /// <summary>
        /// Returns null because the length is not fixed. It depends on the list contents, so
        /// callers use the byte count from Serialize or the byteSize from Deserialize.
        /// </summary>
        public override int? GetLength()
        {
            return default(int?);
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Equip_Awaken_TableList value)
        {
            // An object produced by Deserialize is already a segment and serializes itself,
            // possibly by copying its original bytes. A null value fails this cast and falls
            // through to the null branch below.
            var formatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (formatterSegment != null)
            {
                return formatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is encoded as a lone -1 size int, 4 bytes with no header or members.
                // Deserialize checks for the same marker.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 12 = 8 + 4 × 1: the two header ints and one slot for index 0.
            offset += 12;
            // DataList is written by the formatter that TTypeResolver supplies for
            // List<Equip_Awaken_Table>. The byte count it returns moves offset to the end of the
            // object.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Equip_Awaken_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
            // Last index 0, matching the single member and the 12-byte reservation.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        /// <summary>
        /// Reads the size at offset, where -1 means null with 4 bytes consumed. Otherwise the
        /// segment covers byteSize bytes from offset, size field included. byteSize tells the
        /// caller where the next value begins.
        /// </summary>
        public override global::Model.Equip_Awaken_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // ArraySegment refers to bytes without copying it, so the returned object keeps that
            // array alive and reads from it.
            return new Equip_Awaken_TableListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Lazy view over a serialized Equip_Awaken_TableList. Its only member, DataList at index 0,
    /// has no fixed width. It is held in a CacheSegment instead of going through GetFixedProperty
    /// and SetFixedProperty.
    /// </summary>
    public class Equip_Awaken_TableListObjectSegment<TTypeResolver> : global::Model.Equip_Awaken_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        /// <summary>
        /// 0 marks index 0 as having no fixed byte width, as a list has none.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0};
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Holds DataList. It is built in the constructor from member 0's bytes with the shared
        /// tracker, and passed by ref to SerializeCacheSegment in Serialize.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Equip_Awaken_Table>> _DataList;

        public Equip_Awaken_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // 0 is the last member index this class defines.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // GetSegment picks member 0 out of the original range, given the incoming last index
            // and the tracker. The CacheSegment is built from that result and the same child
            // tracker.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Equip_Awaken_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Both reading and assignment act on the CacheSegment that Serialize later hands to
        /// SerializeCacheSegment.
        /// </summary>
        public override global::System.Collections.Generic.List<global::Model.Equip_Awaken_Table> DataList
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
        /// Depends only on the child tracker, which the CacheSegment for DataList was also given.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Rebuilds when extra fixed bytes exist or the tracker is dirty, otherwise copies the
        /// original range. 12 bytes of header are reserved for the single member.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if ((object)__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                offset += 12;
                // Passed by ref, so the helper can assign to this._DataList itself rather than to
                // a local copy.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Equip_Awaken_Table>>(ref targetBytes, __startOffset, offset, 0, ref this._DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Escort_Npc with seven members at indexes 0 to 6: six Int32 and one String at
    /// index 4. Serialize reserves the header and writes every member in index order. Deserialize
    /// wraps the bytes in an Escort_NpcObjectSegment.
    /// </summary>
    public class Escort_NpcFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Escort_Npc>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        public Escort_NpcFormatter()
        {
        }
        
        public override int? GetLength()
        {
            return default(int?);
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Escort_Npc value)
        {
            var formatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (formatterSegment != null)
            {
                return formatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // 36 = 8 + 4 × 7, two header ints plus one slot for each of indexes 0 to 6.
            offset += 36;
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Escort_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Escort_Npc_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Escort_Npc_Lv);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Escort_Npc_Grade);
            // Index 4 is the only member without a fixed width. Its byte count, not a fixed 4,
            // moves offset on to index 5.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 4, value.Escort_Npc_AI_Normal_Type);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Ui_Icon_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Ui_Icon_Type_Value);
            // 6 is the last index. It must agree with the 36-byte reservation above and with the 6
            // used by Escort_NpcObjectSegment.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 6);
        }

        /// <summary>
        /// Same size-prefix rule as the list formatters: -1 gives null and 4 bytes consumed, any
        /// other value is the whole object's length.
        /// </summary>
        public override global::Model.Escort_Npc Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Escort_NpcObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Lazy view over a serialized Escort_Npc. Its six Int32 members are read through
    /// GetFixedProperty, and the String at index 4 is held in a CacheSegment.
    /// </summary>
    public class Escort_NpcObjectSegment<TTypeResolver> : global::Model.Escort_Npc, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        /// <summary>
        /// 4 for each Int32, 0 at index 4 for the String, which has no fixed width.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 0, 4, 4 };
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Cache for index 4, built in the constructor from GetSegment and written back by
        /// SerializeCacheSegment.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String> _Escort_Npc_AI_Normal_Type;

        public Escort_NpcObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // 6 is the last member index this class defines, given to the helper alongside the
            // incoming __binaryLastIndex.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 6, __elementSizes);
            // Only index 4 gets a CacheSegment. The fixed members are reached later through the
            // helpers on each property access.
            this._Escort_Npc_AI_Normal_Type = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
        }

        public override global::System.Int32 Escort_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Escort_Npc_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Escort_Npc_Lv
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Escort_Npc_Grade
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        /// <summary>
        /// This member goes through the CacheSegment, not the fixed-property helpers.
        /// __extraFixedBytes and __binaryLastIndex are not passed here.
        /// </summary>
        public override global::System.String Escort_Npc_AI_Normal_Type
        {
            get
            {
                return _Escort_Npc_AI_Normal_Type.Value;
            }

            set
            {
                _Escort_Npc_AI_Normal_Type.Value = value;
            }

        }

        /// <summary>
        /// Index 5 follows the string. Indexes are positional, not byte offsets, so the
        /// variable-length member before it does not shift the index.
        /// </summary>
        public override global::System.Int32 Ui_Icon_Type_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }

        public override global::System.Int32 Ui_Icon_Type_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }

        }


        /// <summary>
        /// Reflects only the child tracker shared by the fixed setters and the string's
        /// CacheSegment.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// The rebuild writes indexes 0 to 6 in order, switching to SerializeCacheSegment for index
        /// 4. The 36 reserved bytes match the seven members.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if ((object)__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                offset += 36;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The string's byte count varies, so the output position of indexes 5 and 6
                // depends on it. For that reason members are written one after another at the
                // running offset.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.String>(ref targetBytes, __startOffset, offset, 4, ref this._Escort_Npc_AI_Normal_Type);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 6);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Same shape as Equip_Awaken_TableListFormatter, for a list of Escort_Npc stored in DataList
    /// at index 0.
    /// </summary>
    public class Escort_NpcListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Escort_NpcList>
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        public Escort_NpcListFormatter()
        {
        }
        
        public override int? GetLength()
        {
            return default(int?);
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Escort_NpcList value)
        {
            var formatterSegment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (formatterSegment != null)
            {
                // Segments from Deserialize serialize themselves, which keeps their original bytes
                // when nothing changed.
                return formatterSegment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            offset += 12;
            // The formatter that TTypeResolver gives for List<Escort_Npc> writes the list. Its
            // byte count moves offset to the end before WriteSize.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Escort_Npc>>(ref bytes, startOffset, offset, 0, value.DataList);
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Escort_NpcList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment spans the whole object from its size field, as in the other Deserialize
            // methods.
            return new Escort_NpcListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Counterpart of Equip_Awaken_TableListObjectSegment for a list of Escort_Npc, with DataList
    /// at index 0 held in a CacheSegment.
    /// </summary>
    public class Escort_NpcListObjectSegment<TTypeResolver> : global::Model.Escort_NpcList, ZeroFormatter.Segments.IZeroFormatterSegment
         where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new ()
    {
        static readonly int[] __elementSizes = new int[] { 0};
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Escort_Npc>> _DataList;

        public Escort_NpcListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var __bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // DataList's bytes are taken from the original range here and held by the CacheSegment
            // together with the shared tracker.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Escort_Npc>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override global::System.Collections.Generic.List<global::Model.Escort_Npc> DataList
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
            return this.__originalBytes;
        }

        /// <summary>
        /// Copies the original range when the tracker is clean and no extra fixed bytes exist.
        /// Otherwise it reserves 12 header bytes, writes member 0 through SerializeCacheSegment and
        /// fills the header with WriteSize.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if ((object)__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __startOffset = offset;
                offset += 12;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Escort_Npc>>(ref targetBytes, __startOffset, offset, 0, ref this._DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
