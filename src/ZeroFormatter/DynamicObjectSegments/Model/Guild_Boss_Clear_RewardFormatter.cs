using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Guild_Boss_Clear_RewardFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Boss_Clear_Reward>
        where TTypeResolver : ITypeResolver, new()
    {
        public Guild_Boss_Clear_RewardFormatter()
        {

        }
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Boss_Clear_Reward value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            offset += 4 * 2 + 4 + (4 * 9);

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 0, value.Guild_Boss_Clear_Reward_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 1, value.Guild_Boss_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 2, value.Base_Boss_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 3, value.Boss_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 4, value.Reward_Item_Idx_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 5, value.Reward_Item_Count_1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 6, value.Reward_Item_Idx_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 7, value.Reward_Item_Count_2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 8, value.Reward_Item_Idx_3);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 9, value.Reward_Item_Count_3);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 9);
        }

        public override global::Model.Guild_Boss_Clear_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Guild_Boss_Clear_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class Guild_Boss_Clear_RewardObjectSegment<TTypeResolver> : global::Model.Guild_Boss_Clear_Reward, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        public Guild_Boss_Clear_RewardObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;

            // readonly info
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 9, __elementSizes);
        }

        public override System.Int32 Guild_Boss_Clear_Reward_Idx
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
        public override System.Int32 Guild_Boss_Idx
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
        public override System.Int32 Base_Boss_Idx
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
        public override System.Int32 Boss_Type_Idx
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
        public override System.Int32 Reward_Item_Idx_1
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
        public override System.Int32 Reward_Item_Count_1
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
        public override System.Int32 Reward_Item_Idx_2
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
        public override System.Int32 Reward_Item_Count_2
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
        public override System.Int32 Reward_Item_Idx_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override System.Int32 Reward_Item_Count_3
        {
            get
            {
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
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
            offset += 4 * 2 + 4 + (4 * 9);

            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 5, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 6, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 7, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 8, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
            offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 9, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

            return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 9);
        }

        private static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
    }

    public class Guild_Boss_Clear_RewardListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Boss_Clear_RewardList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Guild_Boss_Clear_RewardListFormatter()
        {

        }
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Boss_Clear_RewardList value)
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

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Guild_Boss_Clear_Reward>>(ref bytes, startOffset, offset, 0, value.DataList);

            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        public override global::Model.Guild_Boss_Clear_RewardList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            return new Guild_Boss_Clear_RewardListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
