/*
 * Converts Guild_EmblemList to and from a ZeroFormatter object layout whose only member, DataList
 * at index 0, is a List of Guild_Emblem. The formatter writes plain objects and wraps incoming
 * bytes in Guild_EmblemListObjectSegment. That segment exposes DataList through a cache and copies
 * its original bytes on reserialization unless a rebuild is needed.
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

	public class Guild_EmblemListFormatter<TTypeResolver> : Formatter<TTypeResolver, Guild_EmblemList>
		where TTypeResolver : ITypeResolver, new()
	{
		public Guild_EmblemListFormatter()
		{
		}

		public override int? GetLength()
		{
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, Guild_EmblemList value)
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
			// 12 = 4 bytes of size + 4 bytes of last index + one 4-byte offset slot for index 0.
			offset += 12;

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, List<Guild_Emblem>>(ref bytes, startOffset, offset, 0, value.DataList); // List<Guild_Emblem>

			// The last index passed here is 0, because the list is the only member.
			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
		}

		public override Guild_EmblemList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
			// A -1 size stands for a null list object, which takes up 4 bytes.
			if (byteSize == -1)
			{
				byteSize = 4;
				return null;
			}
			return new Guild_EmblemListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
		}
	}

	public class Guild_EmblemListObjectSegment<TTypeResolver>
		: Guild_EmblemList, IZeroFormatterSegment
		where TTypeResolver : ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 0 };

		readonly ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		readonly byte[] __extraFixedBytes;
		ZeroFormatter.Segments.CacheSegment<TTypeResolver, List<Guild_Emblem>> _DataList;
		public Guild_EmblemListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
		{
			var bytes = originalBytes.Array; // guaranteed not to be replaced.

			this.__originalBytes = originalBytes;
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			// The last index comes from the 4 bytes that follow the size field.
			this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
			// The list has no fixed size, so its element size is 0. This type's last index, 0, is
			// compared by the helper against the stored value.
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

			// The list is reached only through this cache, which shares the child tracker, so
			// setting DataList marks this object for a rebuild.
			_DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, List<Guild_Emblem>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
		}

		public override List<Guild_Emblem> DataList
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
			// A rebuild keeps the 12-byte header and writes the list at index 0 from its cache
			// segment.
			if (__extraFixedBytes != null || this.__tracker.IsDirty)
			{
				var startOffset = offset;
				offset += 12;

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, List<Guild_Emblem>>(ref targetBytes, startOffset, offset, 0, ref _DataList); // List<Guild_Emblem>


				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
			}
			else
			{
				// An unchanged object is copied byte for byte from the original slice.
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}
}
