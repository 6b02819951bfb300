/*
 * Gives a lazy view of a serialized Buff_Base, whose 24 members sit at indices 0 to 23 of the byte
 * layout. The int and float members are read and written through ObjectSegmentHelper directly
 * against the original bytes, together with __binaryLastIndex and __extraFixedBytes. Each of the
 * six strings goes through a CacheSegment built over its slice in the constructor. One child dirty
 * tracker is shared by every member. Serialize copies the original bytes verbatim when nothing is
 * dirty and there are no extra fixed bytes, and otherwise rebuilds the header and writes every
 * index in ascending order.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Buff_Base], Idx
    
    /// <summary>
    /// Type:[Model.Buff_Base] is Dynamic Object Formatter Object
    /// </summary>
    public class Buff_BaseObjectSegment<TTypeResolver> : global::Model.Buff_Base, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Slice of the source buffer that holds this object: the fixed getters read from it, and a
        /// clean Serialize copies it whole.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Highest index stored in the data being read, taken from the header and passed to every
        /// helper call along with the index wanted.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Produced by CreateExtraFixedBytes from the last index, 23 and the size table. The fixed
        /// getters, the setters and SerializeFixedLength all receive it, and a non-null value makes
        /// Serialize rebuild.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Byte size of each index from 0 to 23: 4 for the int and float members and 0 for the
        /// variable-length strings at 1, 2 and 16 to 19. The order must match the indices used by
        /// the properties and by Serialize.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 0, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 0, 0, 0, 4, 4, 4, 4 };

        // Buff_Type
        CacheSegment<TTypeResolver, string> _Buff_Type;
        
        // Buff_Type_Name
        CacheSegment<TTypeResolver, string> _Buff_Type_Name;

        // Buff_Position
        CacheSegment<TTypeResolver, string> _Buff_Position;

        // Buff_Icon_Name
        CacheSegment<TTypeResolver, string> _Buff_Icon_Name;

        // Actor_Buff_Icon_Name
        CacheSegment<TTypeResolver, string> _Actor_Buff_Icon_Name;

        // Target_Buff_Icon_Name
        CacheSegment<TTypeResolver, string> _Target_Buff_Icon_Name;


        /// <summary>
        /// Binds the segment to its slice: creates the child tracker, reads the last index from the
        /// header and builds one CacheSegment per string index. The numeric members need no setup
        /// because they are read on each access.
        /// </summary>
        public Buff_BaseObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var rawBytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker is the one given to each cache segment and property helper, and
            // the one checked by CanDirectCopy and Serialize.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The header's second int32, 4 bytes past the start, holds the last index, so the
            // writer of the header must put it there.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref rawBytes, originalBytes.Offset + 4);
            // 23 is the highest index this type declares; it is paired here with the last index
            // read from the data.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 23, __elementSizes);

            // Each string gets the slice for its own index (1, 2, 16, 17, 18, 19), and these must
            // match the indices passed to SerializeCacheSegment.
            this._Buff_Type = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 1 , __binaryLastIndex, this.__tracker));
            this._Buff_Type_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 2 , __binaryLastIndex, this.__tracker));
            this._Buff_Position = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 16 , __binaryLastIndex, this.__tracker));
            this._Buff_Icon_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 17 , __binaryLastIndex, this.__tracker));
            this._Actor_Buff_Icon_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 18 , __binaryLastIndex, this.__tracker));
            this._Target_Buff_Icon_Name = new CacheSegment<TTypeResolver, string>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 19 , __binaryLastIndex, this.__tracker));
        }

        /// <summary>
        /// Fixed members have no cache field. Get and set both call the helper with index 0, the
        /// original bytes, the last index, __extraFixedBytes and the tracker, so the index must
        /// line up with its size-table entry of 4.
        /// </summary>
        public override int Buff_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// The string getter and setter go only through the cache segment for index 1, never
        /// reading the slice directly.
        /// </summary>
        public override string Buff_Type { get { return this._Buff_Type.Value; } set { this._Buff_Type.Value = value; } }
       
        public override string Buff_Type_Name { get { return this._Buff_Type_Name.Value; } set { this._Buff_Type_Name.Value = value; } }

        /// <summary>
        /// Indices 3 to 5 are int members, each listed as 4 bytes in the size table.
        /// </summary>
        public override int Buff_Target_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Action_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Buff_Passive_Type_Ref_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// The floats at indices 6 to 9 and 11 to 15 use the same helper with float as the type
        /// argument, and the size table lists 4 bytes for each.
        /// </summary>
        public override float Buff_Val { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Buff_Val_Up_Base { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Buff_Val_Moba { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Buff_Val_Up_Moba { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 10 is an int between the two float runs, so its type argument differs from its
        /// neighbours here and in Serialize.
        /// </summary>
        public override int Buff_Val_Calculating_Type_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Buff_Tick { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Buff_DurationTime { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Buff_DurationTime_Up_Base { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Buff_DurationTime_Moba { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override float Buff_DurationTime_Up_Base_Moba { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Indices 16 to 19 are the four later strings, each backed by the cache segment built for
        /// its index.
        /// </summary>
        public override string Buff_Position { get { return this._Buff_Position.Value; } set { this._Buff_Position.Value = value; } }
       
        public override string Buff_Icon_Name { get { return this._Buff_Icon_Name.Value; } set { this._Buff_Icon_Name.Value = value; } }
       
        public override string Actor_Buff_Icon_Name { get { return this._Actor_Buff_Icon_Name.Value; } set { this._Actor_Buff_Icon_Name.Value = value; } }
       
        public override string Target_Buff_Icon_Name { get { return this._Target_Buff_Icon_Name.Value; } set { this._Target_Buff_Icon_Name.Value = value; } }

        /// <summary>
        /// Indices 20 to 23 are the trailing int members.
        /// </summary>
        public override int Disable_Interaction { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Buff_Stack { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        public override int Buff_Reserve { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

        /// <summary>
        /// Index 23 is the highest index, matching the 23 given to CreateExtraFixedBytes and
        /// WriteSize.
        /// </summary>
        public override int Buff_Sound_Idx { get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker); } set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }


        /// <summary>
        /// Looks only at the tracker state, while Serialize also needs __extraFixedBytes to be null
        /// before it copies.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the slice given to the constructor; an ArraySegment refers to the same
        /// underlying array.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Writes this object into targetBytes at offset and returns the number of bytes written,
        /// either by rebuilding or by copying the original slice.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A change recorded by the tracker, or extra fixed bytes from the constructor, means
            // the original slice is not copied as it is.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // Reserves 8 bytes for the size and last index plus a 4-byte slot per index: 8 + 4
                // * 24 = 104 bytes before the first value.
                offset += (8 + 4 * (23 + 1));
                
                // fixed
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                // cache
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 1, ref this._Buff_Type);
                // Each call gets startOffset, the current offset and its index, and returns the
                // bytes it wrote, which offset adds up. The calls run in index order from 0 to 23.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 2, ref this._Buff_Type_Name);
                
                // Fixed members are written by SerializeFixedLength, which is given the original
                // slice and __extraFixedBytes rather than a property value, with the same index as
                // the property.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                // The four later strings are written from their cache segments, which are passed
                // by ref.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 16, ref this._Buff_Position);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 17, ref this._Buff_Icon_Name);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 18, ref this._Actor_Buff_Icon_Name);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 19, ref this._Target_Buff_Icon_Name);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 20, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 21, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 22, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 23, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                
                // WriteSize receives the start, the end offset and the last index 23 to complete
                // the reserved header, and its return value is what Serialize returns.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 23);
            }
            else
            {
                // Clean path: the original slice is copied unchanged into targetBytes at offset.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
