/*
 * Converts a Model.Hero_A_Skill_BaseList, whose single member DataList sits at index 0, to and
 * from a binary object layout. A fresh object is written as a 12-byte header followed by the
 * encoded list. Reading returns an object segment that keeps a reference to the source bytes. When
 * that segment is written again it copies those bytes unchanged, unless its child DirtyTracker is
 * dirty or extra fixed bytes exist.
 */
using System;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Hero_A_Skill_BaseListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Hero_A_Skill_BaseList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Hero_A_Skill_BaseListFormatter()
        {
        }

        public override int? GetLength() => null;

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_A_Skill_BaseList value)
        {
            // Checked before null so that an instance produced by Deserialize writes itself and
            // can copy its original bytes when unchanged.
            var dirtyTrackable = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (dirtyTrackable != null)
            {
                return dirtyTrackable.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A size of -1 marks null, and Deserialize tests for exactly this value.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
                    // Reserves the header: a 4-byte total size, a 4-byte last index and one 4-byte
                    // slot for each index from 0 to 0, so 4 + 4 + 4 = 12.
                    offset += 12;
                    // Index 0 must match the index the segment's constructor passes to GetSegment.
                    offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Hero_A_Skill_Base>>(ref bytes, startOffset, offset, 0, value.DataList);

            // Last index 0 matches the single member, and the result is the byte count that
            // Serialize returns.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Hero_A_Skill_BaseList Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps byteSize bytes from offset without copying them, so the result stays tied to
            // this array.
            return new Hero_A_Skill_BaseListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Hero_A_Skill_BaseListObjectSegment<TTypeResolver> : global::Model.Hero_A_Skill_BaseList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Hero_A_Skill_Base>> _DataList;

        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;

        readonly byte[] __extraFixedBytes;

        static readonly int[] __elementSizes = new int[1];

        public Hero_A_Skill_BaseListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker is what Serialize's dirty test reads, and it is also shared with
            // the DataList cache.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Reads the last index stored at offset 4 of the object, right after the total size.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Hero_A_Skill_Base>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));

        }

        public override global::System.Collections.Generic.List<global::Model.Hero_A_Skill_Base> DataList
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

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds with the same 12-byte header as the formatter when extra fixed bytes exist
            // or the tracker is dirty.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 12;
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Hero_A_Skill_Base>>(ref targetBytes, startOffset, offset, 0, ref _DataList);

                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Otherwise the stored bytes are copied as they are.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
