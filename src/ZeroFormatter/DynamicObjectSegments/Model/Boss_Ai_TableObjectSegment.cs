/*
 * Presents one serialized Boss_Ai_Table record as an object whose properties are read lazily from
 * ZeroFormatter's layout, with 19 property indexes from 0 to 18. Fixed-size int and float
 * properties are read and written through ObjectSegmentHelper using their index, the stored last
 * index and the extra fixed bytes. The six string properties each sit in a CacheSegment created in
 * the constructor. All of these share one child DirtyTracker, which Serialize checks to choose
 * between copying the original bytes and rebuilding the record index by index in ascending order.
 * The index numbers in the getters, setters, constructor, __elementSizes and Serialize must agree.
 */
using ZeroFormatter;
using ZeroFormatter.Formatters;
using System;
using System.Runtime.CompilerServices;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    ///      /// @brief 보스 패턴 테이블 ///
    /// </summary>
    public class Boss_Ai_TableObjectSegment<TTypeResolver> : global::Model.Boss_Ai_Table, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Holds the whole serialized record, header included, because the constructor reads the
        /// last index at Offset + 4.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The last index recorded in the stored bytes, which is passed to every fixed-property and
        /// segment helper call.
        /// </summary>
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// There is one CacheSegment per string index (2, 7, 9, 10, 11 and 13); these are exactly
        /// the entries marked 0 in __elementSizes.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _target;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _ran_compare;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _att_attribute;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _att_condition;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _att_compare;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, string> _att_compare2;

        /// <summary>
        /// Gives the byte size of each index from 0 to 18: 4 for int and float, 0 for strings. For
        /// example, index 2 (target) is 0 and index 3 (ran_cent_x) is 4. The array length of 19
        /// must equal the last index 18 plus one.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 4, 0, 4, 4, 4, 4, 0, 4, 0, 0, 0, 4, 0, 4, 4, 4, 4, 4 };

        public Boss_Ai_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            byte[] @_bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // After this line both the parameter and the field refer to the child tracker, so
            // every CacheSegment below is tied to it.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Offset + 4 skips the 4-byte size field to reach the last index stored in the data.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref @_bytes, originalBytes.Offset + 4);
            // Passes this type's last index 18 next to the stored one, and a non-null result
            // forces Serialize to rewrite the record rather than copy it.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 18, __elementSizes);
            // GetSegment takes the slice for index 2 (target), and the CacheSegment keeps it with
            // the shared tracker.
            this._target = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
            this._ran_compare = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 7, __binaryLastIndex, __tracker));
            this._att_attribute = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 9, __binaryLastIndex, __tracker));
            this._att_condition = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 10, __binaryLastIndex, __tracker));
            this._att_compare = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 11, __binaryLastIndex, __tracker));
            // Index 13 is the last string field, and the fixed-size indexes 12 and 14 to 18 around
            // it need no segment.
            this._att_compare2 = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 13, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// 패턴 실행 번호
        /// </summary>
        public override int num
        {
            get
            {
                // Reads the 4-byte int at index 0 through the helper; no field in this class
                // caches it.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                // Writes through the helper, which is given the tracker that Serialize later
                // checks with IsDirty.
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 인덱스
        /// </summary>
        public override int idx
        {
            get
            {
                // Index 1 is also a 4-byte int slot, handled the same way as num.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 패턴 타겟 [ SELF, ENEMY, FRIENDLY ]
        /// </summary>
        public override string target
        {
            get
            {
                // The CacheSegment returns the string for index 2, either decoded from the
                // original bytes or set earlier.
                return _target.Value;
            }

            set
            {
                // Replaces the cached string, and the rewrite path in Serialize takes the value
                // from this CacheSegment rather than from __originalBytes.
                _target.Value = value;
            }
        }

        /// <summary>
        /// 범위지정 원점 x
        /// </summary>
        public override float ran_cent_x
        {
            get
            {
                // A float uses the same 4-byte slot size as an int, and index 3 is read with the
                // float formatter.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 3, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 3, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 범위지정 원점 y
        /// </summary>
        public override float ran_cent_y
        {
            get
            {
                // Index 4, a float.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 4, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 4, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 범위지정 폭 x
        /// </summary>
        public override float ran_range_x
        {
            get
            {
                // Index 5, a float.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 5, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 5, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 범위지정 폭 y
        /// </summary>
        public override float ran_range_y
        {
            get
            {
                // Index 6 is the last of the four consecutive float slots.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 6, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 6, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 범위지정 조건 비교식 [ >, <, =, ! ]
        /// </summary>
        public override string ran_compare
        {
            get
            {
                // Index 7 is a string placed between float index 6 and int index 8.
                return _ran_compare.Value;
            }

            set
            {
                _ran_compare.Value = value;
            }
        }

        /// <summary>
        /// 범위조건 구성 값 [ MONSTER_NUM ]
        /// </summary>
        public override int ran_value
        {
            get
            {
                // Index 8 is an int even though it sits between string indexes 7 and 9, which
                // matches the 4 at position 8 of __elementSizes.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 사용 속성 [ HP ]
        /// </summary>
        public override string att_attribute
        {
            get
            {
                // Index 9 starts a run of three string indexes (9, 10, 11).
                return _att_attribute.Value;
            }

            set
            {
                _att_attribute.Value = value;
            }
        }

        /// <summary>
        /// 속성 조건 [ >, <, =, !, +, % ]
        /// </summary>
        public override string att_condition
        {
            get
            {
                // Index 10, a string.
                return _att_condition.Value;
            }

            set
            {
                _att_condition.Value = value;
            }
        }

        /// <summary>
        /// 스킬 지휘 모드 [ STOP, RETURN, WALK, TARGET, HIDDEN, UNTARGET, SKILL, TOWN ]
        /// </summary>
        public override string att_compare
        {
            get
            {
                // Index 11, a string.
                return _att_compare.Value;
            }

            set
            {
                _att_compare.Value = value;
            }
        }

        /// <summary>
        /// 속성 값 [ MONSTER_HP_RATIO ]
        /// </summary>
        public override int att_value
        {
            get
            {
                // Index 12 is a 4-byte int between string indexes 11 and 13.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 12, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 12, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 속성 조건 2 [ >, <, =, ! ]
        /// </summary>
        public override string att_compare2
        {
            get
            {
                // Index 13 is the last string-valued index.
                return _att_compare2.Value;
            }

            set
            {
                _att_compare2.Value = value;
            }
        }

        /// <summary>
        /// 타겟 수
        /// </summary>
        public override int att_targetcnt
        {
            get
            {
                // Index 14 starts the final run of five int slots (14 to 18).
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 14, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 14, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 일반공격 사용
        /// </summary>
        public override int normalattack
        {
            get
            {
                // Index 15, an int.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 15, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 15, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 보스 스킬 01
        /// </summary>
        public override int askill01
        {
            get
            {
                // Index 16, an int.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 16, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 16, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 보스 스킬 02
        /// </summary>
        public override int askill02
        {
            get
            {
                // Index 17, an int.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 17, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 17, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// 보스 스킬 03
        /// </summary>
        public override int askill03
        {
            get
            {
                // Index 18 is the last index, matching the 18 passed to CreateExtraFixedBytes and
                // WriteSize.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 18, __binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }

            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 18, __binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public bool CanDirectCopy()
        {
            // True while the tracker records no change.
            return !this.__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            // Returns the caller's original slice as is.
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds the record when extra fixed bytes exist or any property change was tracked.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                int __segmentOffset = offset;
                // 84 = 4 bytes of size + 4 bytes of last index + 19 offset slots of 4 bytes (8 +
                // 76).
                offset += 84;
                // Each call writes its index after the previous one and returns its byte count;
                // fixed fields are taken from the original bytes or the extra fixed bytes.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __segmentOffset, offset, 0, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __segmentOffset, offset, 1, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // String indexes are written from their CacheSegment, which is passed by ref.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __segmentOffset, offset, 2, ref this._target);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __segmentOffset, offset, 3, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __segmentOffset, offset, 4, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __segmentOffset, offset, 5, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, __segmentOffset, offset, 6, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __segmentOffset, offset, 7, ref this._ran_compare);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __segmentOffset, offset, 8, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __segmentOffset, offset, 9, ref this._att_attribute);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __segmentOffset, offset, 10, ref this._att_condition);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __segmentOffset, offset, 11, ref this._att_compare);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __segmentOffset, offset, 12, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, __segmentOffset, offset, 13, ref this._att_compare2);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __segmentOffset, offset, 14, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __segmentOffset, offset, 15, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __segmentOffset, offset, 16, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __segmentOffset, offset, 17, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Index 18 is written last, so offset now points just past the record.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __segmentOffset, offset, 18, __binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Fills in the size and last index 18 at the start of the record and returns the
                // total bytes written.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __segmentOffset, offset, 18);
            }
            else
            {
                // Nothing needs rebuilding, so the original record bytes are copied as they are.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
