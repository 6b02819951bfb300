/*
 * Converts an Underdungeon_MonsterGroupList to ZeroFormatter's object layout and back, with its
 * single DataList property at index 0. Serialize writes a header and then the list. Deserialize
 * does not decode any field; it hands the byte range to
 * Underdungeon_MonsterGroupListObjectSegment, which reads the list on demand.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
	/// <summary>   Formatter. </summary>

	public class Underdungeon_MonsterGroupListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Underdungeon_MonsterGroupList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		public override int? GetLength()
		{
			// Null means the encoded size depends on the list contents, so callers cannot reserve
			// a fixed width for it.
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_MonsterGroupList value)
		{
			// A value that came from Deserialize is already a segment and encodes itself, which
			// can mean copying its source bytes unchanged.
			var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
			{

				if (segment != null)
				{
					return segment.Serialize(ref bytes, offset);
				}

				if (value == null)
				{
					ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
					return 4;
				}
			}

			var startOffset = offset;

			// One property index gives 4 + 4 + 1 × 4 = 12 header bytes before the list data.
			offset += 4 + 4 + 4;// size(int) + tail(int) + (headerlength(int) + indexlength * 4)

			// Property Count = 1

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_MonsterGroup>>(ref bytes, startOffset, offset, 0, value.DataList);

			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
		}

		public override global::Model.Underdungeon_MonsterGroupList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset); if (byteSize == -1) { byteSize = 4; return null; }
			return new Underdungeon_MonsterGroupListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
		}
	}
}
