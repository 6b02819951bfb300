/*
 * Presents a serialized level-up stats record as the model type, reading and writing each of its
 * 20 four-byte members through the byte slice instead of building a separate copy. The constructor
 * reads the last stored member index from the header and prepares extra fixed bytes from the size
 * table for index 19. Every property getter and setter then passes its member index, that last
 * index, the extra bytes and the tracker to ObjectSegmentHelper. Serialize copies the original
 * slice when the tracker is clean and no extra bytes exist. Otherwise it rewrites all 20 members
 * in index order behind an 88-byte header. These indexes must line up with those in
 * Item_Gear_LevelUp_StatsFormatter.
 */
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using System;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Item_Gear_LevelUp_StatsObjectSegment<TTypeResolver> : global::Model.Item_Gear_LevelUp_Stats, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The slice this record was read from. Every getter and setter passes it to the helper,
        /// and the copy path in Serialize copies it whole.
        /// </summary>
        private readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// The child tracker created in the constructor. Serialize and CanDirectCopy read its
        /// IsDirty flag to choose between rebuilding and copying.
        /// </summary>
        private readonly DirtyTracker __tracker;
        /// <summary>
        /// The highest member index present in the stored bytes, read from the header. It is handed
        /// to the helper with every member access.
        /// </summary>
        private readonly int __binaryLastIndex;
        /// <summary>
        /// Built once from the size table in the constructor. When it is not null, Serialize never
        /// takes the copy path.
        /// </summary>
        private readonly byte[] __extraFixedBytes;
        /// <summary>
        /// One 4-byte size per member index 0 to 19. Int and float members both take 4 bytes, so a
        /// full record carries 20 × 4 = 80 bytes of member data.
        /// </summary>
        private static readonly int[] __elementSizes = new int[20]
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
          4,
          4,
          4,
          4,
          4,
          4,
          4,
          4,
          4
        };

        /// <summary>
        /// The slice must start at the record's size field, because the last index is read 4 bytes
        /// past its offset. __binaryLastIndex must be set before the extra fixed bytes are
        /// computed, since that call uses it.
        /// </summary>
        public Item_Gear_LevelUp_StatsObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            byte[] array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is replaced by a child tracker, and that child is the one every
            // property and Serialize use.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the 4-byte size. For a record written by
            // Item_Gear_LevelUp_StatsFormatter this value is 19, the last index that formatter
            // records.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // The helper receives the stored last index, the schema's last index 19 and the size
            // table together.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 19, Item_Gear_LevelUp_StatsObjectSegment<TTypeResolver>.__elementSizes);
        }

        /// <summary>
        /// Index 0, an int. The getter and setter both pass the tracker, so a write is seen by the
        /// IsDirty checks in Serialize and CanDirectCopy.
        /// </summary>
        public override int Item_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Indexes 1 and 2 are ints like index 0. Each index appears once in the getter and once in
        /// the setter, and the two must stay equal.
        /// </summary>
        public override int MaxHp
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

        public override int MaxMp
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

        /// <summary>
        /// Index 3 is the first float member. The type argument must match the float used at index
        /// 3 in both Serialize methods, since the same 4 bytes read as a different type give a
        /// different value.
        /// </summary>
        public override float P_Atk
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override float P_Crit_Run_Rate
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override float P_Crit_Rate
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Indexes 6 to 8 are floats, laid out the same way as indexes 3 to 5.
        /// </summary>
        public override float M_Atk
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override float M_Crit_Run_Rate
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override float M_Crit_Rate
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Indexes 9 to 14 are also floats, each occupying its own 4-byte slot from the size table.
        /// </summary>
        public override float P_Def
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override float M_Def
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override float P_Penetration
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override float M_Penetration
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override float P_Resist
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 13, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override float M_Resist
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 14, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Indexes 15 to 18 switch back to int. A wrong type argument here would still read 4 bytes
        /// but interpret them as a float.
        /// </summary>
        public override int HpRecovery
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int MpRecovery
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

        public override int AtkDelay
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 17, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 17, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int MoveSpeed
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 18, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 18, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Index 19 is the last member, matching the 19 passed in the constructor and to WriteSize.
        /// A new member would need index 20, a 21st size entry and a 92-byte header (8 + 21 × 4).
        /// </summary>
        public override float Power_LevelUp_Value
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 19, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 19, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// True when the child tracker reports no change; the same flag gates the copy path in
        /// Serialize.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the stored slice itself; as an ArraySegment it refers to the same underlying
        /// array, not a copy.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Writes this record at offset in targetBytes and returns the number of bytes written.
        /// targetBytes is passed by ref, so the helpers can replace it with another array.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when extra fixed bytes exist or the tracker is dirty; otherwise the stored
            // bytes are copied unchanged.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                int num1 = offset;
                // Skip the 88-byte header (4 size + 4 last index + 20 × 4 offsets) and write
                // members after it.
                int num2 = offset + 88;
                // Each call writes one member using the original bytes, extra bytes and tracker,
                // and returns its length. At 4 bytes each, num2 ends at offset + 88 + 80 = offset
                // + 168 after all 20 calls.
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, num1, num2, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, num1, num2, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, num1, num2, 2, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 3, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 4, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 5, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 6, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 7, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 8, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 9, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 10, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 11, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 12, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 13, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 14, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, num1, num2, 15, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, num1, num2, 16, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, num1, num2, 17, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, num1, num2, 18, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                num2 += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, num1, num2, 19, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // The header is filled with the total size and last index 19. In the example above
                // the record spans 168 bytes.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, num1, num2, 19);
            }
            else
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
        }
    }
}
