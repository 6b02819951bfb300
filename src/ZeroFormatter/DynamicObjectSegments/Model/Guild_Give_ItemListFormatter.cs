/*
 * Converts Guild_Give_ItemList to and from a ZeroFormatter object layout whose single member,
 * DataList at index 0, is a List of Guild_Give_Item. Serialize encodes plain objects or defers to
 * a segment's own Serialize. Deserialize wraps the bytes in Guild_Give_ItemListObjectSegment,
 * which reads the list through a cache and reuses its original bytes while nothing forces a
 * rebuild.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
	using System;
	using System.Collections.Generic;
	using ZeroFormatter;
	using ZeroFormatter.Internal;
	using ZeroFormatter.Formatters;
	using ZeroFormatter.Segments;
	using global::Model;

	public class Guild_Give_ItemListFormatter<TTypeResolver> : Formatter<TTypeResolver, Guild_Give_ItemList>
		where TTypeResolver : ITypeResolver, new()
	{
		public Guild_Give_ItemListFormatter()
		{
		}

		public override int? GetLength()
		{
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, Guild_Give_ItemList value)
		{
			var zeroFormatterSegment = value as IZeroFormatterSegment;
			if (zeroFormatterSegment != null)
			{
				return zeroFormatterSegment.Serialize(ref bytes, offset);
			}

			if (value == null)
			{
				BinaryUtil.WriteInt32(ref bytes, offset, -1);
				return 4;
			}
			var startOffset = offset;
			// The header is 12 bytes: the size, the last index and the one offset slot for index
			// 0.
			offset += 12;

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<Guild_Give_Item>>(ref bytes, startOffset, offset, 0, value.DataList); // List<Guild_Give_Item>

			// The last index is 0, the same as the segment passes to its own WriteSize.
			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
		}

		public override Guild_Give_ItemList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
			// A stored size of -1 is read back as null, with 4 bytes consumed.
			if (byteSize == -1)
			{
				byteSize = 4;
				return null;
			}
			// The segment views the caller's array over byteSize bytes and makes no copy.
			return new Guild_Give_ItemListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
		}
	}

	public class Guild_Give_ItemListObjectSegment<TTypeResolver>
		: Guild_Give_ItemList, IZeroFormatterSegment
		where TTypeResolver : ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 0 };

		readonly ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		readonly byte[] __extraFixedBytes;
		ZeroFormatter.Segments.CacheSegment<TTypeResolver, List<Guild_Give_Item>> _DataList;
		public Guild_Give_ItemListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
		{
			var bytes = originalBytes.Array; // guaranteed not to be replaced.

			this.__originalBytes = originalBytes;
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			// Reads the last index recorded in the data, 4 bytes after the start.
			this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
			// The list's element size is 0 because its length varies, and 0 is this type's last
			// index.
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

			// DataList is served from this cache segment, which shares the child tracker, so
			// assigning the list marks the object dirty.
			_DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, List<Guild_Give_Item>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
		}

		public override List<Guild_Give_Item> DataList
		{
			get
			{
				return this._DataList.Value;
			}
			set
			{
				this._DataList.Value = value;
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
			// A rebuild writes a fresh 12-byte header and takes the list from the cache segment at
			// index 0.
			if (__extraFixedBytes != null || this.__tracker.IsDirty)
			{
				var startOffset = offset;
				offset += 12;

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<Guild_Give_Item>>(ref targetBytes, startOffset, offset, 0, ref _DataList); // List<Guild_Give_Item>


				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
			}
			else
			{
				// When nothing changed, the original slice is copied unchanged.
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}
}
