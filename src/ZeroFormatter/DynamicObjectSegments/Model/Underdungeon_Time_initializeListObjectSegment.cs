/*
 * Gives an Underdungeon_Time_initializeList view over its encoded bytes, in which DataList is
 * decoded through a CacheSegment at index 0. The constructor stores the byte range, a child
 * tracker, the stored last index and any extra fixed bytes. At Serialize time that state decides
 * whether the original bytes are copied whole or the object is re-encoded.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
	/// <summary>   Obj segment. </summary>

	public class Underdungeon_Time_initializeListObjectSegment<TTypeResolver> : global::Model.Underdungeon_Time_initializeList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		readonly System.ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		/// <summary>
		/// Non-null only when CreateExtraFixedBytes returns a buffer for the stored index and
		/// sizes; if it is present, Serialize always re-encodes.
		/// </summary>
		readonly byte[] __extraFixedBytes;

		static readonly int[] __elementSizes = new int[] { 0 };

		ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Time_initialize>> _DataList; // 0
		
		public Underdungeon_Time_initializeListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes) 
		{
			var __tempBytes = originalBytes.Array;
			this.__originalBytes = originalBytes;
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __tempBytes, originalBytes.Offset + 4);
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

			// GetSegment receives the stored range, index 0 and the stored last index, and the
			// cache shares this object's tracker.
			_DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Time_initialize>>(this.__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0 , this.__binaryLastIndex, this.__tracker));
		}

		public override System.Collections.Generic.List<global::Model.Underdungeon_Time_initialize> DataList { get { return _DataList.Value; } set { _DataList.Value = value; } }

		/// <summary>
		/// Reports only whether the tracker is clean; before copying, Serialize also requires
		/// __extraFixedBytes to be null.
		/// </summary>
		public bool CanDirectCopy() => !__tracker.IsDirty;
		public System.ArraySegment<byte> GetBufferReference() { return __originalBytes; }

		public int Serialize(ref byte[] targetBytes, int offset)
		{
			if (this.__extraFixedBytes != null || __tracker.IsDirty)
			{
				var startOffset = offset;
				offset += 4 + 4 + 4;// size(int) + tail(int) + (headerlength(int) + indexlength * 4)

				// Property Count = 1

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_Time_initialize>>(ref targetBytes, startOffset, offset, 0, ref _DataList);

				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
			}
			else
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}
}
