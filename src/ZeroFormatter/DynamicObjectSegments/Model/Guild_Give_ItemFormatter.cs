/*
 * Converts Guild_Give_Item to and from a ZeroFormatter object layout of ten Int32 members at
 * indexes 0 to 9, in the order Buy_Item_Type_Idx to Bonus_Item_Value. The formatter encodes plain
 * objects, and Deserialize returns a Guild_Give_ItemObjectSegment that views the caller's bytes.
 * Every member is fixed-size, so the segment keeps no caches. Each property get and set calls a
 * helper with the member's index, the original bytes, __extraFixedBytes and a shared child
 * tracker. When written again, the segment copies its original bytes, unless the tracker is dirty
 * or extra fixed bytes exist; then it rebuilds all ten values in index order.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
	using System;
	using ZeroFormatter;
	using ZeroFormatter.Internal;
	using ZeroFormatter.Formatters;
	using ZeroFormatter.Segments;
	using global::Model;

	/// <summary>
	/// The member indexes written here must equal the ones the segment's getters and its own
	/// Serialize use, or values would be read back under the wrong property.
	/// </summary>
	public class Guild_Give_ItemFormatter<TTypeResolver> : Formatter<TTypeResolver, Guild_Give_Item>
		where TTypeResolver : ITypeResolver, new()
	{
		public Guild_Give_ItemFormatter()
		{
		}

		public override int? GetLength()
		{
			// Returns null even though every member is an Int32. The caller takes the actual size
			// from Serialize's return value or from the stored size field.
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, Guild_Give_Item value)
		{
			// When the value is already a segment, its own Serialize is used, which can copy the
			// untouched bytes directly.
			var zeroFormatterSegment = value as IZeroFormatterSegment;
			if (zeroFormatterSegment != null)
			{
				return zeroFormatterSegment.Serialize(ref bytes, offset);
			}

			// Null is encoded as a 4-byte -1 size and nothing more.
			if (value == null)
			{
				BinaryUtil.WriteInt32(ref bytes, offset, -1);
				return 4;
			}
			var startOffset = offset;
			// 48 = 4 bytes of total size + 4 bytes of last index + 10 offset slots of 4 bytes, one
			// per index 0 to 9.
			offset += 48;

			// The calls run in index order because each one writes at the offset the previous call
			// left, and its return value advances that offset.
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 0, value.Buy_Item_Type_Idx); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 1, value.Donation_Idx); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 2, value.Item_Type_Idx); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 3, value.Item_Idx); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 4, value.Buy_Item_Value); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 5, value.Buy_Value_add); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 6, value.Gift_Buy_Num); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 7, value.Donation_Point); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 8, value.Bonus_Item_Type_Idx); // Int32

			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, Int32>(ref bytes, startOffset, offset, 9, value.Bonus_Item_Value); // Int32

			// 9 is the last index, which matches the ten members written above.
			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 9);
		}

		public override Guild_Give_Item Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// Reads the total size stored in the first 4 bytes, and a -1 there means null.
			byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
			if (byteSize == -1)
			{
				byteSize = 4;
				return null;
			}
			// The segment covers exactly byteSize bytes from offset in the caller's array, so the
			// caller can advance by byteSize to the next value.
			return new Guild_Give_ItemObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
		}
	}

	/// <summary>
	/// Every member of this view is a fixed Int32, so the class holds only the original slice, a
	/// tracker, the stored last index and __extraFixedBytes.
	/// </summary>
	public class Guild_Give_ItemObjectSegment<TTypeResolver>
		: Guild_Give_Item, IZeroFormatterSegment
		where TTypeResolver : ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };

		readonly ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		readonly byte[] __extraFixedBytes;
		public Guild_Give_ItemObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
		{
			var bytes = originalBytes.Array; // guaranteed not to be replaced.

			this.__originalBytes = originalBytes;
			// The child tracker is passed to every setter and to the fixed-length writes in
			// Serialize. Its IsDirty decides between rebuilding and copying.
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			// The stored last index is read from the 4 bytes after the size and passed to each
			// property helper.
			this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
			// All ten element sizes are 4, and 9 is this type's last index. A non-null result
			// makes Serialize rebuild even when nothing was set.
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 9, __elementSizes);

		}

		public override Int32 Buy_Item_Type_Idx
		{
			get
			{
				// Nothing is cached: each get calls the helper with index 0, the original slice
				// and __extraFixedBytes.
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				// Passes the tracker with the new value, so the helper can record the change that
				// Serialize checks for.
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public override Int32 Donation_Idx
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public override Int32 Item_Type_Idx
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

		public override Int32 Item_Idx
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public override Int32 Buy_Item_Value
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

		public override Int32 Buy_Value_add
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public override Int32 Gift_Buy_Num
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public override Int32 Donation_Point
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public override Int32 Bonus_Item_Type_Idx
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public override Int32 Bonus_Item_Value
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, this.__tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, Int32>(this.__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, this.__tracker);
			}
		}

		public bool CanDirectCopy()
		{
			// Looks only at the tracker, so it can be true while __extraFixedBytes still makes
			// Serialize rebuild.
			return !__tracker.IsDirty;
		}

		public ArraySegment<byte> GetBufferReference()
		{
			return __originalBytes;
		}

		public int Serialize(ref byte[] targetBytes, int offset)
		{
			// A rebuild is needed when a member was set or when extra fixed bytes were created.
			// Otherwise the stored bytes are reused.
			if (__extraFixedBytes != null || this.__tracker.IsDirty)
			{
				var startOffset = offset;
				// Uses the same 48-byte header as the formatter's Serialize.
				offset += 48;

				// Each fixed-length call writes one Int32 for its index from the original bytes or
				// __extraFixedBytes and returns its length. The indexes 0 to 9 follow the same
				// order as the formatter.
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32

				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, this.__tracker); // Int32


				// Closes the rebuilt layout with last index 9 and returns its total length.
				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 9);
			}
			else
			{
				// The direct copy returns the original slice's length, which is its stored size.
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}
}
