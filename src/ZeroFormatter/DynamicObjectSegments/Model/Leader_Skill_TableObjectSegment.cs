/*
 * Reads and writes several skill and loading table records in ZeroFormatter's binary object
 * layout. The formatters turn a model object into a header and its field data. The header holds
 * the total size, the last field index and one offset slot per field, and the field data follows
 * it. Deserialize does not build plain objects. It wraps the byte range in an ObjectSegment
 * subclass that overrides each model property to read from, and write through, that range. Each
 * segment shares a child DirtyTracker with its setters. Its Serialize uses that tracker, plus any
 * extra bytes prepared at construction, to choose between copying the original bytes unchanged and
 * rebuilding the object field by field.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter.Segments;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;


namespace ZeroFormatter.DynamicObjectSegments.Model
{
	// Leader_Skill_TableObjectSegment

	public class Leader_Skill_TableObjectSegment<TTypeResolver> : global::Model.Leader_Skill_Table, ZeroFormatter.Segments.IZeroFormatterSegment
			where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };

		readonly ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		readonly byte[] __extraFixedBytes;

		public Leader_Skill_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
		{
			// The segment keeps the buffer range rather than decoding it. __binaryLastIndex is
			// read four bytes past the start, right after the leading size field, so the stored
			// field count comes from the buffer itself. The helper is given the schema's last
			// index 12 and the thirteen 4-byte sizes to prepare __extraFixedBytes. Serialize
			// treats any non-null result as a reason to rebuild.
			var __target_array = originalBytes.Array;
			this.__originalBytes = originalBytes;
			// A child tracker is created and then shared by every setter and by Serialize, so
			// state from one property write is visible when the whole object is serialized.
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __target_array, originalBytes.Offset + 4);
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 12, __elementSizes);
		}

		public override int Leader_Skill_Idx
		{
			get
			{
				// Index 0 is this property's slot in the header. The getter reads the value
				// through the helper on every access, passing the buffer, the stored last index
				// and the prepared extra bytes.
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				// The setter uses the same index as the getter and also passes the tracker, which
				// is what Serialize later checks through IsDirty.
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Hero_Idx
		{
			get
			{
				// Each property below repeats this pattern with the next index. Indexes 0 to 12
				// fix the order of fields in the binary, and each must match the index passed for
				// that property in Serialize.
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Hero_Star_Grade
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Trigger_Condition_Idx
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Trigger_Condition_Count
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Target_Battle_Mode_Type_Idx1
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Target_Battle_Mode_Type_Idx2
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Target_Condition_IDX1
		{
			get
			{
				// Indexes 7 to 10 are the four condition fields. Keeping them consecutive keeps
				// them in step with the Serialize calls that follow the same order.
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Target_Condition_IDX2
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Target_Condition_IDX3
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Target_Condition_IDX4
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int P_Skill_Idx
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int IN_Game_String_Key
		{
			get
			{
				// Index 12 is the last field, which is why both the constructor and Serialize pass
				// 12 as the last index.
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public bool CanDirectCopy()
		{
			// True only while the tracker reports no change, meaning the bytes returned by
			// GetBufferReference still describe this object.
			return !__tracker.IsDirty;
		}

		public ArraySegment<byte> GetBufferReference()
		{
			// Returns the wrapped range. ArraySegment is a struct over the constructor's array, so
			// the caller sees the same underlying array, not a copy of it.
			return __originalBytes;
		}

		public int Serialize(ref byte[] targetBytes, int offset)
		{
			// Rebuilds when the helper prepared extra bytes or the tracker is dirty. Otherwise the
			// original range is copied as it is.
			if (__extraFixedBytes != null || __tracker.IsDirty)
			{
				var __startOffset = offset;
				// Reserves the header before any field data: 8 bytes for the size and last-index
				// fields plus one 4-byte slot for each of the 13 fields, 60 bytes in all.
				offset += 8 + 4 * 13;
				// Each call gets the start of the object, the running offset and the field index,
				// and returns the bytes it wrote. The calls therefore have to stay in index order.
				// Thirteen ints add 52 bytes, giving 112 for the whole object.
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Leader_Skill_Idx
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Hero_Idx
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Hero_Star_Grade
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Trigger_Condition_Idx
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Trigger_Condition_Count
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Target_Battle_Mode_Type_Idx1
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Target_Battle_Mode_Type_Idx2
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Target_Condition_IDX1
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Target_Condition_IDX2
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Target_Condition_IDX3
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Target_Condition_IDX4
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // P_Skill_Idx
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // IN_Game_String_Key
				// WriteSize receives the start, the end offset and last index 12. Its result is
				// returned as the number of bytes this object occupies.
				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 12);
			}
			else
			{
				// Clean path: the helper copies the original range into targetBytes at offset and
				// returns its length as the byte count.
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}

	}

	/// <summary>
	/// Formatter for the list wrapper. Serialize writes a one-field object whose only field is
	/// DataList, and Deserialize returns a segment over the bytes.
	/// </summary>
	public class Leader_Skill_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Leader_Skill_TableList>
			where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		public Leader_Skill_TableListFormatter()
		{
		}

		public override int? GetLength()
		{
			// Null marks a variable length. The real size depends on the list contents and is
			// stored in the first four bytes of the object.
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Leader_Skill_TableList value)
		{
			// A value produced by Deserialize is already a segment and serializes itself, which
			// can take its direct-copy path instead of re-encoding the list.
			var ___segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
			if (___segment != null)
			{
				return ___segment.Serialize(ref bytes, offset);
			}

			if (value == null)
			{
				// Null is written as a size of -1 and takes exactly 4 bytes. Deserialize turns -1
				// back into null.
				ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
				return 4;
			}

			var __startOffset = offset;
			// Header of 8 bytes plus one offset slot for DataList, so the list data starts 12
			// bytes after __startOffset.
			offset += 8 + 4 * 1;
			// The list is written through the resolver's formatter for List of Leader_Skill_Table
			// at index 0, and the returned byte count advances the offset.
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Leader_Skill_Table>>(ref bytes, __startOffset, offset, 0, value.DataList); // DataList
			// Last index 0, because DataList is the only field.
			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
		}

		public override global::Model.Leader_Skill_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// The leading int is the object's total size. It becomes byteSize, so the caller knows
			// how far to advance past this object.
			byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);

			if (byteSize == -1)
			{
				byteSize = 4;
				return null;
			}

			// The segment covers exactly byteSize bytes from offset and shares the caller's array
			// and tracker. Field data is not decoded here.
			return new Leader_Skill_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
		}
	}
	// Leader_Skill_TableListObjectSegment

	public class Leader_Skill_TableListObjectSegment<TTypeResolver> : global::Model.Leader_Skill_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
			where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 0 };

		readonly ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		readonly byte[] __extraFixedBytes;
		ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Leader_Skill_Table>> _DataList;

		public Leader_Skill_TableListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
		{
			// Same construction steps as the table segment. Here __elementSizes holds 0 for
			// DataList, which has no fixed width, and the schema's last index passed to the helper
			// is 0.
			var __target_array = originalBytes.Array;
			this.__originalBytes = originalBytes;
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __target_array, originalBytes.Offset + 4);
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
			// The cache is built from the bytes of field 0, located through the header, and shares
			// this segment's tracker.
			this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Leader_Skill_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
		}

		public override global::System.Collections.Generic.List<global::Model.Leader_Skill_Table> DataList
		{
			get
			{
				// Both accessors go through the cache instead of the header, so the list value
				// this segment works with is whatever _DataList holds.
				return _DataList.Value;
			}
			set
			{
				_DataList.Value = value;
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
			// Same choice as the table segment: rebuild when extra bytes exist or the tracker is
			// dirty, otherwise copy the original bytes.
			if (__extraFixedBytes != null || __tracker.IsDirty)
			{
				var __startOffset = offset;
				offset += 8 + 4 * 1;
				// _DataList is passed by ref, so the helper works on this field itself rather than
				// on a copy held by the call.
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Leader_Skill_Table>>(ref targetBytes, __startOffset, offset, 0, ref _DataList); // DataList
				// Last index 0 matches the single DataList field, giving a 12-byte header before
				// the list data.
				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
			}
			else
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}

	}

	/// <summary>
	/// Formatter for a three-int record. Plain objects are written field by field, and Deserialize
	/// returns the segment class defined next.
	/// </summary>
	public class Leader_Skill_Target_TypeFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Leader_Skill_Target_Type>
			where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		public Leader_Skill_Target_TypeFormatter()
		{
		}

		public override int? GetLength()
		{
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Leader_Skill_Target_Type value)
		{
			var ___segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
			if (___segment != null)
			{
				return ___segment.Serialize(ref bytes, offset);
			}

			if (value == null)
			{
				ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
				return 4;
			}

			var __startOffset = offset;
			// 8 + 4 * 3 = 20 header bytes. The three ints add 4 bytes each, so a non-null plain
			// value takes 32 bytes in total.
			offset += 8 + 4 * 3;
			// Index 0 to 2 order here must match the indexes the segment's getters and its own
			// Serialize use for the same properties.
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Target_Type_Idx); // Target_Type_Idx
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 1, value.Condition_Type); // Condition_Type
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 2, value.Condition_Value); // Condition_Value
			// Last index 2 matches the three fields and the value the segment constructor passes
			// to CreateExtraFixedBytes.
			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 2);
		}

		public override global::Model.Leader_Skill_Target_Type Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// A size of -1 means null and consumes 4 bytes. Any other value is the full length of
			// the range that the segment wraps.
			byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);

			if (byteSize == -1)
			{
				byteSize = 4;
				return null;
			}

			return new Leader_Skill_Target_TypeObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
		}
	}
	// Leader_Skill_Target_TypeObjectSegment

	public class Leader_Skill_Target_TypeObjectSegment<TTypeResolver> : global::Model.Leader_Skill_Target_Type, ZeroFormatter.Segments.IZeroFormatterSegment
			where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 4, 4, 4 };

		readonly ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		readonly byte[] __extraFixedBytes;

		public Leader_Skill_Target_TypeObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
		{
			// The last index stored in the buffer is read past the leading size field. The helper
			// compares it with schema index 2 and the three 4-byte sizes.
			var __target_array = originalBytes.Array;
			this.__originalBytes = originalBytes;
			// A child tracker is shared by the three setters and Serialize, so any set property
			// forces a rebuild instead of a direct copy.
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __target_array, originalBytes.Offset + 4);
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 2, __elementSizes);
		}

		public override int Target_Type_Idx
		{
			get
			{
				// Index 0 is Target_Type_Idx's header slot. Condition_Type and Condition_Value
				// below use 1 and 2 in the same way.
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				// Writes through the helper with the tracker, so Serialize afterwards takes the
				// rebuild path.
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Condition_Type
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public override int Condition_Value
		{
			get
			{
				return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
			}
			set
			{
				ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);			}
		}

		public bool CanDirectCopy()
		{
			// True only while no property change is recorded, so the original bytes still describe
			// the object.
			return !__tracker.IsDirty;
		}

		public ArraySegment<byte> GetBufferReference()
		{
			return __originalBytes;
		}

		public int Serialize(ref byte[] targetBytes, int offset)
		{
			// Rebuilds on prepared extra bytes or a dirty tracker. The rebuilt form has the same
			// 32-byte size as the plain formatter's output.
			if (__extraFixedBytes != null || __tracker.IsDirty)
			{
				var __startOffset = offset;
				// 20 header bytes are reserved before the three 4-byte fields are written in index
				// order.
				offset += 8 + 4 * 3;
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Target_Type_Idx
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Condition_Type
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker); // Condition_Value
				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 2);
			}
			else
			{
				// Unchanged segments are copied byte for byte from the wrapped range.
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}

	}

	/// <summary>
	/// List wrapper formatter for Leader_Skill_Target_Type, with the same one-field layout as the
	/// Leader_Skill_Table list formatter.
	/// </summary>
	public class Leader_Skill_Target_TypeListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Leader_Skill_Target_TypeList>
			where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		public Leader_Skill_Target_TypeListFormatter()
		{
		}

		public override int? GetLength()
		{
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Leader_Skill_Target_TypeList value)
		{
			// Segments from Deserialize serialize themselves. Null then writes -1 in 4 bytes, and
			// plain objects are encoded below.
			var ___segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
			if (___segment != null)
			{
				return ___segment.Serialize(ref bytes, offset);
			}

			if (value == null)
			{
				ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
				return 4;
			}

			var __startOffset = offset;
			// 12-byte header: 8 fixed bytes plus the single DataList slot.
			offset += 8 + 4 * 1;
			// DataList goes through the resolver's formatter for List of Leader_Skill_Target_Type
			// at index 0.
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Leader_Skill_Target_Type>>(ref bytes, __startOffset, offset, 0, value.DataList); // DataList
			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
		}

		public override global::Model.Leader_Skill_Target_TypeList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// Leading size, with -1 standing for null, as in the other formatters.
			byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);

			if (byteSize == -1)
			{
				byteSize = 4;
				return null;
			}

			// Wraps exactly byteSize bytes. The list itself is reached later through the segment's
			// cache.
			return new Leader_Skill_Target_TypeListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
		}
	}
	// Leader_Skill_Target_TypeListObjectSegment

	public class Leader_Skill_Target_TypeListObjectSegment<TTypeResolver> : global::Model.Leader_Skill_Target_TypeList, ZeroFormatter.Segments.IZeroFormatterSegment
			where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 0 };

		readonly ArraySegment<byte> __originalBytes;
		readonly DirtyTracker __tracker;
		readonly int __binaryLastIndex;
		readonly byte[] __extraFixedBytes;
		ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Leader_Skill_Target_Type>> _DataList;

		public Leader_Skill_Target_TypeListObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
		{
			// Reads the stored last index after the size field and prepares extra bytes against
			// schema index 0. The element size 0 reflects that DataList has no fixed width.
			var __target_array = originalBytes.Array;
			this.__originalBytes = originalBytes;
			this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref __target_array, originalBytes.Offset + 4);
			this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
			// The cache wraps field 0's bytes and shares the tracker created just above.
			this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Leader_Skill_Target_Type>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
		}

		public override global::System.Collections.Generic.List<global::Model.Leader_Skill_Target_Type> DataList
		{
			get
			{
				// Reads come from the cache rather than from the header directly.
				return _DataList.Value;
			}
			set
			{
				// Assigns through the cache that Serialize passes on to SerializeCacheSegment.
				_DataList.Value = value;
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
			// Rebuild or direct copy is chosen exactly as in the other segments.
			if (__extraFixedBytes != null || __tracker.IsDirty)
			{
				var __startOffset = offset;
				offset += 8 + 4 * 1;
				// The cached list is written at index 0, passed by ref so the helper acts on the
				// field itself.
				offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Leader_Skill_Target_Type>>(ref targetBytes, __startOffset, offset, 0, ref _DataList); // DataList
				return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
			}
			else
			{
				// The clean path returns the length of the copied original range.
				return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}

	}

	/// <summary>
	/// Formatter for a six-field record: five ints at indexes 0 to 4 and a string at index 5.
	/// Because of the string, its size is not fixed.
	/// </summary>
	public class Loding_TableFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Loding_Table>
			where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
	{
		public Loding_TableFormatter()
		{
		}

		public override int? GetLength()
		{
			// Null because the string field makes the encoded length depend on the value.
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Loding_Table value)
		{
			var ___segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
			if (___segment != null)
			{
				// Segments serialize themselves before the null and plain-object cases are
				// handled.
				return ___segment.Serialize(ref bytes, offset);
			}

			if (value == null)
			{
				// Null is written as -1 and occupies 4 bytes.
				ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
				return 4;
			}

			var __startOffset = offset;
			// 8 + 4 * 6 = 32 header bytes. The five ints add 20, so the object takes 52 bytes plus
			// whatever the string at index 5 needs.
			offset += 8 + 4 * 6;
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Loding_Idx); // Loding_Idx
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 1, value.Output_Val); // Output_Val
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 2, value.String_Index_Min); // String_Index_Min
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 3, value.String_Index_Max); // String_Index_Max
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 4, value.Hero_Idx); // Hero_Idx
			// The string is written through the resolver's string formatter, and its returned
			// length is what makes the total variable.
			offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 5, value.Loding_Image_Resource); // Loding_Image_Resource
			// Last index 5 covers all six fields, from Loding_Idx through Loding_Image_Resource.
			return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 5);
		}

		public override global::Model.Loding_Table Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// The leading int is the total size. A value of -1 below turns into a null result with
			// byteSize 4.
			byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);

			if (byteSize == -1)
			{
				byteSize = 4;
				return null;
			}

			// Wraps the sized range in Loding_TableObjectSegment, handing over the caller's
			// tracker as the other formatters do.
			return new Loding_TableObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
		}
	}
}
