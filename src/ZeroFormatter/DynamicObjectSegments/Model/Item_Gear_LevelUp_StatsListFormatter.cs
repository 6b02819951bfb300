/*
 * Converts the model's level-up stats list wrapper, whose only member is DataList at index 0, to
 * and from bytes. Serialize defers to an existing segment, or writes -1 for null. Otherwise it
 * writes a header followed by the list. Deserialize returns null for the -1 marker and otherwise
 * wraps the bytes in Item_Gear_LevelUp_StatsListObjectSegment.
 */
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;
using System;
using System.Collections.Generic;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Item_Gear_LevelUp_StatsListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Item_Gear_LevelUp_StatsList>
        where TTypeResolver : ITypeResolver, new()
    {
        public Item_Gear_LevelUp_StatsListFormatter() { }

        public override int? GetLength()
        {
            return new int?();
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Item_Gear_LevelUp_StatsList value)
        {
            IZeroFormatterSegment zeroFormatterSegment = value as IZeroFormatterSegment;
            if (zeroFormatterSegment != null)
                return zeroFormatterSegment.Serialize(ref bytes, offset);
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            int num1 = offset;
            // 12 = 4 bytes of size + 4 bytes of last index + one 4-byte offset for index 0.
            int num2 = offset + 12;
            num2 += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<global::Model.Item_Gear_LevelUp_Stats>>(ref bytes, num1, num2, 0, value.DataList);
            return ObjectSegmentHelper.WriteSize(ref bytes, num1, num2, 0);
        }

        public override global::Model.Item_Gear_LevelUp_StatsList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // A stored size of -1 means the object was null; that case returns null with byteSize
            // set to 4.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }
            return new Item_Gear_LevelUp_StatsListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
