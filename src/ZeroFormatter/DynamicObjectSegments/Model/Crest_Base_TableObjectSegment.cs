/*
 * Gives in-buffer access to one serialized Crest_Base_Table. Its 19 properties split into 17
 * fixed-width ones (16 ints and one float, at indexes 0–10 and 13–18), which every get and set
 * reaches through ObjectSegmentHelper by index, and two strings at indexes 11 and 12, held in
 * cache segments made in the constructor. All paths share the original byte segment, the binary's
 * last index, the extra fixed bytes and a child tracker. Serialize returns the original bytes
 * untouched while clean and without extra bytes, and otherwise rebuilds the full record in index
 * order.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Crest_Base_TableObjectSegment<TTypeResolver> : global::Model.Crest_Base_Table, IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The record's bytes within the caller's array, from the size word on; fixed accessors use
        /// it, and the clean Serialize path copies exactly this range.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Passed to both cache segments and to every fixed accessor, so it is the one IsDirty that
        /// Serialize and CanDirectCopy consult.
        /// </summary>
        readonly DirtyTracker __tracker;

        /// <summary>
        /// Highest field index present in the binary, read from the header and passed to each
        /// accessor along with its own index.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from the last index, this type's highest index 18 and the width table; when
        /// non-null, Serialize never takes the plain-copy path.
        /// </summary>
        readonly byte[] __extraFixedBytes;


        /// <summary>
        /// Holds the string at index 11 behind a CacheSegment built from that field's slice of the
        /// record; the property's get and set both go through its Value.
        /// </summary>
        CacheSegment<TTypeResolver, string> _Crest_Type_Resource;
        
        CacheSegment<TTypeResolver, string> _Crest_Pattern_Resource;
        

        public Crest_Base_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker is created before the caches, which are handed it.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();


            // Offset is added because bytes is the whole underlying array, not just this record;
            // the last index follows the 4-byte size word.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref  bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 18, __elementSizes);
            // GetSegment receives index 11 and the last index, so the cache is given only that
            // field's bytes of the record.
            _Crest_Type_Resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 11, __binaryLastIndex, this.__tracker));
            
            _Crest_Pattern_Resource = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 12, __binaryLastIndex, this.__tracker));
            
        }

        /// <summary>
        /// Index 0. Like every fixed property here, the value is not held in a field: each get
        /// decodes it through the helper and each set hands it the buffers and the tracker.
        /// </summary>
        public override int Crest_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            // The setter passes the value with both buffers and the tracker to the helper, the
            // only storage it is given; nothing here keeps the value.
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Indexes 1 to 10 follow the same pattern as Crest_Idx, each with its own index number.
        /// </summary>
        public override int Item_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Grade_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Property_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Property_Priority
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Passive_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Passive_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Passive_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Synthesize_Cost
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Remove_Cost
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Unlike the fixed properties, the strings go through the cache's Value, both to read and
        /// to replace.
        /// </summary>
        public override string Crest_Type_Resource
        {
            get
            {
                return _Crest_Type_Resource.Value;
            }

            set
            {
                _Crest_Type_Resource.Value = value;
            }
        }

        public override string Crest_Pattern_Resource
        {
            get
            {
                return _Crest_Pattern_Resource.Value;
            }

            set
            {
                _Crest_Pattern_Resource.Value = value;
            }
        }

        /// <summary>
        /// Index 13 resumes the fixed fields after the two strings; the index, not the declaration
        /// order, decides where the value lives.
        /// </summary>
        public override int Crest_Dec_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 14 is the one float; it is 4 bytes wide like the ints, so the layout around it is
        /// unchanged, but the helper's type argument must stay float to decode it correctly.
        /// </summary>
        public override float Crest_Dec_Value
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Sort_Num
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Crest_Status_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override int Resell_Item_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 18 is the highest; it matches the 18 passed to CreateExtraFixedBytes and
        /// WriteSize, which must change together if fields are added.
        /// </summary>
        public override int Resell_Item_Cost
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// True only while the tracker is clean; unlike Serialize, this does not look at
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !(this.__tracker.IsDirty);
        }

        /// <summary>
        /// Returns the original segment itself, so the caller sees the same array slice this object
        /// reads from.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when values changed or extra fixed bytes exist; otherwise the stored record
            // is still an exact encoding and is copied as is.
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;

                // Header of 4 + 4 + 4 * 19 = 92 bytes; the 17 fixed fields add 68 more, so a
                // rebuild is 160 bytes plus whatever the two strings take.
                offset += 4 + 4 + 4 * 19; // rest size + last index + elements
                // Fixed fields are re-encoded from the original bytes, extra bytes and tracker,
                // not from the properties; the calls must follow index order because each write
                // lands at the running offset.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                // The strings are written from their caches, passed by ref so the helper can
                // update the cache field itself.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 11, ref _Crest_Type_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 12, ref _Crest_Pattern_Resource);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                // Index 14 is written as float to match its getter and setter.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 17, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 18, __binaryLastIndex, this.__originalBytes, __extraFixedBytes, __tracker);

                // Writes the size and last index 18 into the header and gives the total byte
                // count.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 18);
            }
            else
            {
                // Clean path: the whole original record, header included, is copied to targetBytes
                // at offset.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }


        /// <summary>
        /// Width per index 0–18: 4 for each int and the float, 0 for the variable strings at 11 and
        /// 12; static readonly, so it is set before the constructor reads it.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 0, 4, 4, 4, 4, 4, 4 };
    }
}
