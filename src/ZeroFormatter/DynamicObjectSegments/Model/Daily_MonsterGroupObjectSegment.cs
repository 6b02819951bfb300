/*
 * Presents a Daily_MonsterGroup whose 42 Int32 fields stay inside a serialized byte range instead
 * of in fields of its own. Each property getter and setter forwards to ObjectSegmentHelper with
 * that field's fixed index (0 to 41), the original bytes, the stored last index, the extra byte
 * buffer and a dirty tracker. The constructor reads the stored last index from the header and
 * builds the extra buffer once, and every accessor then shares that state. Serialize either copies
 * the original bytes unchanged or writes a 176-byte header area followed by each field in index
 * order, then finishes with a size write. A property's index, its __elementSizes entry and its
 * place in Serialize must stay aligned.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Overrides each property of the model with one backed by the byte range. TTypeResolver is
    /// never used directly in this class; it is only passed on as a type argument to each
    /// ObjectSegmentHelper call.
    /// </summary>
    public class Daily_MonsterGroupObjectSegment<TTypeResolver> : global::Model.Daily_MonsterGroup, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Byte width of each field, indexed by field number. There are 42 entries, one for each
        /// property index 0 through 41, and each is 4 because every field is a System.Int32. The
        /// array goes to CreateExtraFixedBytes together with the last index 41. Adding or removing
        /// a property therefore means changing this array's length, the 41 there and in WriteSize,
        /// and the 42 in Serialize together.
        /// </summary>
        private static readonly System.Int32[] __elementSizes = new System.Int32[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };

        /// <summary>
        /// The serialized range this instance was built on. Getters and setters address fields
        /// inside it, and the direct-copy path returns or copies it whole.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child of the tracker handed to the constructor. Its IsDirty flag decides whether
        /// Serialize may copy the original bytes or must write the fields out one by one.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Last field index recorded in the incoming bytes, read from the second Int32 of the
        /// range. It is not checked against 41, the highest index this class knows, and it is
        /// passed to every helper call so the helper sees both.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built once from the stored last index, the class's last index and the element sizes.
        /// Serialize treats any non-null value as a reason to write field by field instead of
        /// copying.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// The range must start at the object's header, because the constructor reads the stored
        /// last index at Offset + 4 without looking at the range's Count.
        /// </summary>
        public Daily_MonsterGroupObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            // A local copy of the array reference is needed because ReadInt32 takes the array by
            // ref, and a property such as ArraySegment.Array cannot be passed by ref.
            var __array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is replaced by its child, and that child is what gets stored. Marks
            // made through this instance therefore land on a tracker of its own, created from the
            // caller's.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Reads the Int32 that sits four bytes past the start of the range. Serialize passes
            // 41 to WriteSize, so that is the index this class records for data it writes itself.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __array, originalBytes.Offset + 4);
            // Must run after __binaryLastIndex is assigned, since that value is its first
            // argument. The 41 is the highest index among the 42 properties, and the sizes array
            // supplies each field's width.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 41, __elementSizes); ;

        }

        /// <summary>
        /// Field index 0. Every property below follows the same pattern with its own fixed index.
        /// The number passed in a property's getter must match the one in its setter and the index
        /// of its SerializeFixedLength call.
        /// </summary>
        public override System.Int32 Monster_Group_Idx
        {
            get
            {
                // Nothing is cached in this class. Each get calls the helper with field index 0
                // along with the original bytes, the stored last index, the extra buffer and the
                // tracker.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                // The write goes through the same helper with the same index and carries __tracker
                // along. Serialize later consults that tracker's IsDirty to choose between copying
                // and writing field by field.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Field index 1. Indices 0 and 1 hold the two group-level fields, which come before the
        /// ten per-monster groups.
        /// </summary>
        public override System.Int32 Monster_Cnt
        {
            get
            {
                // Same call as index 0 with 1 in its place. If a property is copied and its index
                // is not changed, both properties read and write the same four bytes.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Start of ten groups of four fields, one group per numbered monster slot. For slot k,
        /// Level is at index 4k - 2, Idx at 4k - 1, Skill_Level at 4k and Drop_Item_Idx at 4k + 1.
        /// Slot 1 therefore uses indices 2 to 5, starting here.
        /// </summary>
        public override System.Int32 Monster_Level_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                // Every field here is a fixed-width Int32 of 4 bytes per __elementSizes, so a new
                // value takes the same number of bytes as the old one.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Index 3, worked from 4k - 1 with k = 1.
        /// </summary>
        public override System.Int32 Monster_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Index 4, worked from 4k with k = 1.
        /// </summary>
        public override System.Int32 Monster_Skill_Level_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Index 5, worked from 4k + 1 with k = 1. It closes slot 1.
        /// </summary>
        public override System.Int32 Monster_Drop_Item_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Slot 2: 4 × 2 - 2 = 6, so Level_2 through Drop_Item_Idx_2 take indices 6 to 9.
        /// </summary>
        public override System.Int32 Monster_Level_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Skill_Level_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Drop_Item_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Slot 3: 4 × 3 - 2 = 10, so this group takes indices 10 to 13.
        /// </summary>
        public override System.Int32 Monster_Level_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Skill_Level_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Drop_Item_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Slot 4: 4 × 4 - 2 = 14, so this group takes indices 14 to 17.
        /// </summary>
        public override System.Int32 Monster_Level_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Idx_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Skill_Level_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Drop_Item_Idx_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Slot 5: 4 × 5 - 2 = 18, so this group takes indices 18 to 21.
        /// </summary>
        public override System.Int32 Monster_Level_5
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Idx_5
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Skill_Level_5
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Drop_Item_Idx_5
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Slot 6: 4 × 6 - 2 = 22, so this group takes indices 22 to 25.
        /// </summary>
        public override System.Int32 Monster_Level_6
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Idx_6
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Skill_Level_6
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Drop_Item_Idx_6
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Slot 7: 4 × 7 - 2 = 26, so this group takes indices 26 to 29.
        /// </summary>
        public override System.Int32 Monster_Level_7
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Idx_7
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Skill_Level_7
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Drop_Item_Idx_7
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Slot 8: 4 × 8 - 2 = 30, so this group takes indices 30 to 33.
        /// </summary>
        public override System.Int32 Monster_Level_8
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Idx_8
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Skill_Level_8
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Drop_Item_Idx_8
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Slot 9: 4 × 9 - 2 = 34, so this group takes indices 34 to 37.
        /// </summary>
        public override System.Int32 Monster_Level_9
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Idx_9
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Skill_Level_9
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Drop_Item_Idx_9
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Slot 10: 4 × 10 - 2 = 38, so the last group takes indices 38 to 41.
        /// </summary>
        public override System.Int32 Monster_Level_10
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Idx_10
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 39, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 39, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        public override System.Int32 Monster_Skill_Level_10
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 40, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 40, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }


        /// <summary>
        /// Index 41 is the final field. It matches the 41 given to CreateExtraFixedBytes and
        /// WriteSize and the last SerializeFixedLength call.
        /// </summary>
        public override System.Int32 Monster_Drop_Item_Idx_10
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 41, __binaryLastIndex, __extraFixedBytes, __tracker);
            }

            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 41, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }



        /// <summary>
        /// Reports only the tracker's state. It does not look at __extraFixedBytes, so it can
        /// return true for an instance that Serialize would still write field by field.
        /// </summary>
        public bool CanDirectCopy()
        {
            // A fresh instance is reported as copyable as long as its child tracker starts out not
            // dirty.
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original range itself, not a copy of its bytes. Writing into the returned
        /// range changes what later getters and the direct-copy path see.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            // The struct is copied, but its Array, Offset and Count still point at the same buffer
            // this instance reads from.
            return __originalBytes;
        }

        /// <summary>
        /// Writes this object at offset in targetBytes and returns whatever WriteSize or
        /// DirectCopyAll returns. targetBytes is passed by ref, so a helper may hand back a
        /// different array.
        /// </summary>
        public Int32 Serialize(ref byte[] targetBytes, int offset)
        {
            // Field-by-field writing happens when the tracker is dirty or the extra buffer exists.
            // For example, an untouched instance whose extra buffer is null takes the else branch
            // and copies its original range unchanged.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                // Kept so each field call and the closing WriteSize can refer back to where this
                // object begins in targetBytes.
                var __startOffset = offset;
                // Skips the header area: 8 bytes plus one 4-byte slot per field, so 42 × 4 + 8 =
                // 176. Starting at offset 100, the first field value goes at 276. Every helper
                // call below receives __startOffset, so the skipped area is addressed from that
                // start.
                offset += (42 * 4) + 8;
                // Fields are written strictly in index order. Each call adds its returned length
                // to offset, so the next field lands right after the previous one. If every call
                // adds 4, the 42 calls move offset from 276 to 444 in the example above.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 15, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 16, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 17, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 18, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 19, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 20, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The order of these calls defines the written layout. A new field needs its own
                // call at its index, placed in sequence, or later fields shift.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 21, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 22, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 23, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 24, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 25, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 26, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 27, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 28, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 29, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 30, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 31, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 32, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 33, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 34, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 35, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 36, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 37, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 38, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 39, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 40, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Last field, index 41. After it, offset points just past all field data.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, __startOffset, offset, 41, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // Closes the object using the span from __startOffset to the final offset, with 41
                // as the last index. In the running example that span runs from 100 to 444, which
                // is 344 bytes.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 41);
            }
            else
            {
                // Reached only when the tracker is not dirty and there is no extra buffer. The
                // original range is copied as-is into targetBytes at offset, without passing
                // through any of the field helpers.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
