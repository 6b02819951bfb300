/*
 * Presents the Model.Hero_A_Skill_Base members as a lazy view over one serialized ZeroFormatter
 * object held in a byte slice. Fixed-size int and float members are read and written in place at
 * their numbered indexes, 0 to 82. Nine string members go through per-index caches. The
 * constructor reads the stored last index from the buffer header, prepares a side buffer for any
 * indexes the stored data lacks, and builds the string caches before any property is used. Setters
 * report changes through a child dirty tracker, and Serialize uses that state to choose between
 * copying the original bytes unchanged and rewriting the whole object in index order behind a
 * 340-byte header.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using ZeroFormatter.Formatters;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// The type argument supplies the formatter resolver for the helper calls. The class carries no
    /// member values of its own: every override reads from or writes to __originalBytes,
    /// __extraFixedBytes or one of the string caches, keyed by a fixed index. An index must keep
    /// the same meaning in the getter, the setter, Serialize and __elementSizes.
    /// </summary>
    public class Hero_A_Skill_BaseObjectSegment<TTypeResolver> : global::Model.Hero_A_Skill_Base, IZeroFormatterSegment
       where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// This is the slice holding this object's bytes, from its size field onward. Fixed-size
        /// setters write into the array behind it, so anyone else holding that array sees those
        /// writes. Serialize's copy path returns these bytes as they stand.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        /// <summary>
        /// This is a child of the tracker passed to the constructor. Fixed-size setters and the
        /// string caches mark it dirty, and CanDirectCopy and Serialize read its IsDirty flag to
        /// decide whether the original bytes can be reused.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// This is the highest member index present in the stored bytes, taken from the header
        /// rather than from this class. It is 82 for data laid out like this class, and lower for
        /// data with fewer members. It decides whether a fixed-size index is read from the original
        /// bytes or from __extraFixedBytes.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// This is a side buffer for fixed-size members whose index is above __binaryLastIndex,
        /// sized from __elementSizes. Serialize treats a non-null value as a reason to rewrite
        /// rather than copy, because the stored bytes then do not cover all 83 indexes.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// These are the string members at indexes 25, 68 to 74 and 79. They are not stored in
        /// place like the ints and floats, so each one gets a cache built over its own byte slice.
        /// Serialize passes each cache by ref at the matching index.
        /// </summary>
        CacheSegment<TTypeResolver, string> _Spawn_Type;
        CacheSegment<TTypeResolver, string> _Hero_Skill_Animation;
        CacheSegment<TTypeResolver, string> _Attack_Event_Resource;
        CacheSegment<TTypeResolver, string> _Attack_Eff_Resource;
        CacheSegment<TTypeResolver, string> _Shot_Eff;
        CacheSegment<TTypeResolver, string> _Hit_Success_Eff;
        CacheSegment<TTypeResolver, string> _Target_Eff;
        CacheSegment<TTypeResolver, string> _Hit_Ani;
        CacheSegment<TTypeResolver, string> _Icon_Resource;

        /// <summary>
        /// The order of the steps matters here. The tracker and the last index must be set before
        /// CreateExtraFixedBytes and GetSegment use them. The static __elementSizes is initialized
        /// before any instance constructor runs, so reading it here is valid even though it is
        /// declared at the end of the class.
        /// </summary>
        public Hero_A_Skill_BaseObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            // The local copy exists because BinaryUtil.ReadInt32 takes the array by ref. The
            // ArraySegment's Array property cannot be passed by ref directly.
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The parameter is reassigned along with the field, so any later use of dirtyTracker
            // in this constructor refers to the child. The string caches below receive __tracker,
            // so their changes are recorded on the same child that CanDirectCopy checks.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The header starts with two 32-bit ints, so the value read at Offset + 4 is the
            // second one, the stored last index. For data written by this class's rewrite path
            // that value is 82, as passed to WriteSize at the end of Serialize.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // The arguments are the stored last index, this class's last index of 82, and the
            // per-index widths. If the stored data ends at, say, index 24, the helper needs room
            // for the 4-byte members from 26 to 82. The string indexes carry width 0 and take no
            // space here.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 82, __elementSizes);

            // GetSegment locates the bytes of index 25 through the header and is given the last
            // index so it can handle indexes the stored data does not reach. The resulting cache
            // decodes the string only when it is first needed.
            _Spawn_Type = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 25, __binaryLastIndex, __tracker));
            _Hero_Skill_Animation = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 68, __binaryLastIndex, __tracker));
            _Attack_Event_Resource = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 69, __binaryLastIndex, __tracker));
            _Attack_Eff_Resource = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 70, __binaryLastIndex, __tracker));
            _Shot_Eff = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 71, __binaryLastIndex, __tracker));
            _Hit_Success_Eff = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 72, __binaryLastIndex, __tracker));
            _Target_Eff = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 73, __binaryLastIndex, __tracker));
            _Hit_Ani = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 74, __binaryLastIndex, __tracker));
            // Icon_Resource uses index 79 and sits between the fixed members 78 and 80. The string
            // indexes are not contiguous, so the index here must match the one in Serialize and
            // the 0 width at position 79 of __elementSizes.
            _Icon_Resource = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 79, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Index 0 holds a 4-byte int. In a buffer produced by Serialize's rewrite path it sits
        /// first after the 340-byte header, at byte 340 from the object's start. The getter reads
        /// it in place, and the setter writes it in place and marks __tracker dirty, so the next
        /// Serialize rewrites instead of copying.
        /// </summary>
        public override int Hero_ASkill_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 1 holds a 4-byte int at byte 344 in a rewritten buffer. If __binaryLastIndex were
        /// below 1, the helper would read and write it in __extraFixedBytes instead of the original
        /// bytes.
        /// </summary>
        public override int Hero_Idx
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

        /// <summary>
        /// Index 2 holds a 4-byte int. In a rewritten buffer, fixed members up to index 24 sit at
        /// 340 plus 4 times the index, which puts this one at 348.
        /// </summary>
        public override int Skill_Slot_Num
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

        /// <summary>
        /// Index 3 holds a 4-byte int at byte 352 in a rewritten buffer. Like the other fixed
        /// members, it is stored in place with no cache, so each read goes back to the bytes.
        /// </summary>
        public override int Skill_Slot_UI_Num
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

        /// <summary>
        /// Index 4 holds a 4-byte int at byte 356 in a rewritten buffer. The member name is used as
        /// it stands in the base class.
        /// </summary>
        public override int Skill_Slot_Boder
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

        /// <summary>
        /// Index 5 holds a 4-byte int at byte 360 in a rewritten buffer. A set here changes the
        /// shared byte array immediately, not at Serialize time.
        /// </summary>
        public override int Hero_ASkill_Base_Idx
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

        /// <summary>
        /// Index 6 holds a 4-byte int at byte 364 in a rewritten buffer. It is serialized as Int32
        /// at the same index in Serialize.
        /// </summary>
        public override int Hero_ASkill_Next_Idx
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

        /// <summary>
        /// Index 7 holds a 4-byte int at byte 368 in a rewritten buffer.
        /// </summary>
        public override int Hero_ASkill_Next_Type_Idx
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

        /// <summary>
        /// Index 8 holds a 4-byte int at byte 372 in a rewritten buffer.
        /// </summary>
        public override int Atk_Type_Idx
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

        /// <summary>
        /// Index 9 holds a 4-byte int at byte 376 in a rewritten buffer.
        /// </summary>
        public override int Target_Type_Idx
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

        /// <summary>
        /// Index 10 holds a 4-byte int at byte 380 in a rewritten buffer. If older data stopped
        /// before this index, the value lives only in __extraFixedBytes until Serialize writes it
        /// out.
        /// </summary>
        public override int Target_Condition_Type_IDX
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
        /// Index 11 holds a 4-byte int at byte 384 in a rewritten buffer.
        /// </summary>
        public override int Target_Monster_Cnt
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 12 holds a 4-byte int at byte 388 in a rewritten buffer.
        /// </summary>
        public override int Target_Range_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 13 holds a 4-byte int at byte 392 in a rewritten buffer.
        /// </summary>
        public override int Target_Range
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
        /// Index 14 holds a 4-byte int at byte 396 in a rewritten buffer.
        /// </summary>
        public override int Active_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 15 holds a 4-byte int at byte 400 in a rewritten buffer. It is the last int before
        /// the first float member.
        /// </summary>
        public override int Active_Value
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

        /// <summary>
        /// Index 16 is the first float member, a 4-byte single at byte 404 in a rewritten buffer.
        /// Its width in __elementSizes is 4 like an int, but the generic type here and in Serialize
        /// must stay float (Single), or the bytes would be read as a different type.
        /// </summary>
        public override float Active_CoolTime
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 17 holds a 4-byte float at byte 408 in a rewritten buffer. It is serialized as
        /// Single.
        /// </summary>
        public override float Active_CoolTime_LevelUp_Base
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 18 holds a 4-byte int at byte 412 in a rewritten buffer. It sits between float
        /// members, so it depends on matching Int32 in Serialize.
        /// </summary>
        public override int Acitve_Mana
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
        /// Index 19 holds a 4-byte float at byte 416 in a rewritten buffer.
        /// </summary>
        public override float Mana_LevelUp_Base
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 20 holds a 4-byte float at byte 420 in a rewritten buffer.
        /// </summary>
        public override float Active_CoolTime_Moba
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 21 holds a 4-byte float at byte 424 in a rewritten buffer.
        /// </summary>
        public override float Active_CoolTime_LevelUp_Base_Moba
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 22 holds a 4-byte int at byte 428 in a rewritten buffer. It is Int32 in Serialize,
        /// between the Single entries for 21 and 23.
        /// </summary>
        public override int Acitve_Mana_Moba
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 23 holds a 4-byte float at byte 432 in a rewritten buffer.
        /// </summary>
        public override float Mana_LevelUp_Base_Moba
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 24 holds a 4-byte int at byte 436 in a rewritten buffer. It is the last member at
        /// a fixed distance from the start: the string at 25 follows at 440, and its length shifts
        /// everything after it.
        /// </summary>
        public override int Spawn_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 25 is a string served through _Spawn_Type, not by a fixed-position read. The
        /// setter only hands the value to the cache, which records the change on __tracker. The new
        /// text reaches the output through SerializeCacheSegment, not through the original bytes.
        /// </summary>
        public override string Spawn_Type
        {
            get
            {
                return _Spawn_Type.Value;
            }
            set
            {
                _Spawn_Type.Value = value;
            }
        }

        /// <summary>
        /// Index 26 holds a 4-byte int. In a rewritten buffer it starts at 440 plus the byte count
        /// taken by Spawn_Type, so its position varies with that string.
        /// </summary>
        public override int Spawn_Idx1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 27 holds a 4-byte int, 4 bytes after index 26 in a rewritten buffer.
        /// </summary>
        public override int Spawn_Idx2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 28 holds a 4-byte int at 448 plus the Spawn_Type byte count in a rewritten buffer.
        /// </summary>
        public override int Spawn_Val
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 29 holds a 4-byte int. It opens the group of numbered _1 members that runs to
        /// index 34.
        /// </summary>
        public override int A_Skill_Type_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 30 holds a 4-byte int at 456 plus the Spawn_Type byte count in a rewritten buffer.
        /// </summary>
        public override int A_Skill_Val_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 31 holds a 4-byte float. The _2 and _3 members of the same name, at 37 and 41, are
        /// ints. Each index keeps its own type in Serialize.
        /// </summary>
        public override float A_Skill_LevelUp_Base_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 32 holds a 4-byte int, serialized as Int32 between two Single entries.
        /// </summary>
        public override int A_Skill_Val_1_Moba
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 33 holds a 4-byte float, serialized as Single.
        /// </summary>
        public override float A_Skill_LevelUp_Base_1_Moba
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 34 holds a 4-byte int. It ends the _1 group.
        /// </summary>
        public override int A_Skill_Val_Type_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 35 holds a 4-byte int. It opens the _2 group, which runs to index 38.
        /// </summary>
        public override int A_Skill_Type_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 36 holds a 4-byte int.
        /// </summary>
        public override int A_Skill_Val_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 37 holds a 4-byte int, unlike the float at index 31. Serialize also writes index
        /// 37 as Int32, so the getter, the setter and the output agree.
        /// </summary>
        public override int A_Skill_LevelUp_Base_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 38 holds a 4-byte int. It ends the _2 group.
        /// </summary>
        public override int A_Skill_Val_Type_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 39 holds a 4-byte int. It opens the _3 group, which runs to index 42.
        /// </summary>
        public override int A_Skill_Type_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 39, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 39, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 40 holds a 4-byte int.
        /// </summary>
        public override int A_Skill_Val_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 40, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 40, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 41 holds a 4-byte int, matching index 37 rather than the float at 31. Serialize
        /// writes it as Int32.
        /// </summary>
        public override int A_Skill_LevelUp_Base_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 41, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 41, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 42 holds a 4-byte int. It ends the _3 group.
        /// </summary>
        public override int A_Skill_Val_Type_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 42, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 42, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 43 holds a 4-byte int. It opens the three buff groups of three members each, at
        /// indexes 43 to 51.
        /// </summary>
        public override int A_Skill_Buff_Type_Idx_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 43, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 43, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 44 holds a 4-byte int.
        /// </summary>
        public override int A_Skill_Buff_Level_Base_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 44, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 44, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 45 holds a 4-byte int. It ends the first buff group.
        /// </summary>
        public override int A_Skill_Buff_Pre_1
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 45, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 45, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 46 holds a 4-byte int. It opens the second buff group.
        /// </summary>
        public override int A_Skill_Buff_Type_Idx_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 46, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 46, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 47 holds a 4-byte int.
        /// </summary>
        public override int A_Skill_Buff_Level_Base_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 47, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 47, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 48 holds a 4-byte int. It ends the second buff group.
        /// </summary>
        public override int A_Skill_Buff_Pre_2
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 48, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 48, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 49 holds a 4-byte int. It opens the third buff group.
        /// </summary>
        public override int A_Skill_Buff_Type_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 49, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 49, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 50 holds a 4-byte int.
        /// </summary>
        public override int A_Skill_Buff_Level_Base_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 50, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 50, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 51 holds a 4-byte int. It ends the third buff group.
        /// </summary>
        public override int A_Skill_Buff_Pre_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 51, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 51, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 52 holds a 4-byte int.
        /// </summary>
        public override int Target_Buff_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 52, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 52, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 53 holds a 4-byte int.
        /// </summary>
        public override int Sub_Buff_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 53, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 53, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 54 holds a 4-byte int.
        /// </summary>
        public override int Sub_Buff_Level_Base
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 54, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 54, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 55 holds a 4-byte int. It opens the five Interaction members at indexes 55 to 59.
        /// </summary>
        public override int Interaction_Type_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 55, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 55, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 56 holds a 4-byte int.
        /// </summary>
        public override int Interaction_Rate
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 56, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 56, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 57 holds a 4-byte int.
        /// </summary>
        public override int Interaction_Force
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 57, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 57, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 58 holds a 4-byte int.
        /// </summary>
        public override int Interaction_Angle
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 58, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 58, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 59 holds a 4-byte int. It ends the Interaction run.
        /// </summary>
        public override int Interaction_Time
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 59, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 59, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 60 holds a 4-byte int.
        /// </summary>
        public override int Hero_Skill_Atk_Level
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 60, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 60, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 61 holds a 4-byte int.
        /// </summary>
        public override int Hero_Skill_Def_Level
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 61, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 61, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 62 holds a 4-byte int, not a bool, so callers see the whole 32-bit value.
        /// </summary>
        public override int Invincible_In_Use
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 62, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 62, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 63 holds a 4-byte int. It is the last int before the four floats at 64 to 67.
        /// </summary>
        public override int Collision_State
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 63, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 63, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 64 holds a 4-byte float, serialized as Single.
        /// </summary>
        public override float Mass_Rate
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 64, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 64, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 65 holds a 4-byte float.
        /// </summary>
        public override float Attack_Cancel_Restrict_TimeRate
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 65, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 65, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 66 holds a 4-byte float.
        /// </summary>
        public override float CutTimeRate
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 66, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 66, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 67 holds a 4-byte float. In a rewritten buffer it ends at 608 plus the Spawn_Type
        /// byte count, where the seven strings at 68 to 74 begin.
        /// </summary>
        public override float AniNextTimeRate
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 67, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 67, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 68 is a string served through _Hero_Skill_Animation. It is the first of seven
        /// consecutive string indexes, each with width 0 in __elementSizes.
        /// </summary>
        public override string Hero_Skill_Animation
        {
            get
            {
                return _Hero_Skill_Animation.Value;
            }
            set
            {
                _Hero_Skill_Animation.Value = value;
            }
        }

        /// <summary>
        /// Index 69 is a string served through _Attack_Event_Resource.
        /// </summary>
        public override string Attack_Event_Resource
        {
            get
            {
                return _Attack_Event_Resource.Value;
            }
            set
            {
                _Attack_Event_Resource.Value = value;
            }
        }

        /// <summary>
        /// Index 70 is a string served through _Attack_Eff_Resource.
        /// </summary>
        public override string Attack_Eff_Resource
        {
            get
            {
                return _Attack_Eff_Resource.Value;
            }
            set
            {
                _Attack_Eff_Resource.Value = value;
            }
        }

        /// <summary>
        /// Index 71 is a string served through _Shot_Eff.
        /// </summary>
        public override string Shot_Eff
        {
            get
            {
                return _Shot_Eff.Value;
            }
            set
            {
                _Shot_Eff.Value = value;
            }
        }

        /// <summary>
        /// Index 72 is a string served through _Hit_Success_Eff.
        /// </summary>
        public override string Hit_Success_Eff
        {
            get
            {
                return _Hit_Success_Eff.Value;
            }
            set
            {
                _Hit_Success_Eff.Value = value;
            }
        }

        /// <summary>
        /// Index 73 is a string served through _Target_Eff.
        /// </summary>
        public override string Target_Eff
        {
            get
            {
                return _Target_Eff.Value;
            }
            set
            {
                _Target_Eff.Value = value;
            }
        }

        /// <summary>
        /// Index 74 is a string served through _Hit_Ani. It is the last of the seven consecutive
        /// strings.
        /// </summary>
        public override string Hit_Ani
        {
            get
            {
                return _Hit_Ani.Value;
            }
            set
            {
                _Hit_Ani.Value = value;
            }
        }

        /// <summary>
        /// Index 75 holds a 4-byte float. In a rewritten buffer its position depends on the
        /// combined byte count of the strings at 25 and 68 to 74.
        /// </summary>
        public override float Hit_Stop
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 75, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 75, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 76 holds a 4-byte float.
        /// </summary>
        public override float Enemy_Stop
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(this.__originalBytes, 76, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(this.__originalBytes, 76, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 77 holds a 4-byte int.
        /// </summary>
        public override int Sound_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 77, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 77, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 78 holds a 4-byte int. It is the last fixed member before the string at 79.
        /// </summary>
        public override int Hero_Skill_Sound_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 78, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 78, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 79 is a string served through _Icon_Resource. It is the only string in the final
        /// stretch of indexes.
        /// </summary>
        public override string Icon_Resource
        {
            get
            {
                return _Icon_Resource.Value;
            }
            set
            {
                _Icon_Resource.Value = value;
            }
        }

        /// <summary>
        /// Index 80 holds a 4-byte int.
        /// </summary>
        public override int A_Skill_Name_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 80, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 80, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 81 holds a 4-byte int.
        /// </summary>
        public override int A_Skill_Info_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 81, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 81, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Index 82 holds a 4-byte int. It is the highest index: the constructor and WriteSize both
        /// pass 82, and __elementSizes has one entry per index from 0 to 82. Adding a member means
        /// raising all three together with the 340 header size in Serialize.
        /// </summary>
        public override int A_Skill_OpenGrade_Idx
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 82, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 82, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// This returns true only while no setter or string cache has marked __tracker dirty. It
        /// does not look at __extraFixedBytes, whereas Serialize does: with a clean tracker but
        /// older, shorter data, this returns true while Serialize still rewrites.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// This hands out the same slice the getters read from, with no copy. A caller that copies
        /// it directly after CanDirectCopy returns true gets the stored bytes unchanged.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// The method writes this object at offset in targetBytes and returns the number of bytes
        /// written. targetBytes is passed by ref so the helpers can replace it when more room is
        /// needed; callers must use the array left in the reference afterwards.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // The method rewrites when any value was changed or when the stored data has fewer
            // indexes than 82. For example, data whose last index is 24 gets a non-null extra
            // buffer and is rewritten with all 83 indexes even if nothing was set. Otherwise the
            // original bytes are reused.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                // The object's start is kept because the header entries and the size written at
                // the end are placed relative to it, while offset moves forward past each value.
                var startOffset = offset;

                // The header holds the size, the last index and one 4-byte offset for each of
                // indexes 0 to 82: 4 + 4 + 83 × 4 = 340. Values are written after it, so this
                // number must change if the last index changes.
                offset += 340;
                // Each call writes one member at the current offset, is given startOffset so the
                // member's position can be recorded relative to the object, and returns the bytes
                // it wrote, 4 for these ints and floats. The calls must stay in index order,
                // because each value starts where the previous one ended.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 17, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 18, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 19, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 20, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 21, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 22, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 23, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 24, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The string at index 25 goes through its cache segment rather than the
                // fixed-length path. Its returned length varies, which is why every later member's
                // position depends on this string.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 25, ref _Spawn_Type);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 26, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 27, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 28, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 29, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 30, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 31, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 32, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 33, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 34, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 35, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 36, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 37, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 38, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 39, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 40, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 41, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 42, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 43, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 44, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 45, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 46, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 47, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 48, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 49, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 50, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 51, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 52, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 53, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 54, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 55, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 56, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 57, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 58, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 59, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 60, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 61, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 62, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 63, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The generic types in this sequence mirror the property types index by index.
                // Here 64 to 67 are Single to match the four float properties; a mismatch would
                // write bytes the getter reads as a different type.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 64, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 65, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 66, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 67, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The run from 68 to 74 writes the seven string caches back to back. Each returns
                // its own length, which moves offset by a variable amount before index 75.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 68, ref _Hero_Skill_Animation);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 69, ref _Attack_Event_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 70, ref _Attack_Eff_Resource);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 71, ref _Shot_Eff);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 72, ref _Hit_Success_Eff);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 73, ref _Target_Eff);
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 74, ref _Hit_Ani);
                // Writing resumes with fixed-length members at index 75. Like every fixed index
                // above a shorter stored last index, these take their values from
                // __extraFixedBytes when the original data lacks them.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 75, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Single>(ref targetBytes, startOffset, offset, 76, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 77, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 78, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The string at index 79 goes through its cache segment between the fixed members
                // 78 and 80.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 79, ref _Icon_Resource);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 80, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 81, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // This is the final member. With all nine strings taking no bytes, the total would
                // be 340 for the header plus 74 fixed members × 4 = 636.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, Int32>(ref targetBytes, startOffset, offset, 82, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // WriteSize completes the header at startOffset, using the bytes covered from
                // startOffset to offset and last index 82, and its result is what Serialize
                // returns. For the 636-byte case above, that is 636.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 82);
            }
            else
            {
                // This path writes the original slice unchanged and returns its length. It covers
                // only clean data whose stored last index already reaches 82, so no index is
                // missing from the copy.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }

        /// <summary>
        /// The table has one width per index from 0 to 82, in the same order as the properties and
        /// Serialize. Entries are 4 for the int and float members and 0 for the string members at
        /// 25, 68 to 74 and 79. CreateExtraFixedBytes uses these widths to size the side buffer for
        /// indexes missing from the stored data.
        /// </summary>
        static readonly int[] __elementSizes = new int[]{4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 0, 0, 0, 0, 0, 0, 4, 4, 4, 4, 0, 4, 4, 4};

    }

}
