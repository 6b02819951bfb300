using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_BaseFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Base>
        where TTypeResolver : ITypeResolver, new()
    {
        public Guild_BaseFormatter()
        {

        }
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Base value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            offset += 4 * 2 + 4 + (4 * 7);

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 0, value.Guild_Level);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 1, value.Need_Guild_Contribution);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 2, value.Guild_Member_Count);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 3, value.Guild_Sub_Master);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 4, value.Honorary_Guild_Member);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 5, value.Elite_Guild_Member_Point);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 6, value.LevelEff_GcBonus);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 7, value.LevelEff_ExpBonus);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 7);
        }

        public override global::Model.Guild_Base Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Guild_BaseObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Guild_BaseObjectSegment<TTypeResolver> : global::Model.Guild_Base, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Guild_BaseObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            // readonly info
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 7, __elementSizes);
        }

        public override System.Int32 Guild_Level
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override System.Int32 Need_Guild_Contribution
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override System.Int32 Guild_Member_Count
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override System.Int32 Guild_Sub_Master
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override System.Int32 Honorary_Guild_Member
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override System.Int32 Elite_Guild_Member_Point
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override System.Int32 LevelEff_GcBonus
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override System.Int32 LevelEff_ExpBonus
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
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
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            offset += 4 * 2 + 4 + (4 * 7);

            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 5, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 6, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 7, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

            return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 7);
        }

        private static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4 };
    }

    public class Guild_BaseListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_BaseList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Guild_BaseListFormatter()
        {

        }
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_BaseList value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            offset += 4 * 2 + 4 + (4 * 0);

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Base>>(ref bytes, startOffset, offset, 0, value.DataList);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Guild_BaseList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Guild_BaseListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Guild_BaseListObjectSegment<TTypeResolver> : global::Model.Guild_BaseList, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Base>> _DataList;

        public Guild_BaseListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            // readonly info
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

            this._DataList = new CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Base>>(this.__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, this.__tracker));
        }

        public override System.Collections.Generic.List<global::Model.Guild_Base> DataList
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
            if (__extraFixedBytes == null && !__tracker.IsDirty)
            {
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }

            var startOffset = offset;
            offset += 4 * 2 + 4 + (4 * 0);

            offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Base>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);

            return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
        }

        private static readonly int[] __elementSizes = new int[] { 0 };
    }
}
