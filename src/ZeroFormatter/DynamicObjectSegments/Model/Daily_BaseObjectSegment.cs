/*
 * Provides a lazy, editable view of one encoded Daily_Base record over the caller's buffer, with
 * 27 indices numbered 0 to 26. The int properties go through ObjectSegmentHelper at their index on
 * every get and set. The eight string properties at indices 9-12 and 17-20 are wrapped once, in
 * the constructor, in CacheSegments. Serialize either copies the original record untouched or
 * rebuilds it index by index, depending on the shared child tracker and on whether extra fixed
 * bytes exist. Index numbers in the constructor, the properties, __elementSizes and Serialize must
 * all agree.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Daily_Base], Idx

    /// <summary>
    /// Type:[Model.Daily_Base] is Dynamic Object Formatter Object
    /// </summary>
    public class Daily_BaseObjectSegment<TTypeResolver> : global::Model.Daily_Base, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The record as received, starting at its size field; fixed getters read from it, and the
        /// direct-copy path copies it whole.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker created in the constructor and shared by every CacheSegment and every
        /// fixed-property setter of this object.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Highest index stored in the buffer, read from the 4 bytes after the size. Every fixed
        /// get, set and serialize call receives it together with the index being accessed.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Result of CreateExtraFixedBytes, computed once. Any non-null value sends Serialize down
        /// the rebuild path even when nothing is dirty, and it is also passed to every fixed get,
        /// set and serialize call.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Byte size per index 0-26: 4 for each int property and 0 for the variable-length strings.
        /// For example, index 12 (Bg_Bundle_Name) is 0 and index 13 (Stage_Type_Idx) is 4. The
        /// order must match the property indices below.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 0, 0, 0, 4, 4, 4, 4, 0, 0, 0, 0, 4, 4, 4, 4, 4, 4 };

        // Map_Bundle_Name
        CacheSegment<TTypeResolver, string> _Map_Bundle_Name;

        // Daily_Map01
        CacheSegment<TTypeResolver, string> _Daily_Map01;

        // BG_Resource
        CacheSegment<TTypeResolver, string> _BG_Resource;

        // Bg_Bundle_Name
        CacheSegment<TTypeResolver, string> _Bg_Bundle_Name;

        // Daily_Title_String_KeyValue
        CacheSegment<TTypeResolver, string> _Daily_Title_String_KeyValue;

        // Daily_Difficulty_String_KeyValue
        CacheSegment<TTypeResolver, string> _Daily_Difficulty_String_KeyValue;

        // Title_Image
        CacheSegment<TTypeResolver, string> _Title_Image;

        // Reward_Title_String
        CacheSegment<TTypeResolver, string> _Reward_Title_String;


        /// <summary>
        /// Records the slice and its last index, derives the extra fixed bytes, then builds one
        /// CacheSegment per string index. The int indices need no setup because their properties go
        /// to the helper on each access.
        /// </summary>
        public Daily_BaseObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker, not the caller's, is what CanDirectCopy and Serialize check.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Bytes 0-3 hold the record size, so the last index sits at Offset + 4.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // 26 is the highest index this type declares. It is passed next to the stored last
            // index and the size table.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 26, __elementSizes);

            // Each string index gets its own CacheSegment over the slice GetSegment returns for
            // that index. The string property reads and writes its Value.
            this._Map_Bundle_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 9, __binaryLastIndex, this.__tracker));
            this._Daily_Map01 = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 10, __binaryLastIndex, this.__tracker));
            this._BG_Resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 11, __binaryLastIndex, this.__tracker));
            this._Bg_Bundle_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 12, __binaryLastIndex, this.__tracker));
            // Indices 13-16 are ints, so the string segments resume at 17 and run through 20.
            this._Daily_Title_String_KeyValue = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 17, __binaryLastIndex, this.__tracker));
            this._Daily_Difficulty_String_KeyValue = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 18, __binaryLastIndex, this.__tracker));
            this._Title_Image = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 19, __binaryLastIndex, this.__tracker));
            this._Reward_Title_String = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 20, __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Fixed int at index 0, fetched through GetFixedProperty on every get rather than cached.
        /// The setter goes through SetFixedProperty with the same slice, last index, extra bytes
        /// and tracker.
        /// </summary>
        public override int Daily_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Battle_Mode_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Battle_Mode_Group_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Day_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Element_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Daily_Open_TeamLv { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Daily_Max_Clear { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Daily_Play_Time { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Indices 0-8 are consecutive ints. Renumbering any of them must be mirrored in
        /// __elementSizes and in the matching SerializeFixedLength call.
        /// </summary>
        public override int Recommend_BattlePoint { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// String at index 9, held by the CacheSegment built in the constructor. Serialize writes
        /// it back through SerializeCacheSegment at the same index.
        /// </summary>
        public override string Map_Bundle_Name { get { return this._Map_Bundle_Name.Value; } set { this._Map_Bundle_Name.Value = value; } }

        public override string Daily_Map01 { get { return this._Daily_Map01.Value; } set { this._Daily_Map01.Value = value; } }

        public override string BG_Resource { get { return this._BG_Resource.Value; } set { this._BG_Resource.Value = value; } }

        public override string Bg_Bundle_Name { get { return this._Bg_Bundle_Name.Value; } set { this._Bg_Bundle_Name.Value = value; } }

        /// <summary>
        /// Back to fixed ints for indices 13-16, after the four strings at 9-12.
        /// </summary>
        public override int Stage_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Play_Result_Star3 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Play_Result_Star2 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Stage_Bgm_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Indices 17-20 form the second block of strings; each has a 0 in __elementSizes.
        /// </summary>
        public override string Daily_Title_String_KeyValue { get { return this._Daily_Title_String_KeyValue.Value; } set { this._Daily_Title_String_KeyValue.Value = value; } }

        public override string Daily_Difficulty_String_KeyValue { get { return this._Daily_Difficulty_String_KeyValue.Value; } set { this._Daily_Difficulty_String_KeyValue.Value = value; } }

        public override string Title_Image { get { return this._Title_Image.Value; } set { this._Title_Image.Value = value; } }

        public override string Reward_Title_String { get { return this._Reward_Title_String.Value; } set { this._Reward_Title_String.Value = value; } }

        /// <summary>
        /// Indices 21-26 are the last six ints, read and written like those at 0-8.
        /// </summary>
        public override int Clear_Type_Idx1 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Clear_Type_StarVal1 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Clear_Type_Idx2 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Clear_Type_StarVal2 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Clear_Type_Idx3 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 26 is the highest; that number also appears in CreateExtraFixedBytes, the header
        /// size in Serialize and WriteSize.
        /// </summary>
        public override int Clear_Type_StarVal3 { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        /// <summary>
        /// True only while the child tracker is clean. Unlike Serialize, it does not consider
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original slice, which refers to the caller's array rather than a copied one.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Returns the number of bytes written at offset. targetBytes is passed by ref, so the
        /// helpers may replace the array.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when extra fixed bytes exist or anything is dirty. Otherwise the original
            // record is still exact and can be copied.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Skips the header first: 8 bytes for size and last index plus 4 per index, 8 + 4
                // * 27 = 116 bytes. Each helper call receives startOffset and its own index.
                offset += (8 + 4 * (26 + 1));

                // Indices are emitted in ascending order because each call writes at the running
                // offset and returns the bytes it added. Fixed ints are given the original slice,
                // the extra fixed bytes and the tracker to produce their value.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Strings go through SerializeCacheSegment with the field passed by ref, so the
                // helper may replace the cached segment.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 9, ref this._Map_Bundle_Name);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 10, ref this._Daily_Map01);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 11, ref this._BG_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 12, ref this._Bg_Bundle_Name);
                // Ints 13-16 continue at the running offset, after the first string block.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Second string block, indices 17-20, in the same order as in the constructor.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 17, ref this._Daily_Title_String_KeyValue);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 18, ref this._Daily_Difficulty_String_KeyValue);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 19, ref this._Title_Image);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 20, ref this._Reward_Title_String);
                // Final ints 21-26 complete the body before the header is finished.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 21, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 22, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 23, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 24, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 25, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 26, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // WriteSize receives the start, the end offset and the last index 26. Its result
                // is the byte count returned to the caller.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 26);
            }
            else
            {
                // Unchanged record: DirectCopyAll copies the original slice to offset, and its
                // result is the byte count.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
