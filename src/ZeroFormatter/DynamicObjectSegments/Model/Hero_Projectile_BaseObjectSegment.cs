/*
 * Presents a serialized Model.Hero_Projectile_Base as a subclass that reads and writes its byte
 * range in place. The 21 fixed-size properties (ints, floats and two bytes) call
 * ObjectSegmentHelper with their field index on every get and set. The two strings, at indexes 2
 * and 5, are CacheSegment fields created once in the constructor. All of them share one child
 * DirtyTracker. Serialize copies the original bytes unchanged when that tracker is clean and
 * CreateExtraFixedBytes returned null. Otherwise it writes a new header and table and all 23
 * fields in index order. Indexes here, in Serialize and in Hero_Projectile_BaseFormatter must stay
 * aligned.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Projectile_Base], Idx

    /// <summary>
    /// Type:[Model.Hero_Projectile_Base] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_Projectile_BaseObjectSegment<TTypeResolver> : global::Model.Hero_Projectile_Base, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The range given by Deserialize; every fixed-property call receives it, and the
        /// direct-copy path writes it out whole.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child of the constructor's tracker, shared by the setters and both CacheSegments; its
        /// IsDirty is half of the rebuild decision in Serialize.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last field index found in the data, which may differ from 22, the last index this type
        /// writes.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// When this is non-null, Serialize always takes the rebuild path.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One entry per index, 23 in all: 4 for each int and float, 1 for the byte fields at 14
        /// and 21, and 0 for the strings at 2 and 5 held in CacheSegments; it goes to
        /// CreateExtraFixedBytes, so a new field needs an entry at its index.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 0, 4, 4, 0, 4, 4, 4, 4, 4, 4, 4, 4, 1, 4, 4, 4, 4, 4, 4, 1, 4 };

        // Accelerando_Type
        CacheSegment<TTypeResolver, string> _Accelerando_Type;

        // Projectile_Resource
        CacheSegment<TTypeResolver, string> _Projectile_Resource;


        public Hero_Projectile_BaseObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Reads the Int32 four bytes into the range, just after the size that Deserialize
            // already used.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // Receives the stored last index, this type's last index 22 and the size table; the
            // result goes to every fixed-property call and to the rebuild check.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 22, __elementSizes);

            // The string fields are located in the original range by index (2 and 5) with the
            // stored last index, and their caches use the same child tracker as the fixed fields.
            this._Accelerando_Type = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, this.__tracker));
            this._Projectile_Resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Index 0, int; both accessors go through the helper every time, passing the original
        /// bytes, the stored last index and the extra fixed bytes, and the setter also passes the
        /// tracker.
        /// </summary>
        public override int Projectile_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 1, int, following the same pattern as index 0.
        /// </summary>
        public override int Trajectory_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 2 goes through its CacheSegment instead of the fixed-property helper, matching the
        /// 0 in the size table.
        /// </summary>
        public override string Accelerando_Type { get { return this._Accelerando_Type.Value; } set { this._Accelerando_Type.Value = value; } }

        /// <summary>
        /// Index 3 must equal the index of its Serialize call, or a change would be rewritten into
        /// a different slot.
        /// </summary>
        public override int Angle_Val { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Penetration_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 5, the second string, is forwarded to its CacheSegment.
        /// </summary>
        public override string Projectile_Resource { get { return this._Projectile_Resource.Value; } set { this._Projectile_Resource.Value = value; } }

        public override int Projectile_Resource_Count { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Projectile_Range_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 8 is the first float; floats use the same helper with the float type argument and
        /// a size of 4.
        /// </summary>
        public override float Projectile_Range_Val { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Projectile_Speed { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Projectile_Use_Animation_Trigger { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 11, int; the getter and setter use the same index, so a read returns what the
        /// setter stored.
        /// </summary>
        public override int Projectile_Resource_Preload_Cnt { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Projectile_Max_Cnt { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 13, float, sits just before the first byte field.
        /// </summary>
        public override float Projectile_Delay { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 14 is a byte, and its size entry is 1 rather than 4.
        /// </summary>
        public override byte Projectile_Next_Ani { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, byte>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, byte>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Projectile_Start_Point_X { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Projectile_Start_Point_Y { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 17, float; the two area values sit at 17 and 18.
        /// </summary>
        public override float Projectile_Area_X { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Projectile_Area_Y { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 19 is an int placed between floats, so its type argument must stay int to match
        /// its Serialize call.
        /// </summary>
        public override int Angle_Limit { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Projectile_Range_Val_Y { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 21, the other byte field, has a size entry of 1.
        /// </summary>
        public override byte Camera_Follow { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, byte>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, byte>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 22 is the last field and matches the 22 passed to CreateExtraFixedBytes and
        /// WriteSize.
        /// </summary>
        public override int Sync { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        /// <summary>
        /// Reflects only the child tracker; Serialize may still rebuild when __extraFixedBytes is
        /// non-null.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the stored range itself, not a copy of its bytes.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Either condition forces a full rewrite; only when both are false are the original
            // bytes reused as they are.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Reserves 8 + 4 * 23 = 100 bytes for the header and the 23-slot table before
                // field 0 is written.
                offset += (8 + 4 * (22 + 1));

                // Each fixed field is rewritten at its index from the same sources the getters
                // read, and the call returns the bytes written.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Strings are written from their caches, passed by ref, so the helper may reassign
                // the field.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._Accelerando_Type);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 5, ref this._Projectile_Resource);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // The byte type argument here must match the getter's, since its table size is 1.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, byte>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 17, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 18, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 19, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 20, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, byte>(ref targetBytes, startOffset, offset, 21, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Fields are written in ascending index order, each starting where the previous
                // one ended, up to the last index 22.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 22, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // Finishes with last index 22; its return value is the total byte count reported
                // to the caller.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 22);
            }
            else
            {
                // A clean object with no extra fixed bytes is copied from __originalBytes into
                // targetBytes at offset, and the helper's count is returned.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
