/*
 * Encodes an Underdungeon_Time_initialize as two int properties, Teamlevel at index 0 and
 * CoolTime_Down at index 1. Decoding wraps the bytes in Underdungeon_Time_initializeObjectSegment.
 * A value that is already a segment serializes itself, and null is stored as a -1 size marker.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
	/// <summary>   Formatter. </summary>

	public class Underdungeon_Time_initializeFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Underdungeon_Time_initialize> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		public override int? GetLength()
		{
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_Time_initialize value)
		{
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

			// Two property indexes give 4 + 4 + 2 × 4 = 16 header bytes before the first int.
			offset += 4 + 4 + 8;// size(int) + tail(int) + (headerlength(int) + indexlength * 4)

			// Property Count = 2

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 0, value.Teamlevel);
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.CoolTime_Down);

			// The last argument is the highest property index written, 1 here; the segment later
			// reads this value back from offset + 4.
			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
		}

		public override global::Model.Underdungeon_Time_initialize Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset); if (byteSize == -1) { byteSize = 4; return null; }
			return new Underdungeon_Time_initializeObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
		}
	}
}
