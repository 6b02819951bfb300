/*
 * Gives byte-backed access to an Item_Etc_Material_Table record of ten members at indexes 0 to 9.
 * Nine are Int32 values, each read and written through ObjectSegmentHelper on every access. The
 * string Item_Icon_Name at index 4 is held in a CacheSegment. The constructor takes a child of the
 * given dirty tracker, reads the stored last index and prepares extra fixed bytes. Each Int32
 * property passes its index, the original bytes, that last index, the extra bytes and the tracker
 * to the helper. Serialize copies the original bytes when the tracker is clean and no extra bytes
 * exist, and otherwise rewrites all ten members in index order.
 */
#pragma warning disable 108
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;

    using global::Model;

    /// <summary>
    /// Overrides the model's ten properties, so a deserialized record can be used as an
    /// Item_Etc_Material_Table while its values stay in bytes.
    /// </summary>
    public class Item_Etc_Material_TableObjectSegment<TTypeResolver> : global::Model.Item_Etc_Material_Table, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The record inside the caller's array, starting at its size field; used by every fixed
        /// property, GetBufferReference and DirectCopyAll.
        /// </summary>
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        /// <summary>
        /// Last member index present in the stored bytes; read once and passed to every
        /// fixed-property access and to SerializeFixedLength.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// When non-null, Serialize never takes the copy path.
        /// </summary>
        readonly global::System.Byte[] __extraFixedBytes;

        /// <summary>
        /// Only the string member has a cache field; the Int32 members keep no field and go to the
        /// bytes on each access.
        /// </summary>
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String> _Item_Icon_Name;

        /// <summary>
        /// Indexed by member index: 4 for each Int32 and 0 at index 4 for the variable-length
        /// string. These ten entries, the property indexes and the Serialize calls have to change
        /// together.
        /// </summary>
        private static readonly int[] __elementSizes = new []
        {
            4,4,4,4,0,4,4,4,4,4
        };

        public Item_Etc_Material_TableObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 because the first Int32 is the record's size, the value the formatter's
            // Deserialize reads.
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // 9 is this type's last index; it is passed with the stored last index and the size
            // table, so bytes stored with a different last index can yield extra fixed bytes.
            this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 9, __elementSizes);

            // GetSegment locates index 4 within the stored bytes; the string is then obtained
            // through the CacheSegment's Value rather than here.
            this._Item_Icon_Name = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, this.__binaryLastIndex, __tracker));
        }

        public override global::System.Int32 Item_Idx
        {
            get
            {
                // Index 0; the value is fetched through the helper on every read, from the
                // original bytes or the extra fixed bytes.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
            }
            set
            {
                // The tracker is passed with the new value, and Serialize re-encodes once that
                // tracker reports IsDirty.
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Item_Type_Idx
        {
            get
            {
                // Index 1; each fixed property has the same shape, and its index must match the
                // SerializeFixedLength call for that index in Serialize.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Star_Idx
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Item_Level
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.String Item_Icon_Name
        {
            get
            {
                // Index 4 is the only member read through the cache instead of through fixed
                // bytes.
                return _Item_Icon_Name.Value;
            }
            set
            {
                _Item_Icon_Name.Value = value;
            }
        }

        public override global::System.Int32 Item_Value_Cnt
        {
            get
            {
                // Index 5 follows the string; the fixed-property indexes skip 4 because that index
                // belongs to Item_Icon_Name.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Item_Value_Cnt_Type_Idx
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Sell_Gold
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Buy_Gold
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Buy_Cash
        {
            get
            {
                // Index 9 is the type's last index, the value also given to CreateExtraFixedBytes
                // and WriteSize.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
            }
        }

        public bool CanDirectCopy()
        {
            // True whenever the tracker is clean; unlike Serialize, it does not look at
            // __extraFixedBytes.
            return !__tracker.IsDirty;
        }

        public global::System.ArraySegment<byte> GetBufferReference()
        {
            // A view into the caller's array, not a copy.
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A dirty tracker or extra fixed bytes means the original record cannot be copied as
            // it is.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var baseOffset = offset;
                // 48 = 8 + 4 × 10: the leading size and last-index Int32 values plus one entry for
                // each of indexes 0 to 9.
                offset += 48;
                // Members are written strictly in index order 0 to 9; each call returns its byte
                // count, which advances offset.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, baseOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, baseOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, baseOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, baseOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The string is written from its cache segment, so the bytes it takes depend on
                // the current value and shift every later member.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.String>(ref targetBytes, baseOffset, offset, 4, ref _Item_Icon_Name);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, baseOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, baseOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, baseOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, baseOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, baseOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // Closes with last index 9 and returns the bytes written from baseOffset, header
                // included.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, baseOffset, offset, 9);
            }
            else
            {
                // Clean record with no extra bytes: __originalBytes is copied verbatim.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }

    }
}
