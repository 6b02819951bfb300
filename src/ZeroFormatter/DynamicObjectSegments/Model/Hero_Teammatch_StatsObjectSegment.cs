/*
 * Presents serialized Hero_Teammatch_StatsList member bytes as a live object with eighteen
 * fixed-size members, indexes 0 to 17, each either an int or a float of 4 bytes. Every property
 * getter and setter goes straight to ObjectSegmentHelper with its own member index. They use the
 * source buffer, the last index read from its header and __extraFixedBytes, which holds members
 * that the source binary does not contain. Setters report changes through the child tracker.
 * Serialize then either copies the source span unchanged or rebuilds an 80-byte header plus 18
 * four-byte values in index order.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Hero_Teammatch_Stats], Idx

    /// <summary>
    /// Type:[Model.Hero_Teammatch_Stats] is Dynamic Object Formatter Object
    /// </summary>
    public class Hero_Teammatch_StatsObjectSegment<TTypeResolver> : global::Model.Hero_Teammatch_Stats, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The span this object was read from, header included; reads and writes of present members
        /// go through it.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker; its IsDirty flag decides whether Serialize may copy the source bytes
        /// directly.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Highest member index the source binary holds; indexes above it are served from
        /// __extraFixedBytes.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Storage for members whose index exceeds __binaryLastIndex, as produced by
        /// CreateExtraFixedBytes from __elementSizes.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Eighteen entries, one per member index 0 to 17, each 4 because every member is an int or
        /// a float; the count must stay in step with the properties and Serialize.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };


        public Hero_Teammatch_StatsObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Creating a child tracker means a setter here reports the change through this
            // object's own tracker.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the leading total-size field and reads the stored last index.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // 17 is this type's last index; the helper compares it with __binaryLastIndex to size
            // storage for members the source lacks.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 17, __elementSizes);

        }

        /// <summary>
        /// Member 0, an int. The getter reads 4 bytes located through the offset table, or through
        /// __extraFixedBytes when 0 exceeds __binaryLastIndex, and the setter writes at that same
        /// place and notifies the tracker.
        /// </summary>
        public override int Hero_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 1, an int, handled like member 0 at index 1.
        /// </summary>
        public override int Hero_Teammatch_Lv { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 2, the first float; the type argument decides how its 4 bytes are read and
        /// written.
        /// </summary>
        public override float P_Atk { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 3, a float at index 3.
        /// </summary>
        public override float P_Crit_Run_Rate { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 4, a float at index 4.
        /// </summary>
        public override float M_Atk { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 5, a float at index 5.
        /// </summary>
        public override float M_Crit_Run_Rate { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 6, a float at index 6.
        /// </summary>
        public override float P_Def { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 7, a float at index 7, the last of the first float run.
        /// </summary>
        public override float M_Def { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 8, an int; indexes 8 and 9 switch back to int, so the type argument here must
        /// stay int.
        /// </summary>
        public override int MaxHp { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 9, an int at index 9.
        /// </summary>
        public override int MaxMp { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 10, a float; the remaining indexes 10 to 17 are all float.
        /// </summary>
        public override float P_Penetration { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 11, a float at index 11.
        /// </summary>
        public override float M_Penetration { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 12, a float at index 12.
        /// </summary>
        public override float P_Crit_Rate { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 13, a float at index 13.
        /// </summary>
        public override float M_Crit_Rate { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 14, a float at index 14.
        /// </summary>
        public override float P_Resist { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 15, a float at index 15.
        /// </summary>
        public override float M_Resist { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 16, a float at index 16.
        /// </summary>
        public override float Hp_Auto_Recovery { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Member 17, a float and the last index, matching the 17 passed to CreateExtraFixedBytes
        /// and WriteSize.
        /// </summary>
        public override float Mp_Auto_Recovery { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        public bool CanDirectCopy()
        {
            // True only while no setter has marked the tracker dirty.
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A non-null __extraFixedBytes means the source binary lacks some members, so it
            // cannot be copied as-is even if nothing changed.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Header is 8 + 4 * (17 + 1) = 80 bytes: total size, last index and 18 offset
                // slots.
                offset += (8 + 4 * (17 + 1));

                // Members are written in index order 0 to 17, each from the source bytes or
                // __extraFixedBytes, and each call advances offset by the member's 4 bytes; the
                // int or float type argument must match the property with that index.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 17, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // Passing 17 makes the rewritten header declare all 18 members, even when the
                // source binary held fewer.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 17);
            }
            else
            {
                // Unmodified and complete: the source span is copied whole and its length
                // returned.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
