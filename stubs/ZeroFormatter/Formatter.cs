// Stand-in for the ZeroFormatter library (not on NuGet): the formatter registry and the formatters for the values the game's tables hold.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text;
using ZeroFormatter.Internal;

namespace ZeroFormatter.Formatters
{
	public interface ITypeResolver
	{
	}

	public class DefaultResolver : ITypeResolver
	{
	}

	public abstract class Formatter<TTypeResolver, T> where TTypeResolver : ITypeResolver, new()
	{
		/// <summary>
		/// Only int, float, byte, decimal and string get a built-in formatter in this stub. Any
		/// other type throws from Default until Register supplies a formatter. ZeroFormatter itself
		/// also resolves other primitives, arrays and its generated object formatters.
		/// </summary>
		static Formatter<TTypeResolver, T> _default = (Formatter<TTypeResolver, T>)BuiltIn();

		public static Formatter<TTypeResolver, T> Default
		{
			get
			{
				if (_default == null)
					throw new InvalidOperationException("No ZeroFormatter formatter is registered for " + typeof(T).FullName);
				return _default;
			}
		}

		public static void Register(Formatter<TTypeResolver, T> formatter)
		{
			_default = formatter;
		}

		public abstract int? GetLength();

		public abstract int Serialize(ref byte[] bytes, int offset, T value);

		public abstract T Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize);

		static object BuiltIn()
		{
			var t = typeof(T);
			if (t == typeof(int))
				return new FixedFormatter<TTypeResolver, int>(4, (b, o) => BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(o)), (b, o, v) => BinaryPrimitives.WriteInt32LittleEndian(b.AsSpan(o), v));
			if (t == typeof(float))
				return new FixedFormatter<TTypeResolver, float>(4, (b, o) => BinaryPrimitives.ReadSingleLittleEndian(b.AsSpan(o)), (b, o, v) => BinaryPrimitives.WriteSingleLittleEndian(b.AsSpan(o), v));
			if (t == typeof(byte))
				return new FixedFormatter<TTypeResolver, byte>(1, (b, o) => b[o], (b, o, v) => b[o] = v);
			if (t == typeof(decimal))
				return new FixedFormatter<TTypeResolver, decimal>(16, (b, o) => new decimal(new[] { BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(o)), BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(o + 4)), BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(o + 8)), BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(o + 12)) }),
					(b, o, v) => { var bits = decimal.GetBits(v); for (int i = 0; i < 4; i++) BinaryPrimitives.WriteInt32LittleEndian(b.AsSpan(o + i * 4), bits[i]); });
			if (t == typeof(string))
				return new StringFormatter<TTypeResolver>();
			return null;
		}
	}

	public static class Formatter
	{
		public static void RegisterCollection<TTypeResolver, TElement, TCollection>()
			where TTypeResolver : ITypeResolver, new()
			where TCollection : ICollection<TElement>, new()
		{
			Formatter<TTypeResolver, TCollection>.Register(new CollectionFormatter<TTypeResolver, TElement, TCollection>());
		}
	}

	class FixedFormatter<TTypeResolver, T> : Formatter<TTypeResolver, T> where TTypeResolver : ITypeResolver, new()
	{
		readonly int _size;
		readonly Func<byte[], int, T> _read;
		readonly Action<byte[], int, T> _write;

		public FixedFormatter(int size, Func<byte[], int, T> read, Action<byte[], int, T> write)
		{
			_size = size;
			_read = read;
			_write = write;
		}

		public override int? GetLength()
		{
			return _size;
		}

		public override int Serialize(ref byte[] bytes, int offset, T value)
		{
			BinaryUtil.EnsureCapacity(ref bytes, offset, _size);
			_write(bytes, offset, value);
			return _size;
		}

		public override T Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			byteSize = _size;
			return _read(bytes, offset);
		}
	}

	// [int byte count, -1 for null][UTF-8 bytes]
	class StringFormatter<TTypeResolver> : Formatter<TTypeResolver, string> where TTypeResolver : ITypeResolver, new()
	{
		public override int? GetLength()
		{
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, string value)
		{
			if (value == null)
				return BinaryUtil.WriteInt32(ref bytes, offset, -1);
			int length = Encoding.UTF8.GetByteCount(value);
			BinaryUtil.WriteInt32(ref bytes, offset, length);
			BinaryUtil.EnsureCapacity(ref bytes, offset + 4, length);
			Encoding.UTF8.GetBytes(value, 0, value.Length, bytes, offset + 4);
			return 4 + length;
		}

		public override string Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			int length = BinaryUtil.ReadInt32(ref bytes, offset);
			byteSize = 4 + Math.Max(length, 0);
			return length < 0 ? null : Encoding.UTF8.GetString(bytes, offset + 4, length);
		}
	}

	// [int count, -1 for null][elements one after another]
	class CollectionFormatter<TTypeResolver, TElement, TCollection> : Formatter<TTypeResolver, TCollection>
		where TTypeResolver : ITypeResolver, new()
		where TCollection : ICollection<TElement>, new()
	{
		public override int? GetLength()
		{
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, TCollection value)
		{
			if (value == null)
				return BinaryUtil.WriteInt32(ref bytes, offset, -1);
			int start = offset;
			offset += BinaryUtil.WriteInt32(ref bytes, offset, value.Count);
			var formatter = Formatter<TTypeResolver, TElement>.Default;
			foreach (var item in value)
				offset += formatter.Serialize(ref bytes, offset, item);
			return offset - start;
		}

		public override TCollection Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			int count = BinaryUtil.ReadInt32(ref bytes, offset);
			byteSize = 4;
			if (count < 0)
				return default(TCollection);
			var formatter = Formatter<TTypeResolver, TElement>.Default;
			var result = new TCollection();
			for (int i = 0; i < count; i++)
			{
				int size;
				result.Add(formatter.Deserialize(ref bytes, offset + byteSize, tracker, out size));
				byteSize += size;
			}
			return result;
		}
	}
}
