/*
 * Presents a Stage_Area_Base whose values live in a serialized byte buffer instead of in fields.
 * Each property reads or writes its own slot in that buffer through ObjectSegmentHelper, keyed by
 * a fixed index from 0 to 38. The constructor reads the stored last index, prepares an extra
 * buffer for fixed-size fields when the helper decides one is needed, and wraps the one string, at
 * index 3, in a CacheSegment. The accessors and that cache share one child DirtyTracker. Serialize
 * then either copies the original bytes as they are or rebuilds the object field by field,
 * depending on that tracker and the extra buffer.
 */
using System;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter.Formatters;
using ZeroFormatter;
using Model;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Implements IZeroFormatterSegment, so a formatter can call CanDirectCopy, GetBufferReference
    /// and Serialize on it. TTypeResolver is handed to every helper call and to the CacheSegment,
    /// so all of them resolve formatters through the same resolver type.
    /// </summary>
    public class Stage_Area_BaseObjectSegment<TTypeResolver> : Stage_Area_Base, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The serialized object this instance reads from. The getters and the direct-copy path in
        /// Serialize use it as given, and GetBufferReference returns this same segment.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker created in the constructor. Every accessor and the string cache receive
        /// it, and Serialize checks IsDirty on it to choose between copying and rebuilding.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last property index present in the stored bytes, read from the header. It is passed to
        /// every accessor together with the 38 that this class treats as its own highest index.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Buffer for fixed-size values that the helper builds from the stored last index. It may
        /// be null, and when it is not null, Serialize always takes the rebuild path, even if
        /// nothing was set.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Wraps the variable-length string at index 3. It is not readonly because Serialize passes
        /// it by ref to SerializeCacheSegment, which may replace it.
        /// </summary>
        CacheSegment<TTypeResolver, string> _Area_Map_Resource;

        /// <summary>
        /// Byte width of each property by index, with 39 entries for indices 0 to 38. Every Int32
        /// takes 4, and index 3 is 0 because a string has no fixed width. Adding a property means
        /// appending an entry here and keeping the 38 and the 40 used elsewhere in step with it.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };

        public Stage_Area_BaseObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // Local copy of the backing array, because BinaryUtil.ReadInt32 takes the array by
            // ref.
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker is stored before anything else uses it, so the string cache built
            // below shares it with the fixed-property accessors.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Reads the Int32 four bytes past the segment's start, which is the second header
            // word. For a segment whose Offset is 100, this reads bytes 104 to 107 of the array.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + sizeof(Int32));
            // Must follow the read above, because it depends on the stored last index. Here 38 and
            // __elementSizes describe the layout this class expects, so the helper can compare it
            // with what was actually stored.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 38, __elementSizes);
            // GetSegment locates index 3 within the original bytes, bounded by the stored last
            // index. The cache gets __tracker so that a change made through it is visible to
            // Serialize.
            this._Area_Map_Resource = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Index 0. Like every Int32 property below, the getter reads the four bytes at its index
        /// through the helper. The helper also receives the stored last index and the extra buffer,
        /// so it can serve indices beyond what was stored. This index must match the one used for
        /// the same field in Serialize.
        /// </summary>
        public override Int32 Area_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                // The setter writes through the same helper and passes the tracker, so the change
                // is recorded there. After that, CanDirectCopy reports false and Serialize
                // rebuilds the object.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 1, read and written the same way as index 0.
        /// </summary>
        public override Int32 Battle_Mode_Type_Idx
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

        public override Int32 Area_Title_Name_Idx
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
        /// Index 3 is the only variable-length property, so it goes through the cached segment
        /// rather than the fixed accessors. That is also why __elementSizes holds 0 at this
        /// position.
        /// </summary>
        public override string Area_Map_Resource
        {
            get
            {
                // Returns the string held by the cache rather than reading __originalBytes
                // directly.
                return _Area_Map_Resource.Value;
            }
            set
            {
                // Assigning stores the string in the cache. The new value reaches output only when
                // Serialize runs SerializeCacheSegment on the rebuild path.
                _Area_Map_Resource.Value = value;
            }
        }

        /// <summary>
        /// Index 4 comes right after the string. Because the fixed indices skip 3, from here on
        /// each Int32 property's index is one more than its zero-based position among the Int32
        /// properties; for example, this fourth Int32 is at index 4.
        /// </summary>
        public override Int32 Area_Open_Level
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

        public override Int32 Area_Open_Stage
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 Elite_Open_Stage
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 Area_Stage_Max_Cnt
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 Total_StarChet_Cnt
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Indices 9 to 18 form one group: an open count followed by three triples of type index,
        /// item index and count. The StarChest2 and StarChest3 groups repeat the same layout ten
        /// indices later.
        /// </summary>
        public override Int32 StarChest1_Open_Cnt
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest1_Item_Type_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest1_Item_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest1_Item_Cnt_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest1_Item_Type_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest1_Item_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest1_Item_Cnt_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest1_Item_Type_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest1_Item_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest1_Item_Cnt_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Starts the second group at 19, which is 9 + 10. Each accessor names its index as a
        /// literal, so a moved or inserted field needs every later literal and the matching
        /// Serialize call changed by hand.
        /// </summary>
        public override Int32 StarChest2_Open_Cnt
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest2_Item_Type_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest2_Item_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest2_Item_Cnt_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest2_Item_Type_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest2_Item_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest2_Item_Cnt_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest2_Item_Type_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest2_Item_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest2_Item_Cnt_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Starts the third group at 29, which is 19 + 10, with the same open-count-then-triples
        /// layout.
        /// </summary>
        public override Int32 StarChest3_Open_Cnt
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest3_Item_Type_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest3_Item_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest3_Item_Cnt_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest3_Item_Type_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest3_Item_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest3_Item_Cnt_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest3_Item_Type_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override Int32 StarChest3_Item_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 38 is the last property. It is the value passed as the highest index to
        /// CreateExtraFixedBytes and WriteSize. A property added after it would need index 39, a
        /// new __elementSizes entry, and a matching change to those calls and to the header size in
        /// Serialize.
        /// </summary>
        public override Int32 StarChest3_Item_Cnt_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// True while the tracker has recorded no change. It looks only at the tracker, not at
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the same ArraySegment that was passed to the constructor.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Writes the object into targetBytes starting at offset and returns the number of bytes
        /// written. targetBytes is passed by ref so the helpers can hand back a different array.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when an extra buffer exists or when any change was recorded; otherwise the
            // original bytes are written back unchanged.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                // Keeps the object's starting position so each helper can place its field relative
                // to it, and so WriteSize can measure the total.
                var startOffset = offset;
                // Skips the header before writing any field data: 4 + 4 * 40 = 164 bytes, where 40
                // is one more than the 39 indices from 0 to 38. Starting at offset 0, field data
                // begins at byte 164.
                offset += 4 + (4 * 40);
                // Each call writes one field directly after the previous one and returns its
                // length, so the calls must run in index order from 0 to 38. Reordering them would
                // put data out of sequence.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Index 3 goes through the cache by ref rather than through the fixed-length
                // writer, matching how its accessor reads it.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref _Area_Map_Resource);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 17, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 18, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 19, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 20, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 21, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 22, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 23, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 24, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 25, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 26, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 27, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 28, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 29, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 30, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 31, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 32, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 33, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 34, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 35, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 36, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 37, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Last field written. After this call, offset marks the end of the object's data.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 38, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // WriteSize fills in the header using startOffset, the final offset and 38 as the
                // last index. Its return value is the length that Serialize reports.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 38);
            }
            else
            {
                // With no recorded change and no extra buffer, the original segment is copied to
                // offset in one step.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
