/*
 * Gives lazy, index-based read and write access to a serialized Hero_Base_Stats stored in a byte
 * segment, through overrides of the model's properties. The constructor reads the stored last
 * index from the segment header. It also prepares extra fixed storage and wraps the three string
 * slots in CacheSegment objects. Every fixed int or float property then goes through
 * ObjectSegmentHelper with the same shared state: __originalBytes, __binaryLastIndex,
 * __extraFixedBytes and the child DirtyTracker. Serialize either copies the original bytes
 * unchanged or rebuilds a header plus every index from 0 to 57 in ascending order. Its choice
 * depends on whether extra fixed bytes exist or the tracker is dirty.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Base_Stats], Idx

    /// <summary>
    /// Type:[Model.Hero_Base_Stats] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_Base_StatsObjectSegment<TTypeResolver> : global::Model.Hero_Base_Stats, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The serialized segment this object views. Every fixed property passes it to the helpers,
        /// GetBufferReference returns it, and DirectCopyAll copies from it when nothing has to be
        /// rebuilt.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// A child of the tracker handed to the constructor, shared by all property setters and all
        /// three CacheSegment fields. Its IsDirty flag is what CanDirectCopy reports, and it is one
        /// of the two conditions that send Serialize down the rebuild path.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The highest property index the stored bytes hold, read once from the header. It is
        /// passed to every fixed accessor, to GetSegment and to SerializeFixedLength, so they can
        /// tell which indices lie inside the buffer.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from __binaryLastIndex, the constant 57 and __elementSizes, and may be null. When
        /// it is not null, Serialize always rebuilds the object rather than copying
        /// __originalBytes, even if the tracker is clean.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One entry per index 0 to 57, which makes 58 entries. Int and float slots are 4 bytes
        /// wide, and the string slots 18, 19 and 44 are 0 because they have no fixed width. This
        /// array, the property index literals, the constant 57 and the Serialize call list must all
        /// change together, or accessors would read the wrong bytes.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };

        // Hero_FaceIcon_Res
        CacheSegment<TTypeResolver, string> _Hero_FaceIcon_Res;

        // Hero_TypeIcon_Res
        CacheSegment<TTypeResolver, string> _Hero_TypeIcon_Res;

        // Hero_Role_String
        CacheSegment<TTypeResolver, string> _Hero_Role_String;


        /// <summary>
        /// The segment must begin with this type's header, because the constructor reads an int at
        /// byte 4 of it before anything else. The string slots are located here once rather than on
        /// each property access.
        /// </summary>
        public Hero_Base_StatsObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // BinaryUtil.ReadInt32 takes the array by ref, so the backing array is copied into a
            // local first instead of passing a property.
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The chained assignment stores a child tracker rather than the caller's tracker
            // itself. Edits to this object are therefore recorded on their own tracker, whose
            // IsDirty decides how this object is serialized.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The read position is relative to the segment's start, not the array's start. For
            // example, with Offset 100 the last index comes from bytes 104 to 107; the first four
            // bytes of the segment are skipped.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // The constant 57 is the highest index this type defines, the same value Serialize
            // passes to WriteSize. The helper compares it with __binaryLastIndex using
            // __elementSizes to size the extra storage, which can be null.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 57, __elementSizes);

            // Indices 18, 19 and 44 are exactly the zero-width entries in __elementSizes. Each
            // CacheSegment receives the sub-segment GetSegment finds for its index, bounded by
            // __binaryLastIndex, and shares __tracker, so string edits affect the same dirty state
            // as fixed fields.
            this._Hero_FaceIcon_Res = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 18, __binaryLastIndex, this.__tracker));
            this._Hero_TypeIcon_Res = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 19, __binaryLastIndex, this.__tracker));
            this._Hero_Role_String = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 44, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Every fixed property follows this pattern. The integer literal is the slot index and
        /// must be identical in getter and setter. The type argument decides how the 4 bytes are
        /// read, and the helper gets both the original segment and __extraFixedBytes so the index
        /// can be served from either.
        /// </summary>
        public override int Hero_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Tier { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Element { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Role_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Weight { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Gender_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int SubType_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int AtkType_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int HealSkill_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Indices 9 to 17 hold floats, still 4 bytes each as __elementSizes records. Only the type
        /// argument differs from the int properties, so swapping int for float here would
        /// reinterpret the same bytes.
        /// </summary>
        public override float GrowStr { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float GrowDex { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float GrowInt { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float GrowCon { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float AtkSpeed { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float AtkDelay_Min { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float AtkDelay_Max { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float MoveSpeed { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float MoveSpeed_Rate { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// String properties do not use the fixed helpers. Reads and writes go through the
        /// CacheSegment built for index 18 in the constructor, and Serialize writes that same cache
        /// field.
        /// </summary>
        public override string Hero_FaceIcon_Res { get { return this._Hero_FaceIcon_Res.Value; } set { this._Hero_FaceIcon_Res.Value = value; } }

        /// <summary>
        /// Backed by the CacheSegment for index 19, the second zero-width slot in __elementSizes.
        /// </summary>
        public override string Hero_TypeIcon_Res { get { return this._Hero_TypeIcon_Res.Value; } set { this._Hero_TypeIcon_Res.Value = value; } }

        /// <summary>
        /// Fixed slots resume at index 20 after the two string slots. The index literals are not
        /// property positions in declaration order, so any reordering has to keep each literal
        /// matched to its __elementSizes entry.
        /// </summary>
        public override int Shot_Disregard_Per { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Normal_Atk_Combo { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Def_Level { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Star_Grade_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Soul_Water { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Debuff_Disregard_Per { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Auto_Recovery_Tick { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Jump_Percent_1 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Jump_Percent_2 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Jump_Gravity { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Aggro { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Display_Layer { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Open { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Default_Hero { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Resource_Flip { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int AttType_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int DefType_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int HeroClass_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Indices 38 to 42 form the second run of float slots. Index 43 below returns to int.
        /// </summary>
        public override float P_Atk { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Atk { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 39, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 39, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float HP { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 40, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 40, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Def { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 41, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 41, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Def { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 42, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 42, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Power_LevelUp_Value { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 43, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 43, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Backed by the CacheSegment for index 44, the third and last zero-width slot, which sits
        /// between the int slots 43 and 45.
        /// </summary>
        public override string Hero_Role_String { get { return this._Hero_Role_String.Value; } set { this._Hero_Role_String.Value = value; } }

        /// <summary>
        /// Indices 45 to 57 are all 4-byte int slots, with nothing of variable width after index
        /// 44.
        /// </summary>
        public override int Hero_Get_Type { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 45, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 45, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Move_Sound { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 46, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 46, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Jump_Sound { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 47, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 47, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Dash_Sound { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 48, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 48, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Shot_Sound { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 49, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 49, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Death_Sound { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 50, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 50, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_EmptyMana_Sound { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 51, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 51, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Clear_Sound_1 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 52, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 52, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Clear_Sound_2 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 53, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 53, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Clear_Sound_3 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 54, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 54, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Select_Sound_1 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 55, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 55, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Hero_Select_Sound_2 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 56, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 56, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 57 is the last slot. It matches the constant 57 used in the constructor and in
        /// Serialize, and adding a property after it would require raising all of them together.
        /// </summary>
        public override int Hero_Select_Sound_3 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 57, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 57, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        /// <summary>
        /// Reports only whether the child tracker is dirty. Serialize additionally rebuilds
        /// whenever __extraFixedBytes is not null, so a true result here does not by itself mean
        /// Serialize takes the copy path.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the same segment the object was built on. ArraySegment is a struct that refers
        /// to the same array, so a caller sees the same bytes this object reads.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Writes the object at offset in targetBytes and returns the number of bytes written.
        /// targetBytes is passed by ref so the helpers can replace the array. The running offset
        /// always points just past the last value written, and startOffset stays fixed at the start
        /// of the header.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Two conditions trigger a rebuild: extra fixed storage exists, or the tracker was
            // dirtied by a setter or a cache segment. Otherwise the original bytes are copied as
            // they are.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                // Kept so that every helper can locate header slots relative to the start of this
                // object, while offset moves forward through the values.
                var startOffset = offset;
                // Reserves the header before any value is written: 8 bytes for the two leading
                // ints plus one 4-byte slot per index 0 to 57. That gives 8 + 4 * 58 = 240, so
                // with offset 0 the first value starts at byte 240.
                offset += (8 + 4 * (57 + 1));

                // Each call receives startOffset and its index so it can record where that index's
                // value begins. It adds the bytes written to offset. Every index from 0 to 57 must
                // appear exactly once in ascending order, matching the read layout; with a
                // 240-byte header, index 0 lands at bytes 240 to 243 and index 1 at 244.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Float slots 9 to 17 go through the same helper with float as the type argument,
                // matching the property getters. With 4 bytes per slot, index 17 ends at byte 311
                // of the object.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 17, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // String slots are written from the CacheSegment fields, not from __originalBytes
                // directly. The field is passed by ref, so the helper can replace it. Their length
                // varies, so every offset after this point depends on the string contents.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 18, ref this._Hero_FaceIcon_Res);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 19, ref this._Hero_TypeIcon_Res);
                // Fixed slots resume at index 20 right after the two string values, with no fixed
                // offset past this point.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 20, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 21, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 22, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 23, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 24, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 25, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 26, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 27, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 28, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 29, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 30, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 31, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 32, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 33, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 34, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 35, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 36, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 37, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Float slots 38 to 42, which must keep the same type argument as their properties
                // P_Atk through M_Def.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 38, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 39, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 40, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 41, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 42, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 43, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // The third string slot, index 44, written from its CacheSegment between int slots
                // 43 and 45.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 44, ref this._Hero_Role_String);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 45, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 46, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 47, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 48, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 49, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 50, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 51, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 52, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 53, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 54, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 55, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 56, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // The final slot, index 57. After it, offset is the end of the object's bytes.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 57, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // Given startOffset, the end offset and the last index 57, WriteSize fills the
                // leading header ints. Its result is what this method returns to the caller as the
                // size written.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 57);
            }
            else
            {
                // Copy path, taken when the tracker is clean and no extra fixed storage exists.
                // The whole original segment is copied to targetBytes at offset, and that result
                // is returned.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
