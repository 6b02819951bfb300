/*
 * Converts Guild_Emblem objects to and from ZeroFormatter's binary object layout, which has six
 * indexed members: Int32 values at indexes 0, 2 and 4 and strings at 1, 3 and 5. For a plain
 * object, Guild_EmblemFormatter.Serialize writes a header and then each member. Deserialize copies
 * no fields. It wraps the byte range in a Guild_EmblemObjectSegment that reads members when they
 * are asked for. The formatter and the segment must give each member the same index, because the
 * segment's getters look values up by that index. A segment that is written out again copies its
 * original bytes, unless it was changed or needs extra fixed bytes; in those cases it rebuilds the
 * layout.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
	using System;
	using ZeroFormatter;
	using ZeroFormatter.Internal;
	using ZeroFormatter.Formatters;
	using ZeroFormatter.Segments;
	using global::Model;

	public class Guild_EmblemFormatter<TTypeResolver> : Formatter<TTypeResolver, Guild_Emblem>
		where TTypeResolver : ITypeResolver, new()
	{
		public Guild_EmblemFormatter()
		{
		}

		public override int? GetLength()
		{
			// The length is not fixed, because the string members make the size differ from value
			// to value, so only the count that Serialize returns gives the size.
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, Guild_Emblem value)
		{
			// A value produced by Deserialize is a segment and writes itself, so an unchanged one
			// can copy its original bytes instead of being encoded again.
			var zeroFormatterSegment = value as IZeroFormatterSegment;
			if (zeroFormatterSegment != null)
			{
				return zeroFormatterSegment.Serialize(ref bytes, offset);
			}

			// Null is written as a bare -1 size with no header. Deserialize turns a -1 size back
			// into null and reports 4 bytes consumed.
			if (value == null)
			{
				BinaryUtil.WriteInt32(ref bytes, offset, -1);
				return 4;
			}
			var startOffset = offset;
			// Reserves the header before any member is written: 32 = 4 bytes of total size + 4
			// bytes of last index + one 4-byte slot for each of the 6 indexes 0 to 5.
			offset += 32;

			// Each call writes one member at the running offset and returns its length, so members
			// go out in index order. The index argument must match the one the segment reads that
			// member with.
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 0, value.Color_Idx); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, String>(ref bytes, startOffset, offset, 1, value.Color_Code); // String

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 2, value.Emblem_Idx); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, String>(ref bytes, startOffset, offset, 3, value.Emblem_Resouce); // String

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 4, value.Bg_Idx); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, String>(ref bytes, startOffset, offset, 5, value.Bg_Resouce); // String

			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
		}

		public override Guild_Emblem Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
			if (byteSize == -1)
			{
				byteSize = 4;
				return null;
			}
			// The ArraySegment refers to the caller's array without copying it, so that array
			// backs the returned object's members.
			return new Guild_EmblemObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
		}
	}

	public class Guild_EmblemObjectSegment<TTypeResolver>
		: Guild_Emblem, IZeroFormatterSegment
		where TTypeResolver : ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 4, 0, 4, 0, 4, 0 };

		readonly ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		readonly byte[] __extraFixedBytes;
		ZeroFormatter.Segments.CacheSegment<TTypeResolver, String> _Color_Code;
		ZeroFormatter.Segments.CacheSegment<TTypeResolver, String> _Emblem_Resouce;
		ZeroFormatter.Segments.CacheSegment<TTypeResolver, String> _Bg_Resouce;
		public Guild_EmblemObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
		{
			var bytes = originalBytes.Array; // guaranteed not to be replaced.

			this.__originalBytes = originalBytes;
			// Creates a child tracker for this object, and the same instance goes to every cache
			// segment and fixed-property call, so a change to any member is recorded in one place.
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			// Reads the last member index stored in the data, from the 4 bytes after the size, and
			// every member lookup is given this value.
			this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
			// The element sizes give 4 for each Int32 index and 0 for each string index. A
			// non-null result forces Serialize to rebuild the layout instead of copying.
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 5, __elementSizes);

			// Each string member gets a cache segment over its stored slice at construction, and
			// the string getters and setters go through that cache.
			_Color_Code = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
			_Emblem_Resouce = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
			_Bg_Resouce = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, __tracker));
		}

		public override Int32 Color_Idx
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public override String Color_Code
		{
			get
			{
				return this._Color_Code.Value;
			}
			set
			{
				this._Color_Code.Value = value;
			}
		}

		public override Int32 Emblem_Idx
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public override String Emblem_Resouce
		{
			get
			{
				return this._Emblem_Resouce.Value;
			}
			set
			{
				this._Emblem_Resouce.Value = value;
			}
		}

		public override Int32 Bg_Idx
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public override String Bg_Resouce
		{
			get
			{
				return this._Bg_Resouce.Value;
			}
			set
			{
				this._Bg_Resouce.Value = value;
			}
		}

		public bool CanDirectCopy()
		{
			// Checks only the tracker, while Serialize also rebuilds when __extraFixedBytes is
			// non-null.
			return !__tracker.IsDirty;
		}

		public ArraySegment<byte> GetBufferReference()
		{
			return __originalBytes;
		}

		public int Serialize(ref byte[] targetBytes, int offset)
		{
			// The rebuild uses the same 32-byte header and indexes 0 to 5 as the formatter's
			// Serialize. It takes the Int32 values through the fixed-length helper and the strings
			// from their caches.
			if (__extraFixedBytes != null || this.__tracker.IsDirty)
			{
				var startOffset = offset;
				offset += 32;

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, String>(ref targetBytes, startOffset, offset, 1, ref _Color_Code); // String

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, String>(ref targetBytes, startOffset, offset, 3, ref _Emblem_Resouce); // String

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, String>(ref targetBytes, startOffset, offset, 5, ref _Bg_Resouce); // String


				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 5);
			}
			else
			{
				// Otherwise the original slice is copied as it is, including its stored size and
				// last index.
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}
}
