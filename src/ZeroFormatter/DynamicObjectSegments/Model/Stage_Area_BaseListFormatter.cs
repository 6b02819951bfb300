/*
 * Converts two model types to and from ZeroFormatter's object-segment binary layout: a 4-byte
 * total size, a 4-byte last member index, one 4-byte offset slot per member index, then the member
 * bytes. Each formatter's Serialize writes a plain object field by field, or hands the job to the
 * object itself when it is already a segment. Deserialize reads only the size prefix and wraps the
 * bytes in a segment object instead of decoding them immediately. The list segment keeps its
 * source bytes and a child dirty tracker, and copies those bytes back out unchanged unless a
 * member was set or the stored schema differs.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using Model;
namespace ZeroFormatter
{
    namespace DynamicObjectSegments
    {
        namespace Model
        {
            /// <summary>
            /// Formatter for Stage_Area_BaseList, whose single serialized member, DataList, sits at
            /// index 0.
            /// </summary>
            public class Stage_Area_BaseListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Stage_Area_BaseList>
                        where TTypeResolver : ITypeResolver, new()
            {
        
                public Stage_Area_BaseListFormatter()
                {
                }
                /// <summary>
                /// Returning null marks the encoding as variable-length, because the list's byte
                /// size depends on its contents.
                /// </summary>
                public override int? GetLength()
                {
                    return null;
                }
                public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_Area_BaseList value)
                {
                    // A value that was produced by Deserialize is already a segment, so it
                    // serializes itself and can reuse its original bytes when nothing changed.
                    var targetSegment = value as IZeroFormatterSegment;
                    if (targetSegment != null)
                    {
                        return (targetSegment.Serialize(ref bytes, offset));
                    }
                    // Null is encoded as a size of -1 with no body, so it costs exactly 4 bytes;
                    // Deserialize checks for this marker.
                    if (value == null)
                    {
                        BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }
                    var startOffset = offset;
                    // For one member this reserves 4 + 4 + 4 = 12 header bytes, so the DataList
                    // bytes start at startOffset + 12.
                    offset += 4 + 4 + 4 * 1; // fixed(i, address, size) * count
                    // Index 0 selects the offset slot this member's position is recorded in, and
                    // the call returns the bytes it wrote so offset keeps advancing.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Area_Base>>(ref bytes, startOffset, offset, 0, value.DataList);
                    // The last argument is the highest member index (0 here), which the segment
                    // constructor later reads back from startOffset + 4; the return value is the
                    // total length written.
                    return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
                }
                /// <summary>
                /// Only the 4-byte size prefix is read here; the member bytes stay encoded inside
                /// the returned segment.
                /// </summary>
                public override global::Model.Stage_Area_BaseList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
                {
                    byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
                    if (byteSize == -1)
                    {
                        // byteSize is overwritten from -1 to 4 so the caller moves past just the
                        // null marker.
                        byteSize = 4;
                        return null;
                    }
                    // The segment receives the caller's tracker and a view of exactly byteSize
                    // bytes starting at offset, including the header.
                    return new global::ZeroFormatter.DynamicObjectSegments.Model.Stage_Area_BaseListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
                }
            }
            /// <summary>
            /// Deserialized form of Stage_Area_BaseList that reads DataList from the original bytes
            /// and writes it back through the same header layout.
            /// </summary>
            public class Stage_Area_BaseListObjectSegment<TTypeResolver> : global::Model.Stage_Area_BaseList, IZeroFormatterSegment
                        where TTypeResolver : ITypeResolver, new()
            {
        
                /// <summary>
                /// One entry per member index; 0 for index 0, the same 0 this type passes as its
                /// own last index to CreateExtraFixedBytes.
                /// </summary>
                static readonly int[] __elementSizes = new int[1] {0};
                readonly ArraySegment<byte> __originalBytes;
                readonly DirtyTracker __tracker;
                /// <summary>
                /// Highest member index recorded in the incoming bytes, which can differ from this
                /// type's own last index of 0.
                /// </summary>
                readonly int __binaryLastIndex;
                /// <summary>
                /// Serialize forces a full rewrite whenever this is non-null, instead of copying
                /// the original bytes.
                /// </summary>
                readonly byte[] __extraFixedBytes;
                /// <summary>
                /// Holds DataList's bytes and the value decoded from them, so reads and assignments
                /// go through one shared cache tied to the tracker.
                /// </summary>
                CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Area_Base>> _DataList;
                public Stage_Area_BaseListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
                {
                    var bytes = originalBytes.Array;
                    this.__originalBytes = originalBytes;
                    // A child tracker gives this segment its own dirty flag; the parameter is
                    // reassigned too, so any later use of dirtyTracker refers to the child.
                    this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
                    // The last index lives 4 bytes after the size prefix, where WriteSize stores
                    // it.
                    this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                    // Compares the stored last index with this type's last index of 0 using the
                    // per-index sizes.
                    this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
                    // Passing the stored last index to GetSegment lets it locate index 0's bytes
                    // through the header in the original buffer.
                    this._DataList = new CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Area_Base>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
                }
                /// <summary>
                /// Overrides the model property so reads and writes go through the cache segment
                /// rather than a plain field.
                /// </summary>
                public override System.Collections.Generic.List<global::Model.Stage_Area_Base> DataList
                {
                    get
                    {
                        return this._DataList.Value;
                    }
                    set
                    {
                        this._DataList.Value = value;
                    }
                }
                /// <summary>
                /// Reports whether the original bytes can still be reused, which holds only while
                /// nothing has marked the tracker dirty.
                /// </summary>
                public bool CanDirectCopy()
                {
                    return !__tracker.IsDirty;
                }
                /// <summary>
                /// Exposes the exact byte range this segment was built from, header included.
                /// </summary>
                public ArraySegment<byte> GetBufferReference()
                {
                    return __originalBytes;
                }
                /// <summary>
                /// Returns the number of bytes written at offset, either from a fresh rewrite or
                /// from a raw copy.
                /// </summary>
                public int Serialize(ref byte[] targetBytes, int offset)
                {
                    // A rewrite is needed when the stored layout needs extra fixed bytes or when a
                    // change has marked the tracker dirty.
                    if (__extraFixedBytes != null || __tracker.IsDirty)
                    {
                        var startOffset = offset;
                        offset += 4 + 4 + 4 * 1; // fixed(i, address, size) * count
                        // The cache segment is passed by ref and serialized at index 0, writing
                        // the current value whether it came from the original bytes or an
                        // assignment.
                        offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Stage_Area_Base>>(ref targetBytes, startOffset, offset, 0, ref _DataList);
                        return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
                    }
                    else
                    {
                        var bytes = __originalBytes;
                        // Unchanged data is copied byte-for-byte from the original range, which
                        // skips decoding DataList entirely.
                        return ObjectSegmentHelper.DirectCopyAll(bytes, ref targetBytes, offset);
                    }
                }
            }
            /// <summary>
            /// Formatter for Stage_Base_Info, whose 40 members occupy indices 0 through 39 in the
            /// fixed order written below.
            /// </summary>
            public class Stage_Base_InfoFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Stage_Base_Info>
                        where TTypeResolver : ITypeResolver, new()
            {
        
                public Stage_Base_InfoFormatter()
                {
                }
                public override int? GetLength()
                {
                    return null;
                }
                /// <summary>
                /// Follows the same segment, null and header steps as the list formatter, but with
                /// 40 offset slots.
                /// </summary>
                public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_Base_Info value)
                {
                    var targetSegment = value as IZeroFormatterSegment;
                    if (targetSegment != null)
                    {
                        return (targetSegment.Serialize(ref bytes, offset));
                    }
                    if (value == null)
                    {
                        BinaryUtil.WriteInt32(ref bytes, offset, -1);
                        return 4;
                    }
                    var startOffset = offset;
                    // For 40 members the header is 4 + 4 + 4 * 40 = 168 bytes, so index 0's data
                    // begins at startOffset + 168.
                    offset += 4 + 4 + 4 * 40; // fixed(i, address, size) * count
                    // Each index number picks the offset slot its member uses, so renumbering or
                    // reordering these calls changes the binary layout that readers expect.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Stage_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Stage_Next);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Before_Stage);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Area_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Area_Front_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Area_Stage_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 6, value.Stage_Type_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 7, value.Battle_Mode_Type_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 8, value.Stage_Time);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 9, value.Play_Token_Cost);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 10, value.Play_Fail_Token_Cost);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 11, value.Area_Stage_Monser_Idx);
                    // String members are mixed in among the int members, so the data section's
                    // length varies with their contents.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 12, value.Stage_Frame_Resource);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 13, value.Play_Time_Star3);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 14, value.Play_Time_Star2);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 15, value.Map_Bundle_Name);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 16, value.Stage_Map_Resource_Num);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 17, value.BG_Resource);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 18, value.Bg_Bundle_Name);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 19, value.Stage_Title_Name_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 20, value.Stage_Description_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 21, value.Stage_Bgm_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 22, value.Escort_Npc);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 23, value.Stage_Enemy_Buff);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 24, value.Clear_Type_Idx1);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 25, value.Clear_Type_StarVal1);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 26, value.Clear_Type_Idx2);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 27, value.Clear_Type_StarVal2);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 28, value.Clear_Type_Idx3);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 29, value.Clear_Type_StarVal3);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 30, value.Recommend_Combatpw);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 31, value.Element);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 32, value.Hero_Entry_Num);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 33, value.Story_Hero_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 34, value.Not_Entry_Hero_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 35, value.Screen_Weather_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 36, value.Screen_Weather_Eff_Start_Wave);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 37, value.MainScenario_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 38, value.SubScenario_Idx);
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 39, value.Recommend_Level);
                    // 39 is recorded as the last member index, matching the 40 slots reserved
                    // above.
                    return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 39);
                }
                /// <summary>
                /// Same size-prefix and -1 null handling as the list formatter's Deserialize.
                /// </summary>
                public override global::Model.Stage_Base_Info Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
                {
                    byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
                    if (byteSize == -1)
                    {
                        byteSize = 4;
                        return null;
                    }
                    // The returned object is built over exactly byteSize bytes starting at offset,
                    // with the caller's tracker.
                    return new global::ZeroFormatter.DynamicObjectSegments.Model.Stage_Base_InfoObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
                }
            }
        } // Model
    } // DynamicObjectSegments
} // ZeroFormatter
