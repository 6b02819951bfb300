/*
 * Converts Equip_Awaken_Table objects, sixteen properties at indices 0 to 15, to and from a record
 * made of total size, last index, an offset table and the values. Serialize writes plain objects
 * one property at a time and lets already-deserialized segments write themselves. Deserialize
 * returns an Equip_Awaken_TableObjectSegment over the record's bytes, or null for a -1 size.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Equip_Awaken_TableFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Equip_Awaken_Table>
         where TTypeResolver : ITypeResolver, new()
    {

        public Equip_Awaken_TableFormatter()
        {
        }

        /// <summary>
        /// Null: no fixed length is reported.
        /// </summary>
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Equip_Awaken_Table value)
        {

            // Segments serialize themselves. A null value continues to the null check.
            var proxy = value as IZeroFormatterSegment;
            if (proxy != null)
            {
                return proxy.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is stored as size -1, using 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;

            // 4 + 4 + 4 * 16 = 72 header bytes: size, last index 15 and one offset slot per
            // property. The slots are filled as each value is written.
            offset += 4 + 4 + 4 * (15 + 1); // size, last-index, property offsets
            // Indices 0 to 15 set the binary order. Changing one shifts which slot data already
            // written is read from.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Awaken_Index);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Hero_Element_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Hero_Role_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 3, value.SubType_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 4, value.Item_Parts_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 5, value.Awaken_Step);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 6, value.Demand_Awaken_Stone_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 7, value.Demand_Awaken_Stone_Count);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 8, value.Cost_Gold);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 9, value.Demand_Key_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 10, value.Demand_Key_Item_Count);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 11, value.Stat_Type1);
            // Indices 12 and 14 are Single; every other property is Int32.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Single>(ref bytes, startOffset, offset, 12, value.Stat_Value1);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 13, value.Stat_Type2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Single>(ref bytes, startOffset, offset, 14, value.Stat_Value2);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 15, value.Power_Value);
            // Writes total size and last index 15, so readers see sixteen slots.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 15);

        }

        public override global::Model.Equip_Awaken_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {

            // -1 marks null, with 4 bytes consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps byteSize bytes from offset without decoding the values.
            return new Equip_Awaken_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
