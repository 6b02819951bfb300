/*
 * Presents one serialized Monster_Base_Stats as a live object over an existing byte range, with
 * fifty indexes from 0 through 49. Twelve int and thirty-four float fields are read and written by
 * index through ObjectSegmentHelper. The four string fields (indexes 5, 39, 40 and 46) get
 * CacheSegments at construction and are decoded through them. All of them share one child dirty
 * tracker. Serialize copies the original bytes unchanged when nothing is dirty and no extra slot
 * space was made, and otherwise rewrites the 208-byte header and every field in index order.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Monster_Base_Stats], Idx

    /// <summary>
    /// Type:[Model.Monster_Base_Stats] is Dynamic Object Formatter Object
    /// </summary>
    public class Monster_Base_StatsObjectSegment<TTypeResolver> : global::Model.Monster_Base_Stats, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The serialized range this object reads from; it refers to the backing array and is not a
        /// copy, so changes to that array show through the fixed properties.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker shared by all fifty fields, so a change to any one of them marks the whole
        /// object dirty and rules out the copy path in Serialize.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last index actually present in the stored bytes, read from the header; it may differ
        /// from 49, this type's last index, and the helpers use it to decide which slots the stored
        /// bytes hold.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built by CreateExtraFixedBytes from __binaryLastIndex, 49 and __elementSizes; every
        /// fixed accessor passes it to the helpers, and when it is non-null Serialize always
        /// rebuilds instead of copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Byte width per index: 4 for each int and float and 0 for each string slot. The 46 fixed
        /// fields add up to 184 bytes. This table, the generic type in each accessor and the type
        /// in the matching SerializeFixedLength call must agree for every index. Adding a field
        /// means appending an entry here and raising 49 everywhere it appears.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 0, 4, 4, 4, 4, 4, 0, 4, 4, 4 };

        // Element_Name
        CacheSegment<TTypeResolver, string> _Element_Name;

        // resource
        CacheSegment<TTypeResolver, string> _resource;

        // icon_resource
        CacheSegment<TTypeResolver, string> _icon_resource;

        // Monster_Bundle_Name
        CacheSegment<TTypeResolver, string> _Monster_Bundle_Name;


        public Monster_Base_StatsObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // The underlying array is needed because BinaryUtil reads by absolute position in the
            // whole array, not within the segment.
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is reassigned to a new child of the caller's tracker, and only that
            // child is used from here on.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The header starts with the 4-byte total size, so the stored last index is read from
            // Offset + 4.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // 49 is this type's last index; it must match the 49 in the header size and the
            // WriteSize call in Serialize, and the length of __elementSizes minus one.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 49, __elementSizes);

            // Each string is wrapped rather than decoded, so a name or path that is never read is
            // never deserialized. The index passed to GetSegment must equal the one used for the
            // same field in Serialize: 5 for Element_Name, 39 for resource, 40 for icon_resource
            // and 46 for Monster_Bundle_Name.
            this._Element_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, this.__tracker));
            this._resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 39, __binaryLastIndex, this.__tracker));
            this._icon_resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 40, __binaryLastIndex, this.__tracker));
            this._Monster_Bundle_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 46, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Fixed int at index 0: the getter reads through GetFixedProperty from the stored bytes or
        /// the extra buffer. The setter writes through SetFixedProperty with the tracker, so the
        /// change can be recorded. The int type must match SerializeFixedLength&lt;int&gt; at index
        /// 0.
        /// </summary>
        public override int Monster_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Indexes 1 and 2 are also fixed ints; together with index 0 they are the first 12 bytes
        /// of fixed data.
        /// </summary>
        public override int Monster_Phase_Hp { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Monster_Phase_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 3 is stored as a 4-byte float, as is index 4. Changing the property to int would
        /// need matching changes in Serialize, and bytes already stored would still be float bytes
        /// read as an int.
        /// </summary>
        public override float Monster_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Element { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Element_Name at index 5 is the first variable-length slot, with a 0 in __elementSizes.
        /// Reading it decodes through the cached segment, and assigning it replaces the value
        /// Serialize writes.
        /// </summary>
        public override string Element_Name { get { return this._Element_Name.Value; } set { this._Element_Name.Value = value; } }

        /// <summary>
        /// Indexes 6 and 7 are floats; index 8, next, is the only int between indexes 3 and 38.
        /// </summary>
        public override float Monster_Role_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Monster_Weight { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 8 is a fixed int among floats; its accessor and its Serialize call both use int,
        /// and they must keep doing so or the 4 bytes would be read with the wrong type.
        /// </summary>
        public override int Monster_Hp { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Indexes 9 through 38 are thirty consecutive floats, each 4 bytes, 120 bytes of fixed
        /// data in all.
        /// </summary>
        public override float P_Atk { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Crit_Run_Rate { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Crit_Rate_Rate { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 12 begins a second group of three floats, 12 to 14, laid out the same way as 9 to
        /// 11.
        /// </summary>
        public override float M_Atk { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Crit_Run_Rate { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Crit_Rate_Rate { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Indexes 15 to 20 continue the float run; each setter marks the shared tracker, so
        /// changing any one forces a full rebuild on the next Serialize.
        /// </summary>
        public override float P_Def { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Def { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Penetration { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Penetration { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Resist { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Resist { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 21 starts the block of thirteen floats from 21 to 33, stored directly after index
        /// 20 with no gap in numbering.
        /// </summary>
        public override float MaxHp_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Atk_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Crit_Run_Rate_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Crit_Rate_Rate_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Atk_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Crit_Run_Rate_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 27 sits in the middle of that block; renumbering any slot here would shift which
        /// stored bytes load into which property.
        /// </summary>
        public override float M_Crit_Rate_Rate_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Def_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Def_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Penetration_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float M_Penetration_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float P_Resist_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 33 ends that block; indexes 34 through 38 are five more floats.
        /// </summary>
        public override float M_Resist_Up { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float AtkSpeed { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Indexes 35 and 36 are two independent float slots; nothing here enforces any order
        /// between their values.
        /// </summary>
        public override float AtkDelay_Min { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float AtkDelay_Max { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float MoveSpeed { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 38 is the last float in the run; indexes 39 and 40, next, are strings.
        /// </summary>
        public override float MoveSpeed_Rate { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// resource at index 39 and icon_resource at index 40 are the only two adjacent string
        /// slots, each with its own cached segment.
        /// </summary>
        public override string resource { get { return this._resource.Value; } set { this._resource.Value = value; } }

        public override string icon_resource { get { return this._icon_resource.Value; } set { this._icon_resource.Value = value; } }

        /// <summary>
        /// Indexes 41 through 45 are five consecutive fixed ints, 20 bytes of data.
        /// </summary>
        public override int Retreat_Time { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 41, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 41, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Shot_Disregard_Per { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 42, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 42, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Monster_Def_Level { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 43, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 43, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 44 is written by SetFixedProperty with the shared tracker, like every fixed field,
        /// so a change here also rules out the copy path.
        /// </summary>
        public override int Debuff_Disregard_Per { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 44, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 44, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Buff_Disregard_Per { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 45, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 45, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Monster_Bundle_Name at index 46 is the last string slot; indexes 47 to 49 after it are
        /// fixed ints.
        /// </summary>
        public override string Monster_Bundle_Name { get { return this._Monster_Bundle_Name.Value; } set { this._Monster_Bundle_Name.Value = value; } }

        /// <summary>
        /// Index 47 is a fixed int; indexes 47 to 49 add 12 bytes of fixed data.
        /// </summary>
        public override int Aggro { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 47, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 47, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Phase_Skin { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 48, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 48, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 49 is the last index, matching the 49 passed to CreateExtraFixedBytes, the header
        /// size and WriteSize.
        /// </summary>
        public override int Monster_Resource_Flip { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 49, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 49, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        public bool CanDirectCopy()
        {
            // Any tracked change to this object makes the original bytes stale for copying.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            // The original slice itself is returned, so a caller sees the same array this object
            // reads from.
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A rebuild is needed once anything is dirty or extra slot space exists; otherwise the
            // stored bytes still describe this object exactly.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Reserves 8 + 4 * (49 + 1) = 208 header bytes. The 46 fixed fields then add 184
                // bytes, so a rebuild takes 392 bytes plus whatever the four strings take.
                offset += (8 + 4 * (49 + 1));

                // Each call writes one field at offset, records it under its index relative to
                // startOffset, and returns the bytes written, which advance offset. A fixed
                // field's value comes from the stored bytes or the extra buffer.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Indexes 3 and 4 are written as float, matching their accessors.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Element_Name is written from its cached segment, passed by ref, so an assigned
                // value is written in place of the stored one.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 5, ref this._Element_Name);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Index 8 is written as int, the one int between indexes 3 and 38.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Indexes 9 through 38 are thirty float writes of 4 bytes each, 120 bytes in
                // total.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 17, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 18, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 19, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 20, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 21, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 22, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 23, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Index 24 is written the same way as its neighbours; the index here must match
                // the property's accessor.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 24, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 25, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 26, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 27, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 28, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 29, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 30, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 31, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 32, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 33, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 34, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 35, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 36, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 37, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Index 38 is the last float write before the two string slots.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 38, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Indexes 39 and 40 come from their own cached segments, in index order.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 39, ref this._resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 40, ref this._icon_resource);
                // Indexes 41 through 45 are five int writes of 4 bytes each.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 41, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 42, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 43, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 44, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 45, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Monster_Bundle_Name at index 46 is the last string written.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 46, ref this._Monster_Bundle_Name);
                // Indexes 47 to 49 are the final three int writes.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 47, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 48, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 49, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // WriteSize fills in the header with the total size and last index 49 and returns
                // the total bytes written from startOffset.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 49);
            }
            else
            {
                // Fast path: copies the original range to targetBytes at offset and returns its
                // length.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
