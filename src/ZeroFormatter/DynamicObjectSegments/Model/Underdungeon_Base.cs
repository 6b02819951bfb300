/*
 * Maps the Model.Underdungeon_Base type to a ZeroFormatter byte layout and back. The formatter
 * writes a plain object as a 76-byte header followed by its seventeen members in index order 0 to
 * 16. A null value is written as a single -1 int instead. Reading does not build a plain instance:
 * it wraps the byte range in an Underdungeon_BaseObjectSegment. That segment overrides each of the
 * seventeen properties, so reads and writes go to the wrapped bytes or to cached string segments,
 * all sharing one child DirtyTracker. When the segment is serialized again, it either copies its
 * original bytes as they are or rebuilds the layout with the same indexes the formatter used.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// TTypeResolver is passed through to every ObjectSegmentHelper call and to the segment type
    /// that Deserialize creates, so writing and reading use the same resolver type.
    /// </summary>
    public class Underdungeon_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Underdungeon_Base>
        where TTypeResolver : ITypeResolver, new()
    {


        public Underdungeon_BaseFormatter()
        {
        }


        /// <summary>
        /// Returns null to mark the encoded size as variable: the four string members make the
        /// length depend on the data.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }


        public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_Base value)
        {
            // A value that is already a segment, as produced by Deserialize, serializes itself,
            // which lets an unchanged object be copied from its source bytes instead of being
            // encoded member by member.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
                return segment.Serialize(ref bytes, offset);

            // Null is encoded as the int -1 in the place of the size field and takes exactly 4
            // bytes; Deserialize checks for this same marker.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Reserves the header before any member is written: 19 slots of 4 bytes, that is two
            // leading ints plus one per index 0 to 16, giving 76 bytes. The first member therefore
            // starts at startOffset + 76.
            offset += 4 * 19;

            // Each call writes one member at the current offset, receives startOffset and the
            // member's index, and returns the bytes it wrote, so offset keeps moving forward.
            // These index numbers must match the ones used in the segment's properties and in its
            // Serialize.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Stage_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Stage_Next);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Stage_Floor);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Special_Item_Deploy);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Stage_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Stage_Time);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Stage_buff_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Stage_buff_Value1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Stage_buff_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Stage_buff_Value2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.Recommend_Hero_Role_Idx);
            // Index 11 is the only decimal member; its entry in __elementSizes is 16 bytes.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, decimal>(ref bytes, startOffset, offset, 11, value.Recommend_Combatpw);
            // Indexes 12 to 15 are strings whose length depends on the text, which is why they
            // have size 0 in __elementSizes and go through CacheSegment in the segment class.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 12, value.Map_Bundle_Name);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 13, value.UnderDungeon_Stage_Map_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 14, value.BG_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 15, value.Bg_Bundle_Name);
            // Index 16 is written after the four strings, so where it lands depends on their
            // lengths.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 16, value.Stage_Bgm_Idx);

            // 16 is the highest index written; the helper receives the start and end offsets, and
            // its result is returned as the number of bytes this object took.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 16);
        }


        /// <summary>
        /// Reads one object starting at offset and reports in byteSize how far the caller must
        /// advance.
        /// </summary>
        public override global::Model.Underdungeon_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int holds either the object's total byte size or the -1 null marker.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The -1 marker itself still occupies 4 bytes, so byteSize is corrected from -1 to
                // 4 before null is returned.
                byteSize = 4;
                return null;
            }

            // The result is a segment over bytes[offset .. offset + byteSize) that refers to the
            // same array instead of a copy, returned as the model type.
            return new Underdungeon_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }


    /// <summary>
    /// A lazy view over one serialized Underdungeon_Base. Because it subclasses the model type,
    /// callers can use it as a normal instance while its properties read from and write into the
    /// wrapped byte range.
    /// </summary>
    public class Underdungeon_BaseObjectSegment<TTypeResolver> : global::Model.Underdungeon_Base, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// The exact byte range of this object, header included; GetBufferReference returns it, and
        /// Serialize copies it as a whole when nothing has changed.
        /// </summary>
        readonly global::System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// A child of the tracker given to the constructor. Property setters and the string caches
        /// receive it, and its IsDirty flag decides between copying and rebuilding in Serialize.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The highest member index present in the stored bytes, read from the second header int;
        /// it is passed together with this type's own last index, 16, to CreateExtraFixedBytes.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built by CreateExtraFixedBytes from the stored and declared last indexes; whenever it is
        /// non-null, Serialize takes the rebuild path even if no property was set.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// One cache per string member (indexes 12 to 15), each created over the bytes of its own
        /// member; Serialize passes them by ref to SerializeCacheSegment.
        /// </summary>
        CacheSegment<TTypeResolver, string> _Map_Bundle_Name;
        CacheSegment<TTypeResolver, string> _UnderDungeon_Stage_Map_Resource;
        CacheSegment<TTypeResolver, string> _BG_Resource;
        CacheSegment<TTypeResolver, string> _Bg_Bundle_Name;

        /// <summary>
        /// originalBytes must start at the size int, as Deserialize passes it, because the last
        /// index is read at Offset + 4.
        /// </summary>
        public Underdungeon_BaseObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            byte[] bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // A child tracker is created so that changes to this object are tracked on their own;
            // the parameter is reassigned as well, but only __tracker is used afterwards.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 16 is this type's highest index. __elementSizes is declared further down, but as a
            // static field it is initialised before any instance is built.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 16, __elementSizes);

            // Each GetSegment call picks out the bytes of one member by its index, using
            // __binaryLastIndex, and each cache is built with the shared tracker.
            this._Map_Bundle_Name = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 12, __binaryLastIndex, __tracker));
            this._UnderDungeon_Stage_Map_Resource = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 13, __binaryLastIndex, __tracker));
            this._BG_Resource = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 14, __binaryLastIndex, __tracker));
            this._Bg_Bundle_Name = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 15, __binaryLastIndex, __tracker));
        }


        /// <summary>
        /// Byte size for each member index 0 to 16: 4 for each int, 16 for the decimal at index 11,
        /// and 0 for the variable-length strings at 12 to 15. The order must match the indexes used
        /// in the properties and in both Serialize methods.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]
        {
            4, 
            4, 
            4, 
            4, 
            4, 
            4, 
            4, 
            4, 
            4, 
            4, 
            4, 
            16, 
            0, 
            0, 
            0, 
            0, 
            4
        };

        /// <summary>
        /// Fixed-size properties read and write by index through ObjectSegmentHelper, passing the
        /// wrapped bytes, the stored last index and the extra fixed bytes; every int member and the
        /// decimal follow this same pattern.
        /// </summary>
        public override int Stage_Idx
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                // The setter hands __tracker to SetFixedProperty, the same tracker whose IsDirty
                // flag Serialize checks.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Stage_Next
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Stage_Floor
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Special_Item_Deploy
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Stage_Type_Idx
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Stage_Time
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Stage_buff_Idx_1
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Stage_buff_Value1
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Stage_buff_Idx_2
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Stage_buff_Value2
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Recommend_Hero_Role_Idx
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        /// <summary>
        /// Same pattern for the decimal member at index 11, which is sized 16 in __elementSizes.
        /// </summary>
        public override decimal Recommend_Combatpw
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, decimal>(this.__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, decimal>(this.__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        /// <summary>
        /// String properties do not touch the bytes directly; they get and set the Value of their
        /// CacheSegment, which was built with __tracker.
        /// </summary>
        public override string Map_Bundle_Name
        {
            get
            {
                return this._Map_Bundle_Name.Value;
            }
            set
            {
                this._Map_Bundle_Name.Value = value;
            }
        }
        public override string UnderDungeon_Stage_Map_Resource
        {
            get
            {
                return this._UnderDungeon_Stage_Map_Resource.Value;
            }
            set
            {
                this._UnderDungeon_Stage_Map_Resource.Value = value;
            }
        }
        public override string BG_Resource
        {
            get
            {
                return this._BG_Resource.Value;
            }
            set
            {
                this._BG_Resource.Value = value;
            }
        }
        public override string Bg_Bundle_Name
        {
            get
            {
                return this._Bg_Bundle_Name.Value;
            }
            set
            {
                this._Bg_Bundle_Name.Value = value;
            }
        }
        /// <summary>
        /// Index 16 is an int again, stored after the four strings in the byte layout.
        /// </summary>
        public override int Stage_Bgm_Idx
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 16, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 16, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Reports whether the stored bytes can be reused: true as long as the tracker is not
        /// dirty.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the wrapped range itself, not a copy.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Writes this object at offset in targetBytes and returns the number of bytes written.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when extra fixed bytes exist or a change was tracked; otherwise the original
            // range is copied as it is.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // Uses the same 76-byte header as the formatter's Serialize, so both paths produce
                // one layout.
                offset += 4 * 19;

                // Fixed members are written by index from the same inputs the property getters
                // use: the original bytes, the last index, the extra fixed bytes and the tracker.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 9, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 10, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, decimal>(ref targetBytes, startOffset, offset, 11, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // The string caches are passed by ref so the helper can update the stored field
                // while writing indexes 12 to 15.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 12, ref this._Map_Bundle_Name);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 13, ref this._UnderDungeon_Stage_Map_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 14, ref this._BG_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 15, ref this._Bg_Bundle_Name);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 16, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // Closes the header with 16 as the last index, as the formatter does.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 16);
            }
            else
            {
                // In the unchanged case, the whole original range, header included, is copied to
                // targetBytes at offset.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
