/*
 * Gives the Stage_MonsterGroup model a lazy view over its serialized ZeroFormatter bytes. It
 * overrides all 42 of the model's int properties and ties each one to a fixed index from 0 to 41
 * in the object buffer. The constructor reads the stored last index from the buffer's header and
 * builds extra storage for any indexes the buffer doesn't hold. Every getter and setter then calls
 * ObjectSegmentHelper with its index, the buffer, that extra storage and a dirty tracker.
 * Serialize either copies the original bytes unchanged or rewrites all 42 fields in index order,
 * depending on the tracker's dirty state and whether extra storage exists.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    /// <summary>
    /// TTypeResolver is only forwarded as a type argument to the ObjectSegmentHelper calls. Index
    /// map: index 0 is Monster_Group_Idx and index 1 is Monster_Cnt. Monster slot k (1 to 10) takes
    /// the four indexes that start at 2 + 4 × (k − 1), in the order level, idx, skill level, drop
    /// item idx. So slot 5 uses indexes 18 to 21 and slot 10 uses 38 to 41.
    /// </summary>
    public class Stage_MonsterGroupObjectSegment<TTypeResolver> : global::Model.Stage_MonsterGroup , global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Holds one entry for each index from 0 to 41, and each entry is 4 because every field is
        /// a 4-byte int. The length must stay at the schema's last index plus one (41 + 1 = 42).
        /// Adding a field therefore means adding a size here as well as raising the 41 passed in
        /// the constructor and to WriteSize.
        /// </summary>
        static readonly int[] __elementSizes = { 4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4 };
        /// <summary>
        /// The serialized object this segment reads from, starting at its header. Getters and
        /// setters pass it to the helper, and both GetBufferReference and the direct-copy path of
        /// Serialize hand it out.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// A child tracker created in the constructor. Setters pass it to the helper. CanDirectCopy
        /// and Serialize read its IsDirty flag to choose between reusing the original bytes and
        /// rewriting every field.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The last field index the stored bytes contain, as read from their header. It can be
        /// lower than 41 when the bytes hold fewer fields than this class knows. Every accessor and
        /// Serialize pass it on, so the helper can tell which indexes exist in __originalBytes.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from __binaryLastIndex, the schema's last index 41 and __elementSizes, for fields
        /// beyond what the stored bytes hold. Serialize treats a null value here, together with a
        /// clean tracker, as the condition for copying the original bytes whole.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        
        /// <summary>
        /// originalBytes must start at this object's header, because the constructor reads the int
        /// at originalBytes.Offset + 4 without checking the segment's Count first.
        /// </summary>
        public Stage_MonsterGroupObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // Keeps the backing array in a local because BinaryUtil.ReadInt32 takes the array by
            // ref.
            var __bytes = originalBytes.Array; this.__originalBytes = originalBytes;
            // Replaces the caller's tracker with a child of it before storing it, so this segment
            // keeps its own tracker instance rather than the one passed in.
            dirtyTracker = dirtyTracker.CreateChild();
            this.__tracker = dirtyTracker;
            // Reads the second 4-byte header int as the stored last index. A buffer written by
            // this class's Serialize passes 41 as the last index to WriteSize, so such a buffer
            // reports every field as present.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref __bytes, originalBytes.Offset + 4);
            // Must run after __binaryLastIndex is assigned, since that value is the helper's first
            // argument. The 41 here must equal the highest index any property uses.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 41, __elementSizes);
        }

        /// <summary>
        /// Index 0. Like every property below, it forwards to the helper with a fixed index, and
        /// that index must match the one Serialize uses for the same field. If the two disagree,
        /// values shift between properties after a round trip.
        /// </summary>
        public override int Monster_Group_Idx
        {
            get
            {
                // Receives __binaryLastIndex and __extraFixedBytes along with the index, so the
                // helper can serve an index the stored bytes lack from the extra storage instead
                // of the buffer.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                // Setters are the only members that hand a new value and __tracker to the helper
                // together. Once the tracker reports dirty, CanDirectCopy returns false and
                // Serialize writes the fields one by one instead of copying the buffer.
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Index 1. The ten monster slots follow from index 2, with four indexes each.
        /// </summary>
        public override int Monster_Cnt
        {
            get
            {
                // Reads index 1 the same way as index 0, so a buffer whose last index is 0 would
                // supply this value from __extraFixedBytes.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Slot 1 starts at index 2 = 2 + 4 × 0, and its four fields occupy indexes 2 to 5.
        /// </summary>
        public override int Monster_Level_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Skill_Level_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Drop_Item_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Slot 2 starts at index 6 = 2 + 4 × 1. Each later slot starts 4 higher.
        /// </summary>
        public override int Monster_Level_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Skill_Level_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Drop_Item_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Slot 3 starts at index 10 = 2 + 4 × 2.
        /// </summary>
        public override int Monster_Level_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Skill_Level_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Drop_Item_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 13, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 13, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Level_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 14, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 14, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Idx_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 15, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 15, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Skill_Level_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 16, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 16, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Drop_Item_Idx_4
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 17, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 17, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Slot 5 starts at 2 + 4 × 4 = 18, so its four fields take indexes 18 to 21.
        /// </summary>
        public override int Monster_Level_5
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 18, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 18, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Idx_5
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 19, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 19, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Skill_Level_5
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 20, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 20, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Drop_Item_Idx_5
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 21, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 21, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Slot 6 starts at 2 + 4 × 5 = 22.
        /// </summary>
        public override int Monster_Level_6
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 22, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 22, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Idx_6
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 23, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 23, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Skill_Level_6
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 24, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 24, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Drop_Item_Idx_6
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 25, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 25, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Level_7
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 26, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 26, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Idx_7
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 27, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 27, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Skill_Level_7
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 28, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 28, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Drop_Item_Idx_7
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 29, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 29, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Level_8
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 30, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 30, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Idx_8
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 31, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 31, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Skill_Level_8
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 32, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 32, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Drop_Item_Idx_8
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 33, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 33, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Level_9
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 34, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 34, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Idx_9
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 35, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 35, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Skill_Level_9
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 36, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 36, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Drop_Item_Idx_9
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 37, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 37, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Slot 10 starts at 2 + 4 × 9 = 38. Its drop item field at index 41 is the last index, the
        /// same 41 given to CreateExtraFixedBytes and WriteSize.
        /// </summary>
        public override int Monster_Level_10
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 38, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 38, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Idx_10
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 39, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 39, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Monster_Skill_Level_10
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 40, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 40, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Index 41 is the highest index. A new property would need index 42, plus matching changes
        /// to __elementSizes, both 41 constants, the 176 header size and one more
        /// SerializeFixedLength line.
        /// </summary>
        public override int Monster_Drop_Item_Idx_10
        {
            get
            {
                // When the stored bytes were written with a last index below 41, this getter is
                // one of those answered from __extraFixedBytes rather than __originalBytes.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 41, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 41, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Returns true until the tracker is dirty. It does not look at __extraFixedBytes, which
        /// Serialize also checks before its own direct copy.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the stored segment itself, header included. The bytes are not copied, so they
        /// share the same backing array.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Writes this object starting at targetBytes[offset] and returns the number of bytes
        /// written. targetBytes is passed by ref, so a helper may hand back a different array, and
        /// callers must use the array it holds afterwards.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // The original buffer is reused whole only when no extra storage exists and no setter
            // has dirtied the tracker. If either condition fails, every field is rewritten.
            if (this.__extraFixedBytes == null && !this.__tracker.IsDirty)
            {
                // Copies __originalBytes unchanged to the target and returns the size the helper
                // reports as written.
                return ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }

            // startOffset stays at the object's start so header slots can be found, while offset
            // moves forward past each written value.
            var startOffset = offset;
            // 176 = 8 + 4 × 42: two leading 4-byte ints plus one 4-byte slot for each index from 0
            // to 41. The first value therefore lands right after that header.
            offset += 176;
            // Each call writes one field's 4 bytes at offset, uses startOffset to reach that
            // index's header slot, and returns the size it wrote, which is added to offset. The
            // calls run in index order from 0 to 41, and none may be skipped, because each later
            // field's position depends on the ones before it.
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            // Index 1 (Monster_Cnt). With 4 bytes per field, field i starts at startOffset + 176 +
            // 4 × i, so this one is at startOffset + 180.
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
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 11, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 12, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 13, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 14, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 15, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 16, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 17, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 18, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 19, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            // Index 20 (Monster_Skill_Level_5) is written at startOffset + 176 + 80 = startOffset
            // + 256.
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 20, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 21, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 22, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 23, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 24, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 25, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 26, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 27, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 28, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 29, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 30, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 31, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 32, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 33, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 34, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 35, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 36, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 37, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 38, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 39, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 40, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            // Writes the last field, index 41, at startOffset + 176 + 164 = startOffset + 340,
            // which leaves offset at startOffset + 344.
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 41, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            // WriteSize receives the object's start, the end that was reached and the last index
            // 41. The count it returns becomes Serialize's result: 344 here, which is the 176-byte
            // header plus 42 fields of 4 bytes.
            return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 41);
        }
    }
}
