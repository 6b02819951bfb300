/*
 * Encodes an Underdungeon_Time_initializeList, whose only property is DataList at index 0.
 * Decoding wraps the bytes in Underdungeon_Time_initializeListObjectSegment without reading the
 * list yet.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
	/// <summary>   Formatter. </summary>

	public class Underdungeon_Time_initializeListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Underdungeon_Time_initializeList> where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		public override int? GetLength()
		{
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_Time_initializeList value)
		{
			var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
			{

				if (segment != null)
				{
					// Delegating keeps re-saving an unmodified deserialized object cheap, because
					// its own Serialize can copy the original bytes as they are.
					return segment.Serialize(ref bytes, offset);
				}

				if (value == null)
				{
					ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
					return 4;
				}
			}

			var startOffset = offset;

			offset += 4 + 4 + 4;// size(int) + tail(int) + (headerlength(int) + indexlength * 4)

			// Property Count = 1

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Time_initialize>>(ref bytes, startOffset, offset, 0, value.DataList);

			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
		}

		public override global::Model.Underdungeon_Time_initializeList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// A stored size of -1 is the null marker; byteSize is reset to 4 so the caller
			// advances past the marker only.
			byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset); if (byteSize == -1) { byteSize = 4; return null; }
			return new Underdungeon_Time_initializeListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
		}
	}
}
