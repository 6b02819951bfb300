/*
 * Presents a byte range as an Underdungeon_EnemyList that has one member, DataList, at index 0.
 * The constructor reads the last member index from the header and creates a child dirty tracker
 * and a cache segment over the DataList bytes. Every later call uses these fields. Serialize
 * either copies the original bytes unchanged or rebuilds the header and DataList, depending on the
 * tracker and __extraFixedBytes.
 */
using System;
using System.Collections.Generic;

namespace ZeroFormatter
{
    namespace DynamicObjectSegments
    {
        namespace Model
        {
            public class Underdungeon_EnemyListObjectSegment<TTypeResolver> : global::Model.Underdungeon_EnemyList, ZeroFormatter.Segments.IZeroFormatterSegment
                 where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
            {
                /// <summary>
                /// These are the bytes this object was built from: GetBufferReference returns them
                /// as they are, and Serialize copies them whole when nothing has changed.
                /// </summary>
                readonly System.ArraySegment<byte> __originalBytes;
                readonly DirtyTracker __tracker;
                readonly int __binaryLastIndex;
                readonly byte[] __extraFixedBytes;

                ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Enemy>> _DataList;
                public Underdungeon_EnemyListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
                {
                    var bytes = originalBytes.Array;
                    this.__originalBytes = originalBytes;
                    // The child tracker is both stored and handed to the cache segment, so
                    // CanDirectCopy and Serialize check the same tracker the segment was given.
                    dirtyTracker = dirtyTracker.CreateChild();
                    this.__tracker = dirtyTracker;
                    // The Int32 four bytes into the segment is the last member index; it bounds
                    // both the extra-bytes check and the DataList lookup.
                    this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
                    this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
                    this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Enemy>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
                }

                public override System.Collections.Generic.List<global::Model.Underdungeon_Enemy> DataList { get { return _DataList.Value; } set { _DataList.Value = value; } }

                /// <summary>
                /// This field is static, so it is set before the constructor reads it, even though
                /// it is declared later.
                /// </summary>
                static readonly int[] __elementSizes = new int[] { 0 };

                public bool CanDirectCopy()
                {
                    return !__tracker.IsDirty;
                }
                public System.ArraySegment<byte> GetBufferReference()
                {
                    return __originalBytes;
                }
                public int Serialize(ref byte[] targetBytes, int offset)
                {
                    if (__extraFixedBytes != null || __tracker.IsDirty)
                    {
                        var __startOffset = offset;
                        {
                            // This reserves header room before the member data: 12 = 8 + 4 × (last
                            // index 0 + 1). The 176 in the formatter below fits the same pattern
                            // with last index 41.
                            var _size = 12;
                            offset += _size;
                        }
                        offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Enemy>>(ref targetBytes, __startOffset, offset, 0, ref this._DataList);
                        return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
                    }
                    else
                    {
                        return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
                    }
                }
            }
        }

    }

}
