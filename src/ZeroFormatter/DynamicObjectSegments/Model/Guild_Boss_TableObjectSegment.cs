/*
 * Exposes a serialized Guild_Boss_Table record as a live object that reads its properties straight
 * from the byte range it was deserialized from, and writes that range back out. The range starts
 * with an int byte size and an int last property index, then one int offset slot per property
 * index 0 to 15, then the field data. Int properties are read and written in place through
 * ObjectSegmentHelper. The five string properties sit in CacheSegment wrappers built in the
 * constructor. Every setter reports to one child DirtyTracker. Serialize copies the original bytes
 * unchanged while nothing is dirty and no extra fixed bytes exist; otherwise it rebuilds every
 * field in index order.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Guild_Boss_Table], Idx

    /// <summary>
    /// Type:[Model.Guild_Boss_Table] is Dynamic Object Formatter Object
    /// </summary>
    public class Guild_Boss_TableObjectSegment<TTypeResolver> : global::Model.Guild_Boss_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Byte range this object was deserialized from. Int properties read it on every get,
        /// GetBufferReference returns it, and the clean Serialize path copies it whole.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker shared by the int setters and every CacheSegment; once it reports IsDirty,
        /// Serialize rebuilds instead of copying.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last property index stored in the bytes, read from the int after the size header; it is
        /// passed with every fixed-property access and every GetSegment call next to the index
        /// being asked for.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from the stored last index against the type's last index of 15; whenever it is
        /// non-null, Serialize takes the rebuild path even if the tracker is clean.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One entry per property index 0 to 15: 4 for each int property and 0 for each
        /// variable-length string (indexes 2, 3, 4, 5 and 12). Any change to the property layout
        /// has to keep this table, the constructor's string indexes and the Serialize call order in
        /// step.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 0, 0, 0, 0, 4, 4, 4, 4, 4, 4, 0, 4, 4, 4 };

        // Map_Bundle_Name
        CacheSegment<TTypeResolver, string> _Map_Bundle_Name;

        // Stage_Map_Resource
        CacheSegment<TTypeResolver, string> _Stage_Map_Resource;

        // BG_Resource
        CacheSegment<TTypeResolver, string> _BG_Resource;

        // Bg_Bundle_Name
        CacheSegment<TTypeResolver, string> _Bg_Bundle_Name;

        // Boss_icon_resource
        CacheSegment<TTypeResolver, string> _Boss_icon_resource;


        /// <summary>
        /// Reads the header from the given range and creates the child tracker before any
        /// CacheSegment is built, because each segment is handed that tracker.
        /// </summary>
        public Guild_Boss_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is reassigned to the child as well, but the calls below all use
            // this.__tracker, so both refer to the same child.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // ReadInt32 works on the underlying array, so the position is absolute:
            // originalBytes.Offset plus 4 to skip the size int. For a range starting at array
            // offset 100, it reads bytes 100+4 = 104 to 107.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 15, __elementSizes);

            // Only the string indexes 2, 3, 4, 5 and 12 get cache segments, matching the zero
            // entries in __elementSizes; the int indexes are never cached and go to the buffer on
            // each access.
            this._Map_Bundle_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, this.__tracker));
            this._Stage_Map_Resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, this.__tracker));
            this._BG_Resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, this.__tracker));
            this._Bg_Bundle_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, this.__tracker));
            this._Boss_icon_resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 12, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Getter reads index 0 through GetFixedProperty from the original bytes or the extra fixed
        /// bytes; setter writes through SetFixedProperty with the tracker. The other int properties
        /// below follow the same pattern with their own index.
        /// </summary>
        public override int Guild_Boss_Battle_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Stage_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// String getters and setters go through the CacheSegment's Value, so the same tracker
        /// records a new value and Serialize later writes it from the segment.
        /// </summary>
        public override string Map_Bundle_Name { get { return this._Map_Bundle_Name.Value; } set { this._Map_Bundle_Name.Value = value; } }

        public override string Stage_Map_Resource { get { return this._Stage_Map_Resource.Value; } set { this._Stage_Map_Resource.Value = value; } }

        public override string BG_Resource { get { return this._BG_Resource.Value; } set { this._BG_Resource.Value = value; } }

        public override string Bg_Bundle_Name { get { return this._Bg_Bundle_Name.Value; } set { this._Bg_Bundle_Name.Value = value; } }

        public override int Stage_Bgm_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Stage_Time { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Day_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Day_Order { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Guild_Boss_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Boss_Type { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 12 sits between the int indexes 11 and 13; its slot order must stay matched with
        /// both the constructor and Serialize.
        /// </summary>
        public override string Boss_icon_resource { get { return this._Boss_icon_resource.Value; } set { this._Boss_icon_resource.Value = value; } }

        public override int Guild_Boss_Difficulty { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Guild_Boss_Lv { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Guild_Boss_Monster_Lv { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        /// <summary>
        /// Checks only the tracker: true while no setter or cache segment has recorded a change.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the wrapped range itself, covering the whole serialized record including its
        /// header.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Returns the number of bytes written at offset. It rebuilds when extra fixed bytes exist
        /// or anything is dirty, and otherwise copies the original range.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Reserves the header: 8 bytes for size and last index plus one 4-byte slot for
                // each index 0 to 15, so 8 + 4 * 16 = 72 bytes before the first field.
                offset += (8 + 4 * (15 + 1));

                // Each call writes one property at offset, gets startOffset so it can fill that
                // index's slot in the header, and returns its byte count to advance offset. Calls
                // run in index order 0 to 15, so fields land in the output in that order.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // String slots are written from their CacheSegment, passed by ref, rather than
                // from the original bytes.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._Map_Bundle_Name);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref this._Stage_Map_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref this._BG_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 5, ref this._Bg_Bundle_Name);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 12, ref this._Boss_icon_resource);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // Fills in the header's size and the last index 15 from startOffset and the final
                // offset, and returns the total length written.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 15);
            }
            else
            {
                // Clean path: the original bytes, header included, are copied to targetBytes at
                // offset unchanged.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
