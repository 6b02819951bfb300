/*
 * Exposes the two int properties of Underdungeon_Time_initialize straight from its encoded bytes,
 * with no cache. Each getter and setter passes its property index to ObjectSegmentHelper, together
 * with the buffer, the stored last index, the extra fixed bytes and the tracker. Serialize copies
 * the original bytes when it can; otherwise it writes both ints again at indexes 0 and 1 behind a
 * 16-byte header.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
	/// <summary>   Obj segment. </summary>

	public class Underdungeon_Time_initializeObjectSegment<TTypeResolver> : global::Model.Underdungeon_Time_initialize, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		readonly System.ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		readonly byte[] __extraFixedBytes;

		/// <summary>
		/// Both properties are 4-byte ints, so each index has a fixed width of 4.
		/// </summary>
		static readonly int[] __elementSizes = new int[] { 4, 4 };

		
		public Underdungeon_Time_initializeObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes) 
		{
			var __tempBytes = originalBytes.Array;
			this.__originalBytes = originalBytes;
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __tempBytes, originalBytes.Offset + 4);
			// The 1 is this type's highest property index, passed alongside the highest index
			// actually found in the bytes.
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 1, __elementSizes);

		}

		/// <summary>
		/// Index 0 in both accessors must match the index that Serialize and the formatter use for
		/// Teamlevel.
		/// </summary>
		public override System.Int32 Teamlevel { get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);} set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }
		public override System.Int32 CoolTime_Down { get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);} set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); } }

		public bool CanDirectCopy() => !__tracker.IsDirty;
		public System.ArraySegment<byte> GetBufferReference() { return __originalBytes; }

		public int Serialize(ref byte[] targetBytes, int offset)
		{
			// Re-encoding happens when the tracker reports edits or extra fixed bytes exist;
			// otherwise the original range is copied unchanged.
			if (this.__extraFixedBytes != null || __tracker.IsDirty)
			{
				var startOffset = offset;
				offset += 4 + 4 + 8;// size(int) + tail(int) + (headerlength(int) + indexlength * 4)

				// Property Count = 2
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 1);
			}
			else
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}
}
