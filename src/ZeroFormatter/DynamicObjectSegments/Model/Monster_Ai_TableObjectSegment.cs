/*
 * Presents one serialized Monster_Ai_Table as a live object over an existing byte range, with
 * twenty indexes from 0 through 19. The fourteen int and float fields are read and written by
 * index through ObjectSegmentHelper. The six string fields (indexes 2, 7, 9, 10, 11 and 13) get
 * CacheSegments at construction and are decoded through them. All of them share one child dirty
 * tracker. Serialize copies the original bytes unchanged when nothing is dirty and no extra slot
 * space was made, and otherwise rewrites the header and every field in index order.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Monster_Ai_Table], Idx

    /// <summary>
    /// Type:[Model.Monster_Ai_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Monster_Ai_TableObjectSegment<TTypeResolver> : global::Model.Monster_Ai_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The serialized range this object reads from; it refers to the backing array and is not a
        /// copy, so changes to that array show through the fixed properties.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker shared by every field wrapper and fixed property, so a change to any field
        /// marks the whole object dirty for Serialize.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last index actually present in the stored bytes, read from the header; it may differ
        /// from 19, this type's last index, and the helpers use it to decide which slots the stored
        /// bytes hold.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built by CreateExtraFixedBytes from __binaryLastIndex, 19 and __elementSizes; fixed
        /// properties pass it to the helpers, and when it is non-null Serialize always rebuilds
        /// instead of copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Byte width per index: 4 for each int or float and 0 for each string. The fourteen 4s add
        /// up to 56 bytes of fixed data. Changing a field's type or adding an index means changing
        /// this table too, so that each entry matches the type used for that index in the accessors
        /// and in Serialize.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 0, 4, 4, 4, 4, 0, 4, 0, 0, 0, 4, 0, 4, 4, 4, 4, 4, 4 };

        // target
        CacheSegment<TTypeResolver, string> _target;

        // ran_compare
        CacheSegment<TTypeResolver, string> _ran_compare;

        // att_attribute
        CacheSegment<TTypeResolver, string> _att_attribute;

        // att_condition
        CacheSegment<TTypeResolver, string> _att_condition;

        // att_compare
        CacheSegment<TTypeResolver, string> _att_compare;

        // att_compare2
        CacheSegment<TTypeResolver, string> _att_compare2;


        public Monster_Ai_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // The underlying array is needed because BinaryUtil reads by absolute position in the
            // whole array, not within the segment.
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is reassigned to a new child of the caller's tracker, and only that
            // child is used from here on.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The header starts with the 4-byte total size, so the last index sits at Offset + 4.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // 19 is this type's last index; it must match the 19 used for the header size and for
            // WriteSize in Serialize.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 19, __elementSizes);

            // GetSegment hands each string its own slot's bytes by index. The index given here
            // must equal the one used for the same field in Serialize, for example 2 for target
            // both here and in its SerializeCacheSegment call.
            this._target = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, this.__tracker));
            this._ran_compare = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 7, __binaryLastIndex, this.__tracker));
            this._att_attribute = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 9, __binaryLastIndex, this.__tracker));
            this._att_condition = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 10, __binaryLastIndex, this.__tracker));
            this._att_compare = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 11, __binaryLastIndex, this.__tracker));
            this._att_compare2 = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 13, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Fixed int at index 0: the getter reads through GetFixedProperty from the stored bytes or
        /// the extra buffer. The setter writes through SetFixedProperty with the tracker, so the
        /// change can be recorded. The int type here must match SerializeFixedLength&lt;int&gt; at
        /// index 0 and the 4 in __elementSizes.
        /// </summary>
        public override int num { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 1 is the second fixed int; accessors and Serialize must agree on index 1 or the
        /// value would be read from one slot and written to another.
        /// </summary>
        public override int idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Reading target decodes index 2 through its cached segment. Assigning it replaces the
        /// cached value, which Serialize then writes in place of the stored bytes.
        /// </summary>
        public override string target { get { return this._target.Value; } set { this._target.Value = value; } }

        /// <summary>
        /// Indexes 3 to 6 are 4-byte floats; the float type here must match
        /// SerializeFixedLength&lt;float&gt; at the same index, or the same 4 bytes would be read
        /// as another type.
        /// </summary>
        public override float ran_cent_x { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float ran_cent_y { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float ran_range_x { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 6 is the last of the four floats; index 7, which follows, is a string with no
        /// fixed bytes.
        /// </summary>
        public override float ran_range_y { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// ran_compare at index 7 is the second string slot and goes through its own cached
        /// segment, like the other strings.
        /// </summary>
        public override string ran_compare { get { return this._ran_compare.Value; } set { this._ran_compare.Value = value; } }

        /// <summary>
        /// Index 8 sits between two string slots (7 and 9). Indexes are positions in the stored
        /// header, so renumbering them would make existing bytes load into the wrong fields.
        /// </summary>
        public override int ran_value { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Indexes 9, 10 and 11 are three strings in a row, each with its own CacheSegment created
        /// in the constructor.
        /// </summary>
        public override string att_attribute { get { return this._att_attribute.Value; } set { this._att_attribute.Value = value; } }

        public override string att_condition { get { return this._att_condition.Value; } set { this._att_condition.Value = value; } }

        public override string att_compare { get { return this._att_compare.Value; } set { this._att_compare.Value = value; } }

        /// <summary>
        /// Index 12 is a fixed int between the string slots 11 and 13.
        /// </summary>
        public override int att_value { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// att_compare2 at index 13 is the last string slot; every later index is a fixed int.
        /// </summary>
        public override string att_compare2 { get { return this._att_compare2.Value; } set { this._att_compare2.Value = value; } }

        /// <summary>
        /// Indexes 14 through 19 are six consecutive fixed ints at 4 bytes each, 24 bytes of data
        /// together.
        /// </summary>
        public override int att_targetcnt { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int normalattack { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int askill01 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int askill02 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int askill03 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 19 is the last index, matching the 19 passed to CreateExtraFixedBytes, the header
        /// size and WriteSize.
        /// </summary>
        public override int retreat { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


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
                // Reserves 8 + 4 * (19 + 1) = 88 header bytes. The fourteen fixed fields then add
                // 14 * 4 = 56 bytes, so a rebuild takes 144 bytes plus whatever the six strings
                // take.
                offset += (8 + 4 * (19 + 1));

                // Each call writes one field at offset, records it under its index relative to
                // startOffset, and returns the bytes written, which advance offset. A fixed
                // field's value comes from the stored bytes or the extra buffer.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // String fields are written from their cached segments, passed by ref, so an
                // assigned value is written in place of the stored one.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._target);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 7, ref this._ran_compare);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 9, ref this._att_attribute);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 10, ref this._att_condition);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 11, ref this._att_compare);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 13, ref this._att_compare2);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 17, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 18, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 19, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // WriteSize fills in the header with the total size and last index 19 and returns
                // the total bytes written from startOffset.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 19);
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
