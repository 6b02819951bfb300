// Stand-in for the ZeroFormatter library (not on NuGet): little-endian reads and writes into a growing buffer.
using System;
using System.Buffers.Binary;

namespace ZeroFormatter.Internal
{
	public static class BinaryUtil
	{
		public static int ReadInt32(ref byte[] bytes, int offset)
		{
			return BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(bytes, offset, 4));
		}

		public static int WriteInt32(ref byte[] bytes, int offset, int value)
		{
			EnsureCapacity(ref bytes, offset, 4);
			BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(bytes, offset, 4), value);
			return 4;
		}

		internal static void EnsureCapacity(ref byte[] bytes, int offset, int appendLength)
		{
			int needed = offset + appendLength;
			if (bytes == null)
				bytes = new byte[Math.Max(needed, 256)];
			else if (bytes.Length < needed)
				Array.Resize(ref bytes, Math.Max(needed, bytes.Length * 2));
		}
	}
}
