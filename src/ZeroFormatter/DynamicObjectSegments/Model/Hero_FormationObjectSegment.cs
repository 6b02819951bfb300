/*
 * Provides ZeroFormatter serialization for three model types. Two formatter classes write a model
 * object into a header followed by its fields, or take a byte range and wrap it in an object
 * segment. The two object segment classes sit over that byte range and read fields through helper
 * calls; the string and list fields go through a cache segment, and the float fields are read from
 * the buffer. Each segment owns a child dirty tracker. Serialize uses that tracker, along with any
 * extra fixed bytes, to choose between copying the original bytes unchanged and rebuilding the
 * output field by field.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

#pragma warning disable CS1591

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Overrides every Hero_Formation property, so reads and writes go to the wrapped bytes. Field
    /// 0 is a string held in a cache segment, and fields 1 to 3 are floats read and written through
    /// the fixed-property helpers.
    /// </summary>
    public class Hero_FormationObjectSegment<TTypeResolver> : global::Model.Hero_Formation, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Sizes for each field index: 0 for the variable-length string at index 0, and 4 bytes for
        /// each of the three floats at indexes 1 to 3.
        /// </summary>
        static readonly int[] __elementSizes = new [] { 0, 4, 4, 4 };

        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The last field index stored in the binary, read from the second header int. It goes to
        /// every helper together with the field index that the code asks for.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Built from the stored last index, the schema's last index 3 and the element sizes. When
        /// it is non-null, Serialize rebuilds the output rather than copying the original bytes
        /// directly.
        /// </summary>
        readonly byte[] __extraFixedBytes;
        CacheSegment<TTypeResolver, string> _Formation;

        public Hero_FormationObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var originalBytesArray = originalBytes.Array;

            this.__originalBytes = originalBytes;
            // Each segment gets its own child tracker, which the cache segment also uses. IsDirty
            // on this tracker decides whether a direct copy is allowed.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The first int at the segment start is the byte size, and the int at offset 4 is the
            // last index. The header layout must match what Serialize writes.
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 3, __elementSizes);
            // The string field's bytes are located once, here in the constructor. Later reads and
            // writes go through the cache segment instead of the raw buffer.
            this._Formation = new CacheSegment<TTypeResolver, string>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        public override string Formation
        {
            get
            {
                return _Formation.Value;
            }
            set
            {
                _Formation.Value = value;
            }
        }

        public override float Npc_Tanker
        {
            get
            {
                // The fixed-property helpers take the field index, the stored last index and the
                // extra bytes, so a float can be served even when the binary has no slot for that
                // index.
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override float Npc_Dealer
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override float Npc_Supporter
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, float>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, float>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// True only while nothing tracked by this segment's child tracker is dirty. That lets a
        /// caller reuse the buffer returned by GetBufferReference unchanged.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Returns the number of bytes written starting at offset. A rewrite happens when extra
        /// fixed bytes exist or the tracker is dirty; otherwise the original range is copied as is.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var baseOffset = offset;
                // Reserves the header before any field is written: one int for size, one for last
                // index, and one offset slot per field, 0 to 3. For example, 4 + 4 + 4 * 4 = 24
                // bytes.
                offset += 4 + 4 + 4 * (3 + 1);

                // The fields are written in index order, and each call returns the bytes it added.
                // baseOffset is passed so each field's position can be recorded relative to the
                // segment start.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, baseOffset, offset, 0, ref _Formation);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, baseOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, baseOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, float>(ref targetBytes, baseOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // Writes the header at baseOffset with last index 3 once all fields are in place.
                // This call's result is what Serialize returns.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, baseOffset, offset, 3);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes a Hero_FormationList, or wraps its bytes in a Hero_FormationListObjectSegment when
    /// reading.
    /// </summary>
    public class Hero_FormationListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_FormationList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_FormationListFormatter()
        {
        }

        /// <summary>
        /// Returns null because the encoded size depends on the contents of the list.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_FormationList value)
        {
            // An object that is already a segment serializes itself, so a deserialized object that
            // has not changed can go back through its own direct-copy path.
            var segment = value as IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            // A null value is encoded as the single int -1, which is 4 bytes. Deserialize checks
            // for this sentinel.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Only one field exists (last index 0), so the header is 4 + 4 + 4 * 1 = 12 bytes.
            offset += 4 + 4 + 4 * (0 + 1);

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Hero_Formation>>(ref bytes, startOffset, offset, 0, value.DataList);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Hero_FormationList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The leading int is either the total byte size or -1 for null. In the null case
            // byteSize is reset to 4, the length of the sentinel itself, so the caller advances
            // past it.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment covers exactly byteSize bytes from offset, and it keeps a reference to
            // this array rather than copying the values out.
            return new Hero_FormationListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Same pattern as the formation segment, but with a single field: index 0 is a list of
    /// Hero_Formation held in a cache segment.
    /// </summary>
    public class Hero_FormationListObjectSegment<TTypeResolver> : global::Model.Hero_FormationList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// A single entry of 0, because the only field is variable-length and has no fixed size.
        /// </summary>
        static readonly int[] __elementSizes = new [] { 0 };

        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        CacheSegment<TTypeResolver, List<global::Model.Hero_Formation>> _DataList;

        public Hero_FormationListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var originalBytesArray = originalBytes.Array;

            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            // The schema's last index is 0 here, so the extra fixed bytes are decided by the
            // stored last index together with this one-entry size table.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            this._DataList = new CacheSegment<TTypeResolver, List<global::Model.Hero_Formation>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Getting and setting go through the cache segment, which shares the segment's child
        /// tracker. After a set, the next Serialize rebuilds the output instead of copying
        /// directly.
        /// </summary>
        public override List<global::Model.Hero_Formation> DataList
        {
            get
            {
                return _DataList.Value;
            }
            set
            {
                _DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Follows the same decision as the formation segment: it rebuilds with a 12-byte header
        /// and the list at index 0, or copies the original bytes.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var baseOffset = offset;
                offset += 4 + 4 + 4 * (0 + 1);

                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<global::Model.Hero_Formation>>(ref targetBytes, baseOffset, offset, 0, ref _DataList);

                return ObjectSegmentHelper.WriteSize(ref targetBytes, baseOffset, offset, 0);
            }
            else
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes a Hero_Grade_Promotion with 32 fields (indexes 0 to 31), and on read wraps the bytes
    /// in Hero_Grade_PromotionObjectSegment.
    /// </summary>
    public class Hero_Grade_PromotionFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Hero_Grade_Promotion>
        where TTypeResolver : ITypeResolver, new()
    {
        public Hero_Grade_PromotionFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_Grade_Promotion value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // The header holds size, last index and 32 offset slots: 4 + 4 + 4 * 32 = 136 bytes
            // before the first field.
            offset += 4 + 4 + 4 * (31 + 1);

            // Each field has a fixed index from 0 to 31, in the order written here. The type
            // argument on each call must match the property's type, or the stored layout will not
            // match what the reading segment expects.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Hero_Grade_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 1, value.Hero_Garde_Text);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 2, value.P_Atk);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 3, value.P_Crit_Run_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 4, value.M_Atk);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 5, value.M_Crit_Run_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 6, value.P_Def);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 7, value.M_Def);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 8, value.MaxHp);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.MaxMp);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.P_Penetration);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.M_Penetration);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 12, value.P_Crit_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 13, value.M_Crit_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 14, value.P_Resist);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 15, value.M_Resist);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 16, value.Power_Value);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 17, value.Hero_Grade_LevelLock);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 18, value.Hero_Grade_Promotion_Gold);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 19, value.Material_Type_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 20, value.Material_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 21, value.Material_Cnt_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 22, value.Material_Type_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 23, value.Material_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 24, value.Material_Cnt_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 25, value.Material_Type_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 26, value.Material_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 27, value.Material_Cnt_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 28, value.Hero_Weapon_Type);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 29, value.Hero_Grade_Color);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 30, value.Hero_Grade_Frame_Resource);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 31, value.Hero_Grade_BG_Resource);

            // Finishes the header with last index 31 after every field is written, so index 31
            // must stay the highest index used above.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 31);
        }

        public override global::Model.Hero_Grade_Promotion Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // Handles the same -1 null sentinel as the list formatter, reporting 4 bytes consumed.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Hero_Grade_PromotionObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
