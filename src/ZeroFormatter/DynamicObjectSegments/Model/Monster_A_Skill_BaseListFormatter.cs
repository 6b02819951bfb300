/*
 * Converts Model.Monster_A_Skill_BaseList and Model.Monster_Base_Stats to and from ZeroFormatter's
 * indexed object layout: a 4-byte total size, a 4-byte last member index, then 4 header bytes per
 * member index ahead of the member bodies. Each formatter's Serialize has three paths: it
 * delegates to a value that already is a segment, writes -1 for null, or writes every member by
 * its fixed index through ObjectSegmentHelper and then fills the header. Deserialize reads only
 * the size and returns an object segment over that byte range.
 * Monster_A_Skill_BaseListObjectSegment reads its list through a CacheSegment tied to a child
 * DirtyTracker. While nothing is dirty, it re-emits its original bytes verbatim.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Monster_A_Skill_BaseListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Monster_A_Skill_BaseList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Monster_A_Skill_BaseListFormatter()
        {
        }

        /// <summary>
        /// Null means the encoded length is not fixed, because it depends on the list contents.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Monster_A_Skill_BaseList value)
        {
            // The segment check comes first, so a value produced by Deserialize re-serializes
            // itself and can copy its source bytes without re-encoding; a null value fails the
            // cast and falls through to the null case.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // A null object is encoded as the single length value -1, which is the marker
                // Deserialize tests for, so exactly 4 bytes are consumed.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Reserves the header before any body is written: 8 bytes for size and last index plus
            // 4 bytes for the one member index 0, giving 8 + 4 = 12.
            offset += 12;
            // Index 0 must match the index the object segment uses in GetSegment and
            // SerializeCacheSegment, or DataList would be read from the wrong slot; the helper is
            // given startOffset so it can record where this member starts relative to the object.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Monster_A_Skill_Base>>(ref bytes, startOffset, offset, 0, value.DataList);
            // The last index passed here (0) is the highest member index written above; the
            // returned value is what Serialize hands back as the number of bytes written.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Monster_A_Skill_BaseList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int32 of an object is its total byte size, so a single read gives both the
            // null marker and the length of the slice to wrap.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The ArraySegment refers to the caller's array rather than a copy, so the segment
            // reads from those bytes later; members are not decoded here.
            return new Monster_A_Skill_BaseListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }


    /// <summary>
    /// Subclasses the model type, so callers receive a normal Monster_A_Skill_BaseList whose
    /// DataList is backed by the serialized bytes.
    /// </summary>
    public class Monster_A_Skill_BaseListObjectSegment<TTypeResolver> : global::Model.Monster_A_Skill_BaseList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// Passed to CreateExtraFixedBytes with the schema's last index 0; its single slot lines up
        /// with the one member index.
        /// </summary>
        static readonly int[] __elementSizes = new int[1];

        /// <summary>
        /// The exact slice this object was read from, returned by GetBufferReference and copied
        /// as-is by the direct-copy path of Serialize.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        /// <summary>
        /// The last member index recorded in the binary, which can differ from this type's own last
        /// index 0.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Computed once from the stored last index; any non-null value forces Serialize to rebuild
        /// the bytes instead of copying them.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Monster_A_Skill_Base>> _DataList;

        /// <summary>
        /// The tracker passed in is replaced by a child of it, and the child is shared with
        /// _DataList, so a change to DataList shows up in this object's IsDirty. The last index is
        /// read from the underlying array at Offset + 4, because reading starts from the array and
        /// not from the slice.
        /// </summary>
        public Monster_A_Skill_BaseListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var originalSegment = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref originalSegment, originalBytes.Offset + 4);
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Monster_A_Skill_Base>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Both accessors go through the cache segment and never touch the raw bytes directly; the
        /// setter stores into the same CacheSegment that holds the shared tracker.
        /// </summary>
        public override System.Collections.Generic.List<global::Model.Monster_A_Skill_Base> DataList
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

        /// <summary>
        /// True only while nothing reachable through the child tracker has been marked dirty, which
        /// is the same test Serialize uses to choose copying.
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
        /// Either path returns the number of bytes written at offset. The rebuild path repeats the
        /// formatter's layout of 12 header bytes and index 0, but passes the cache segment by ref
        /// so it can serialize its cached or original value.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Monster_A_Skill_Base>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Used when the layout already matches and nothing changed, so the output is
                // byte-identical to the slice this object was read from.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// Same scheme as the list formatter, but with fifty members at indices 0 through 49.
    /// </summary>
    public class Monster_Base_StatsFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Monster_Base_Stats> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Monster_Base_StatsFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        /// <summary>
        /// As in the list formatter, an existing segment serializes itself and null becomes a
        /// 4-byte -1.
        /// </summary>
        public override int Serialize(ref byte[] bytes, int offset, global::Model.Monster_Base_Stats value)
        {
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header size follows from the highest index 49: 8 bytes plus 4 bytes for each of the
            // 50 indices, 8 + 4 × 50 = 208. Adding a member means raising both this constant and
            // the index given to WriteSize.
            offset += 208;
            // Each member keeps a fixed index, and the type argument chooses its formatter, so the
            // int and float encodings differ per member. Renumbering or changing a type here
            // alters the bytes that readers of existing data expect.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Monster_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Monster_Phase_Hp);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Monster_Phase_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 3, value.Monster_Type_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 4, value.Element);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 5, value.Element_Name);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 6, value.Monster_Role_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 7, value.Monster_Weight);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Monster_Hp);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 9, value.P_Atk);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 10, value.P_Crit_Run_Rate);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 11, value.P_Crit_Rate_Rate);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 12, value.M_Atk);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 13, value.M_Crit_Run_Rate);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 14, value.M_Crit_Rate_Rate);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 15, value.P_Def);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 16, value.M_Def);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 17, value.P_Penetration);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 18, value.M_Penetration);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 19, value.P_Resist);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 20, value.M_Resist);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 21, value.MaxHp_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 22, value.P_Atk_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 23, value.P_Crit_Run_Rate_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 24, value.P_Crit_Rate_Rate_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 25, value.M_Atk_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 26, value.M_Crit_Run_Rate_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 27, value.M_Crit_Rate_Rate_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 28, value.P_Def_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 29, value.M_Def_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 30, value.P_Penetration_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 31, value.M_Penetration_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 32, value.P_Resist_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 33, value.M_Resist_Up);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 34, value.AtkSpeed);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 35, value.AtkDelay_Min);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 36, value.AtkDelay_Max);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 37, value.MoveSpeed);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 38, value.MoveSpeed_Rate);
            // String members are written through the string formatter like the others; their body
            // length varies, and offset advances by whatever each call returns.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 39, value.resource);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 40, value.icon_resource);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 41, value.Retreat_Time);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 42, value.Shot_Disregard_Per);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 43, value.Monster_Def_Level);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 44, value.Debuff_Disregard_Per);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 45, value.Buff_Disregard_Per);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 46, value.Monster_Bundle_Name);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 47, value.Aggro);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 48, value.Phase_Skin);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 49, value.Monster_Resource_Flip);
            // The 49 here has to equal the highest index written above; the header is filled only
            // after all bodies, because the total size is known only then.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 49);
        }

        public override global::Model.Monster_Base_Stats Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The wrapper covers byteSize bytes starting at offset and shares the caller's array,
            // with the given tracker passed to it.
            return new Monster_Base_StatsObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
