/*
 * Serves an Underdungeon_MonsterGroupList as a lazy view over bytes written by the matching
 * formatter. The constructor records the byte range, a child dirty tracker and the last index
 * stored in the bytes. It then wraps the index-0 data in a CacheSegment, and DataList reads and
 * writes through that cache. Serialize copies the original bytes when the tracker is clean and
 * there are no extra fixed bytes; otherwise it rebuilds the header and re-encodes the list from
 * the cache.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
	/// <summary>   Obj segment. </summary>

	public class Underdungeon_MonsterGroupListObjectSegment<TTypeResolver> : global::Model.Underdungeon_MonsterGroupList, ZeroFormatter.Segments.IZeroFormatterSegment where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		readonly System.ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		readonly byte[] __extraFixedBytes;

		/// <summary>
		/// One entry per property index; the list at index 0 has size 0, unlike the 4-byte int
		/// entries used by fixed-width segments.
		/// </summary>
		static readonly int[] __elementSizes = new int[] { 0 };

		ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_MonsterGroup>> _DataList; // 0
		
		public Underdungeon_MonsterGroupListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes) 
		{
			var __tempBytes = originalBytes.Array;
			this.__originalBytes = originalBytes;
			// The parameter is reassigned as well, so any later use of it in the constructor sees
			// the child tracker rather than the caller's.
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			// The second header int, at offset + 4, holds the highest property index present in
			// the stored bytes.
			this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __tempBytes, originalBytes.Offset + 4);
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);

			_DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_MonsterGroup>>(this.__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0 , this.__binaryLastIndex, this.__tracker));
		}

		public override System.Collections.Generic.List<global::Model.Underdungeon_MonsterGroup> DataList { get { return _DataList.Value; } set { _DataList.Value = value; } }

		public bool CanDirectCopy() => !__tracker.IsDirty;
		public System.ArraySegment<byte> GetBufferReference() { return __originalBytes; }

		public int Serialize(ref byte[] targetBytes, int offset)
		{
			if (this.__extraFixedBytes != null || __tracker.IsDirty)
			{
				var startOffset = offset;
				offset += 4 + 4 + 4;// size(int) + tail(int) + (headerlength(int) + indexlength * 4)

				// Property Count = 1

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Underdungeon_MonsterGroup>>(ref targetBytes, startOffset, offset, 0, ref _DataList);

				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
			}
			else
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}
}
