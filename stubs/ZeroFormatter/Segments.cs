// Stand-in for the ZeroFormatter library (not on NuGet): the object layout the generated formatters and object segments write and read.
// An object is [int byte size, -1 for null][int last index][int offset of each field from the object's start][fields in index order].
using System;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;

namespace ZeroFormatter.Segments
{
	public interface IZeroFormatterSegment
	{
		int Serialize(ref byte[] targetBytes, int offset);
	}

	// A field read lazily from its bytes; written back as those bytes until it is read or set.
	public struct CacheSegment<TTypeResolver, T> where TTypeResolver : ITypeResolver, new()
	{
		readonly DirtyTracker _tracker;
		readonly ArraySegment<byte> _originalBytes;
		T _value;
		bool _cached;

		public CacheSegment(DirtyTracker tracker, ArraySegment<byte> originalBytes)
		{
			_tracker = tracker;
			_originalBytes = originalBytes;
			_value = default(T);
			_cached = false;
		}

		public T Value
		{
			get
			{
				if (!_cached && _originalBytes.Array != null)
				{
					var bytes = _originalBytes.Array;
					int size;
					_value = Formatter<TTypeResolver, T>.Default.Deserialize(ref bytes, _originalBytes.Offset, _tracker, out size);
				}
				_cached = true;
				return _value;
			}
			set
			{
				_tracker.Dirty();
				_value = value;
				_cached = true;
			}
		}

		internal int Serialize(ref byte[] targetBytes, int offset)
		{
			if (_cached || _originalBytes.Array == null)
				return Formatter<TTypeResolver, T>.Default.Serialize(ref targetBytes, offset, Value);
			return ObjectSegmentHelper.DirectCopyAll(_originalBytes, ref targetBytes, offset);
		}
	}

	public static class ObjectSegmentHelper
	{
		// Fixed fields the stored object lacks (index past its last index) live in 16-byte slots of the extra bytes.
		const int ExtraSlotSize = 16;

		static int FieldOffset(ArraySegment<byte> originalBytes, int index)
		{
			var bytes = originalBytes.Array;
			return originalBytes.Offset + BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 8 + 4 * index);
		}

		/// <summary>
		/// elementSizes is ignored here: every field the stored object lacks gets a full 16-byte
		/// slot. ZeroFormatter instead sizes these extra bytes by summing the sizes of the missing
		/// fields.
		/// </summary>
		public static byte[] CreateExtraFixedBytes(int binaryLastIndex, int schemaLastIndex, int[] elementSizes)
		{
			return binaryLastIndex < schemaLastIndex ? new byte[(schemaLastIndex - binaryLastIndex) * ExtraSlotSize] : null;
		}

		public static ArraySegment<byte> GetSegment(ArraySegment<byte> originalBytes, int index, int lastIndex, DirtyTracker tracker)
		{
			if (index > lastIndex)
				return default(ArraySegment<byte>);
			int start = FieldOffset(originalBytes, index);
			int end = index < lastIndex ? FieldOffset(originalBytes, index + 1) : originalBytes.Offset + originalBytes.Count;
			return new ArraySegment<byte>(originalBytes.Array, start, end - start);
		}

		public static ArraySegment<byte> GetSegment<TTypeResolver, T>(ArraySegment<byte> originalBytes, int index, int lastIndex, DirtyTracker tracker)
			where TTypeResolver : ITypeResolver, new()
		{
			return GetSegment(originalBytes, index, lastIndex, tracker);
		}

		public static T GetFixedProperty<TTypeResolver, T>(ArraySegment<byte> originalBytes, int index, int lastIndex, byte[] extraFixedBytes, DirtyTracker tracker)
			where TTypeResolver : ITypeResolver, new()
		{
			int size;
			if (index > lastIndex)
				return Formatter<TTypeResolver, T>.Default.Deserialize(ref extraFixedBytes, (index - lastIndex - 1) * ExtraSlotSize, tracker, out size);
			var bytes = originalBytes.Array;
			return Formatter<TTypeResolver, T>.Default.Deserialize(ref bytes, FieldOffset(originalBytes, index), tracker, out size);
		}

		public static void SetFixedProperty<TTypeResolver, T>(ArraySegment<byte> originalBytes, int index, int lastIndex, byte[] extraFixedBytes, T value, DirtyTracker tracker)
			where TTypeResolver : ITypeResolver, new()
		{
			tracker.Dirty();
			if (index > lastIndex)
			{
				Formatter<TTypeResolver, T>.Default.Serialize(ref extraFixedBytes, (index - lastIndex - 1) * ExtraSlotSize, value);
				return;
			}
			var bytes = originalBytes.Array;
			Formatter<TTypeResolver, T>.Default.Serialize(ref bytes, FieldOffset(originalBytes, index), value);
		}

		public static int SerializeFromFormatter<TTypeResolver, T>(ref byte[] bytes, int startOffset, int offset, int index, T value)
			where TTypeResolver : ITypeResolver, new()
		{
			BinaryUtil.WriteInt32(ref bytes, startOffset + 8 + 4 * index, offset - startOffset);
			return Formatter<TTypeResolver, T>.Default.Serialize(ref bytes, offset, value);
		}

		public static int SerializeFixedLength<TTypeResolver, T>(ref byte[] targetBytes, int startOffset, int offset, int index, int lastIndex, ArraySegment<byte> originalBytes, byte[] extraFixedBytes, DirtyTracker tracker)
			where TTypeResolver : ITypeResolver, new()
		{
			return SerializeFromFormatter<TTypeResolver, T>(ref targetBytes, startOffset, offset, index, GetFixedProperty<TTypeResolver, T>(originalBytes, index, lastIndex, extraFixedBytes, tracker));
		}

		public static int SerializeCacheSegment<TTypeResolver, T>(ref byte[] targetBytes, int startOffset, int offset, int index, ref CacheSegment<TTypeResolver, T> segment)
			where TTypeResolver : ITypeResolver, new()
		{
			BinaryUtil.WriteInt32(ref targetBytes, startOffset + 8 + 4 * index, offset - startOffset);
			return segment.Serialize(ref targetBytes, offset);
		}

		public static int WriteSize(ref byte[] targetBytes, int startOffset, int lastOffset, int lastIndex)
		{
			BinaryUtil.WriteInt32(ref targetBytes, startOffset, lastOffset - startOffset);
			BinaryUtil.WriteInt32(ref targetBytes, startOffset + 4, lastIndex);
			return lastOffset - startOffset;
		}

		public static int DirectCopyAll(ArraySegment<byte> sourceBytes, ref byte[] targetBytes, int targetOffset)
		{
			BinaryUtil.EnsureCapacity(ref targetBytes, targetOffset, sourceBytes.Count);
			Buffer.BlockCopy(sourceBytes.Array, sourceBytes.Offset, targetBytes, targetOffset, sourceBytes.Count);
			return sourceBytes.Count;
		}
	}
}
