/*
 * Presents one serialized Hero_Grade_Promotion as an instance of the model type, whose 32
 * overridden properties read from the original byte buffer instead of from copied fields. Int32
 * and float members go through ObjectSegmentHelper.GetFixedProperty and SetFixedProperty by index
 * on each access. The four string members at indexes 1, 29, 30 and 31 are held in CacheSegment
 * wrappers created in the constructor, and all members share one child DirtyTracker. Serialize
 * either copies the original bytes unchanged or rebuilds the record index by index, so the indexes
 * used by the properties, the constructor and Serialize must stay identical.
 */
#pragma warning disable 0618
#pragma warning disable 0169

using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;


namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Hero_Grade_PromotionObjectSegment<TTypeResolver> : global::Model.Hero_Grade_Promotion, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Byte width of each member by index: 4 for each Int32 or float member and 0 for the
        /// variable-length strings, so entry n must describe the member that uses index n. It is
        /// passed to CreateExtraFixedBytes together with the stored last index and this type's last
        /// index, 31.
        /// </summary>
        static readonly int[] __elementSizes = { 4, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 0, 0 };
        readonly DirtyTracker __tracker;
        readonly byte[] __extraFixedBytes;
        readonly ArraySegment<byte> __originalBytes;
        readonly int __binaryLastIndex;
        /// <summary>
        /// Lazy wrappers for the four string members, each over its own index slice of the original
        /// bytes. Serialize passes them by ref, which C# allows only for fields that are not
        /// readonly, so these stay writable.
        /// </summary>
        CacheSegment<TTypeResolver, String> _Hero_Garde_Text;
        CacheSegment<TTypeResolver, String> _Hero_Grade_Color;
        CacheSegment<TTypeResolver, String> _Hero_Grade_Frame_Resource;
        CacheSegment<TTypeResolver, String> _Hero_Grade_BG_Resource;

        /// <summary>
        /// The steps run in a fixed order. The child tracker exists before the CacheSegments are
        /// given it. The stored last index is read before the extra fixed bytes and the string
        /// slices are derived from it.
        /// </summary>
        public Hero_Grade_PromotionObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // Rebinding the parameter only changes the local variable; the caller keeps its own
            // tracker, while this object and its string wrappers share the child.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Bytes 0–3 of the record hold its total size, as the formatter's Deserialize reads
            // it. Bytes 4–7 hold the highest index present in the stored data, which the next line
            // compares with this type's last index, 31.
            __binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // A non-null result sends every later Serialize call down the rebuild branch, even if
            // no property is ever changed.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 31, __elementSizes);
            // Only the string indexes 1, 29, 30 and 31 get slices here; fixed-size members have no
            // wrapper and are located again on each access.
            _Hero_Garde_Text = new CacheSegment<TTypeResolver, String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
            _Hero_Grade_Color = new CacheSegment<TTypeResolver, String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 29, __binaryLastIndex, __tracker));
            _Hero_Grade_Frame_Resource = new CacheSegment<TTypeResolver, String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 30, __binaryLastIndex, __tracker));
            _Hero_Grade_BG_Resource = new CacheSegment<TTypeResolver, String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 31, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Index 0, a 4-byte Int32, is decoded from the buffers on every get, and no field keeps
        /// it, so repeated reads repeat the work. The setter hands the same index, last index,
        /// buffers and tracker to SetFixedProperty.
        /// </summary>
        public override Int32 Hero_Grade_Idx
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 1 reads and writes go through the CacheSegment built in the constructor, the same
        /// wrapper Serialize later passes by ref for index 1.
        /// </summary>
        public override String Hero_Garde_Text
        {
            get { return _Hero_Garde_Text.Value; }
            set { _Hero_Garde_Text.Value = value; }
        }

        /// <summary>
        /// Indexes 2 to 8 are a run of floats. The float type argument here must match Serialize's
        /// call for index 2, because both work on the same 4 bytes, and a mismatch would
        /// reinterpret them rather than convert them.
        /// </summary>
        public override float P_Atk
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 3, float. As with every fixed member, the getter and setter pass the same
        /// arguments apart from the value, so changing the index in only one accessor would split
        /// reads from writes.
        /// </summary>
        public override float P_Crit_Run_Rate
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 4, float. The index alone ties this property to its place in the record: moving
        /// the property within the class changes nothing, but renumbering it does.
        /// </summary>
        public override float M_Atk
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override float M_Crit_Run_Rate
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override float P_Def
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override float M_Def
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 8 closes the float run that began with P_Atk at index 2.
        /// </summary>
        public override float MaxHp
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 9 opens an Int32 run through index 15. Its width equals the floats' 4 bytes, so
        /// __elementSizes cannot tell the two types apart. Only the type arguments here and in
        /// Serialize's index-9 call decide how the bytes are read.
        /// </summary>
        public override Int32 MaxMp
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 P_Penetration
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 M_Penetration
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 P_Crit_Rate
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 M_Crit_Rate
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 P_Resist
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 15 is the last Int32 before the float at index 16.
        /// </summary>
        public override Int32 M_Resist
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 16 is the one float between the Int32 runs 9–15 and 17–28; Serialize's index-16
        /// call uses float as well.
        /// </summary>
        public override float Power_Value
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 17 starts the last Int32 run, which continues with no gaps through
        /// Hero_Weapon_Type at index 28.
        /// </summary>
        public override Int32 Hero_Grade_LevelLock
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 18, Int32. With 4-byte slots after the 8-byte size and last-index fields, its
        /// offset slot starts 8 + 18 × 4 = 80 bytes into the record.
        /// </summary>
        public override Int32 Hero_Grade_Promotion_Gold
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Indexes 19 to 27 hold three Type/Idx/Cnt triples (19–21, 22–24, 25–27). Each member has
        /// its own 4-byte Int32 slot rather than being part of a nested object.
        /// </summary>
        public override Int32 Material_Type_1
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 Material_Idx_1
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 Material_Cnt_1
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// The second triple, indexes 22–24, continues straight on from Material_Cnt_1 at index 21.
        /// </summary>
        public override Int32 Material_Type_2
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 Material_Idx_2
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 Material_Cnt_2
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// The third triple, indexes 25–27, is the last before Hero_Weapon_Type.
        /// </summary>
        public override Int32 Material_Type_3
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 Material_Idx_3
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override Int32 Material_Cnt_3
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 28 is the last fixed-size member; every later index is a string held in a
        /// CacheSegment.
        /// </summary>
        public override Int32 Hero_Weapon_Type
        {
            get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        /// <summary>
        /// Index 29, a string read through its CacheSegment; the wrapper shares __tracker with the
        /// other members.
        /// </summary>
        public override String Hero_Grade_Color
        {
            get { return _Hero_Grade_Color.Value; }
            set { _Hero_Grade_Color.Value = value; }
        }

        /// <summary>
        /// Index 30, a string; as with the other wrappers, the slice it reads was taken once in the
        /// constructor.
        /// </summary>
        public override String Hero_Grade_Frame_Resource
        {
            get { return _Hero_Grade_Frame_Resource.Value; }
            set { _Hero_Grade_Frame_Resource.Value = value; }
        }

        /// <summary>
        /// Index 31 is the highest index of this type. If a member is added after it, the 31 passed
        /// to CreateExtraFixedBytes and WriteSize, the 32 entries of __elementSizes and the 32
        /// slots counted in the 136-byte header must all change together.
        /// </summary>
        public override String Hero_Grade_BG_Resource
        {
            get { return _Hero_Grade_BG_Resource.Value; }
            set { _Hero_Grade_BG_Resource.Value = value; }
        }

        /// <summary>
        /// Looks only at the tracker; Serialize also checks __extraFixedBytes before it chooses to
        /// copy.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the slice this object was built over: the whole record, including its size
        /// header, as the formatter's Deserialize cut it.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Returns the number of bytes written at offset. The record is rebuilt when
        /// __extraFixedBytes is non-null or the tracker is dirty; otherwise the original slice is
        /// copied.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // 136 = 4-byte total size + 4-byte last index + 32 offset slots of 4 bytes for
                // indexes 0–31; member data begins right after.
                offset += 136;
                // Each call receives the record start, the current write position and its index,
                // and returns how many bytes it wrote, which advances offset. Members therefore
                // land in ascending index order. Fixed members are taken from the original or
                // extra bytes through the same arguments the getters use.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Strings are written from their CacheSegment passed by ref, the same wrapper the
                // property reads and writes.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, String>(ref targetBytes, startOffset, offset, 1, ref _Hero_Garde_Text);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Index 16 is serialized as float, matching Power_Value, between the Int32 calls
                // for indexes 15 and 17.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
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
                // The three strings follow the last fixed member, index 28, in index order 29, 30,
                // 31.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, String>(ref targetBytes, startOffset, offset, 29, ref _Hero_Grade_Color);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, String>(ref targetBytes, startOffset, offset, 30, ref _Hero_Grade_Frame_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, String>(ref targetBytes, startOffset, offset, 31, ref _Hero_Grade_BG_Resource);
                // WriteSize receives the start, the end and the last index, 31, and its result is
                // returned as the byte count of the rebuilt record.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 31);
            }
            else
            {
                // Unchanged data is copied whole from the original slice, header included, without
                // decoding any member.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
