/*
 * Encodes a Vip_Table as 29 int properties at indexes 0 through 28, written in ascending order
 * after a header. Decoding wraps the stored bytes in Vip_TableObjectSegment instead of reading
 * fields up front. A value that is already a segment serializes itself, and null becomes a 4-byte
 * -1 marker. Each property's index is its position in the binary, so reordering these calls
 * changes the layout that stored data was written with.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
	/// <summary>   Formatter. </summary>

	public class Vip_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Vip_Table> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		public override int? GetLength()
		{
			// Null tells callers that the size is not fixed for this type, even though every field
			// here is an int.
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Vip_Table value)
		{
			// Deserialized instances take this path and handle their own encoding.
			var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
			{

				if (segment != null)
				{
					return segment.Serialize(ref bytes, offset);
				}

				if (value == null)
				{
					// Only the -1 marker is written, so 4 bytes are consumed and no header
					// follows.
					ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
					return 4;
				}
			}

			// Kept so that each helper and WriteSize know where this object's header begins.
			var startOffset = offset;

			// 29 property indexes give 4 + 4 + 29 × 4 = 124 header bytes; with a 30th property the
			// third term would become 120.
			offset += 4 + 4 + 116;// size(int) + tail(int) + (headerlength(int) + indexlength * 4)

			// Property Count = 29

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Vip_Level);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Jewel_Charge_Accumulate);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 2, value.Daily_MoppingUp_Ticket);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 3, value.Daily_Meat_Buy_Number);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 4, value.Daily_Gold_Buy_Number);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 5, value.Daily_Meat_Max_Value);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 6, value.DailyDungeonTicket_Buy_Number);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 7, value.Daily_ArenaTicket_Buy_Number);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 8, value.Daily_Survival_Reset_Number);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 9, value.SkillPoint_BaseMax_Number);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 10, value.Daily_SkillPoint_Buy_Number);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 11, value.Shop_Refresh_Count);
			// The sequence continues from index 12; each index must be unique and below the 29
			// slots reserved in the header.
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 12, value.IsVip_Reword1_Idx);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 13, value.IsVip_Reword1_Value);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 14, value.IsVip_Reword2_Idx);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 15, value.IsVip_Reword2_Value);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 16, value.IsVip_Reword3_Idx);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 17, value.IsVip_Reword3_Value);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 18, value.IsVip_Reword4_Idx);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 19, value.IsVip_Reword4_Value);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 20, value.IsVIP_Reword_Jam);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 21, value.IsVIP_Reword_Gold);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 22, value.IsVip_Package_Goods);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 23, value.IsVip_Package_Cost);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 24, value.IsVip_Package_Discount_Rate);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 25, value.IsVip_Package_Oroginal_Cost);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 26, value.Hero_Dungeon_EnterCount_Buy_Value);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 27, value.Underdungeon_Cleanup_Time_Decr);
			// Index 28 is the last one and must match the last index passed to WriteSize below.
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 28, value.World_Boss_Ticket_Buy_Number);

			// The value returned here is what Serialize reports as the bytes written for the whole
			// object.
			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 28);
		}

		public override global::Model.Vip_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// The first int is the object's total size; -1 marks null, and byteSize becomes 4 so
			// the caller skips exactly the marker.
			byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset); if (byteSize == -1) { byteSize = 4; return null; }
			// The ArraySegment refers to the caller's array rather than a copy, so the returned
			// object reads its fields from those bytes later.
			return new Vip_TableObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
		}
	}
}
