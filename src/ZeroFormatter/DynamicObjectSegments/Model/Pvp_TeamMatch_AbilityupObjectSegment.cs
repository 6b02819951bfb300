/*
 * Gives four model types a byte-backed form. A formatter's Deserialize reads the leading size,
 * returns null for -1, and otherwise wraps the slice in an object segment whose properties read
 * fields from the original array only when asked. Each segment takes a child of the caller's dirty
 * tracker, and its setters and cache segments work through that tracker. A segment's Serialize
 * copies the stored bytes as they are when the tracker is clean and no extra fixed bytes were
 * made. Otherwise it rebuilds a header (size, last index, and one 4-byte entry per field index)
 * and then writes each field in index order.
 */
using System;
using System.Collections.Generic;


namespace ZeroFormatter.DynamicObjectSegments.Model
{
	/// <summary>
	/// Exposes the 19 Int32 fields of the base model, at indices 0 through 18, as reads and writes
	/// against the wrapped bytes. __elementSizes gives every index a fixed size of 4, and 18 is
	/// passed as this type's last index. A change in field count therefore needs the array, every
	/// 18, the 4 * 19 header term and the Serialize calls changed together.
	/// </summary>
	public class Pvp_TeamMatch_AbilityupObjectSegment<TTypeResolver> : global::Model.Pvp_TeamMatch_Abilityup, Segments.IZeroFormatterSegment
		where TTypeResolver : Formatters.ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };  // Ability_Level, Ability_TypeIdx, P_Atk, P_Crit_Run_Rate, M_Atk, M_Crit_Run_Rate, P_Def, M_Def, MaxHp, MaxMp, P_Penetration, M_Penetration, P_Crit_Rate, M_Crit_Rate, P_Resist, M_Resist, HpRecovery, MpRecovery, MoveSpeed

		private readonly System.ArraySegment<byte> __originalBytes;
		private readonly DirtyTracker __tracker;
		private readonly int __binaryLastIndex;
		private readonly byte[] __extraFixedBytes;  // extraFixedBytes, append fill header

		public Pvp_TeamMatch_AbilityupObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
		{
			// The segment keeps a reference to the caller's array rather than a copy, so those
			// bytes must stay unchanged while this object is in use. Only the child tracker is
			// stored; assigning it to the dirtyTracker parameter has no effect outside the
			// constructor.
			var bytes = originalBytes.Array; this.__originalBytes = originalBytes; this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			// The header's second Int32, four bytes past the segment start, is read as the last
			// field index the stored bytes carry. The first Int32 is the total size that
			// Deserialize already read.
			this.__binaryLastIndex = Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
			// The helper gets the stored last index, this type's last index of 18, and the
			// per-index sizes. Whenever it returns a non-null array, Serialize takes the rebuild
			// path even if no property was set.
			this.__extraFixedBytes = Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 18, __elementSizes);
		}

		public override int Ability_Level  // Index:0
		{
			get
			{
				// The helper is given the stored last index and __extraFixedBytes as well as the
				// original bytes, so where index 0 is read from can depend on how many fields the
				// stored data has.
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				// Writes go through the helper with the same arguments plus the value and the
				// tracker, whose IsDirty state CanDirectCopy and Serialize check later.
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int Ability_TypeIdx  // Index:1
		{
			get
			{
				// The index literal, 1 here, must match this property's place in __elementSizes
				// and its call in Serialize, or two properties would read the same bytes.
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int P_Atk  // Index:2
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int P_Crit_Run_Rate  // Index:3
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int M_Atk  // Index:4
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int M_Crit_Run_Rate  // Index:5
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int P_Def  // Index:6
		{
			get
			{
				// Each accessor differs only in its index; P_Def reads and writes slot 6.
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int M_Def  // Index:7
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int MaxHp  // Index:8
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int MaxMp  // Index:9
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int P_Penetration  // Index:10
		{
			get
			{
				// Index 10 corresponds to the eleventh 4 in __elementSizes and the eleventh
				// SerializeFixedLength call.
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int M_Penetration  // Index:11
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int P_Crit_Rate  // Index:12
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int M_Crit_Rate  // Index:13
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 13, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 13, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int P_Resist  // Index:14
		{
			get
			{
				// P_Resist's index 14 must stay unique among the 19 properties.
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 14, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 14, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int M_Resist  // Index:15
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 15, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 15, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int HpRecovery  // Index:16
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 16, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 16, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int MpRecovery  // Index:17
		{
			get
			{
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 17, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 17, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public override int MoveSpeed  // Index:18
		{
			get
			{
				// Index 18 is the highest, the same value given to CreateExtraFixedBytes and
				// WriteSize.
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 18, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 18, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public bool CanDirectCopy()
		{
			// A clean tracker lets the original bytes be copied whole. This check looks only at
			// the tracker, while Serialize also rebuilds when __extraFixedBytes is non-null.
			return !__tracker.IsDirty;
		}

		public System.ArraySegment<byte> GetBufferReference()
		{
			// Returns the same slice the segment was built on, so callers see the original array
			// and offset.
			return __originalBytes;
		}

		public Int32 Serialize(ref byte[] targetBytes, Int32 offset)
		{
			// Rebuilds when the tracker is dirty or extra fixed bytes exist; otherwise the else
			// branch copies the stored bytes unchanged.
			if (this.__extraFixedBytes != null || this.__tracker.IsDirty)  // should create new bytes
			{
				// startOffset keeps the header's position, which every field call and WriteSize
				// receive after offset has moved past it.
				var startOffset = offset;
				// Reserves the header before any field: 4 bytes for the size, 4 for the last
				// index, and 4 for each of the 19 indices, 84 bytes in all. With startOffset 100,
				// the first field starts at 184.
				offset += 4 + 4 + (4 * 19);

				// Each call writes one field at offset, given startOffset and the field index. It
				// returns the byte count it wrote, which moves offset forward. A 4-byte
				// Ability_Level at 184 leaves the next call starting at 188.
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // Ability_Level:0
				// The calls must stay in ascending index order, since each writes where the
				// previous one stopped.
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // Ability_TypeIdx:1
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // P_Atk:2
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // P_Crit_Run_Rate:3
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // M_Atk:4
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 5, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // M_Crit_Run_Rate:5
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 6, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // P_Def:6
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 7, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // M_Def:7
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 8, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // MaxHp:8
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 9, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // MaxMp:9
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 10, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // P_Penetration:10
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 11, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // M_Penetration:11
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 12, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // P_Crit_Rate:12
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 13, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // M_Crit_Rate:13
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 14, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // P_Resist:14
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 15, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // M_Resist:15
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 16, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // HpRecovery:16
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 17, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // MpRecovery:17
				// After the last field, with 4 bytes each, offset is 100 + 84 + 19 * 4 = 260 in
				// the running example.
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 18, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // MoveSpeed:18

				// WriteSize receives the start, the end offset and last index 18, and its return
				// becomes this method's byte count. If that count is the span from startOffset to
				// offset, the example gives 160.
				return Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 18);
			}
			else
			{
				// The stored slice, header included, is copied to targetBytes at offset. Because
				// targetBytes is passed by ref, the call can replace the array the caller holds.
				return Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}

	/// <summary>
	/// Formatter for the list wrapper type. It writes plain objects itself and hands reading to the
	/// object segment defined next.
	/// </summary>
	public class Pvp_TeamMatch_AbilityupListFormatter<TTypeResolver> : Formatters.Formatter<TTypeResolver, global::Model.Pvp_TeamMatch_AbilityupList>
		where TTypeResolver : Formatters.ITypeResolver, new()
	{

		public Pvp_TeamMatch_AbilityupListFormatter()
		{

		}

		public override int? GetLength()
		{
			// Null reports no fixed byte length, so the space a value takes comes from what
			// Serialize returns.
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_TeamMatch_AbilityupList value)
		{
			// A value that is already a segment serializes itself, so unchanged data can be copied
			// rather than rebuilt. A null value fails this cast and is handled next.
			var formatterSegment = value as Segments.IZeroFormatterSegment;
			if (formatterSegment != null) return (formatterSegment).Serialize(ref bytes, offset);

			if (value == null)
			{
				// -1 in the size slot marks null, and only those 4 bytes are written. Deserialize
				// reads the same marker back.
				Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);  // invalid size
				return 4;
			}
			var startOffset = offset;
			// The header for one field is 12 bytes: size, last index and a single 4-byte entry.
			// With offset 0, the list data starts at 12.
			offset += 4 + 4 + 4;

			// DataList is written by the formatter TTypeResolver supplies for List of
			// Pvp_TeamMatch_Abilityup, and the bytes it wrote advance offset.
			offset += Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Abilityup>>(ref bytes, startOffset, offset, 0, value.DataList);

			// Last index 0, because DataList is this type's only field.
			return Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
		}

		public override global::Model.Pvp_TeamMatch_AbilityupList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// The first Int32 is either the object's total byte size or -1 for null.
			byteSize = Internal.BinaryUtil.ReadInt32(ref bytes, offset);
			if (byteSize == -1)
			{
				// A null takes up just its 4-byte marker, so byteSize is changed from -1 to 4 for
				// the caller to advance by.
				byteSize = 4;
				return null;
			}
			{
				// No field is decoded here. The segment wraps byteSize bytes from offset in the
				// same array, and the caller's tracker becomes the parent of its child tracker.
				return new Pvp_TeamMatch_AbilityupListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
			}
		}
	}

	/// <summary>DataList:System.Collections.Generic.List`1[Model.Pvp_TeamMatch_Abilityup]</summary>
	public class Pvp_TeamMatch_AbilityupListObjectSegment<TTypeResolver> : global::Model.Pvp_TeamMatch_AbilityupList, Segments.IZeroFormatterSegment
		where TTypeResolver : Formatters.ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 0 };  // DataList

		private readonly System.ArraySegment<byte> __originalBytes;
		private readonly DirtyTracker __tracker;
		private readonly int __binaryLastIndex;
		private readonly byte[] __extraFixedBytes;  // extraFixedBytes, append fill header

		private Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Abilityup>> _DataList;

		public Pvp_TeamMatch_AbilityupListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
		{
			// Same setup as the ability segment: reference the caller's slice and keep a child
			// tracker.
			var bytes = originalBytes.Array; this.__originalBytes = originalBytes; this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
			// This type's last index is 0. DataList's size entry is 0, the value these arrays give
			// fields without a fixed size.
			this.__extraFixedBytes = Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
			// The cache segment wraps the sub-slice the helper finds for index 0 under the stored
			// last index. It shares this object's tracker, which is how a replaced list reaches
			// IsDirty.
			this._DataList = new Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Abilityup>>(this.__tracker, Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, this.__tracker));
		}

		public override System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Abilityup> DataList  // Index:0
		{
			// Reads come from the cache segment, built over the stored bytes, not from a field of
			// the base class.
			get { return this._DataList.Value; }
			// Assignment hands the list to the cache segment, which holds the same tracker
			// Serialize checks.
			set { this._DataList.Value = value; }
		}

		public bool CanDirectCopy()
		{
			// True only while the tracker reports no change.
			return !__tracker.IsDirty;
		}

		public System.ArraySegment<byte> GetBufferReference()
		{
			// Returns the slice given to the constructor.
			return __originalBytes;
		}

		public Int32 Serialize(ref byte[] targetBytes, Int32 offset)
		{
			// Takes the rebuild path on a dirty tracker or non-null extra fixed bytes, the same
			// rule as the ability segment.
			if (this.__extraFixedBytes != null || this.__tracker.IsDirty)  // should create new bytes
			{
				var startOffset = offset;
				// A 12-byte header for the single field, the layout the formatter also writes for
				// plain objects.
				offset += 4 + 4 + 4;

				// _DataList is passed by ref so the helper can replace the cache segment stored in
				// the field.
				offset += Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Abilityup>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);  // DataList:System.Collections.Generic.List`1[Model.Pvp_TeamMatch_Abilityup]:0

				// Last index 0 closes the header for the one field.
				return Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
			}
			else
			{
				// Unchanged data is copied byte for byte from the stored slice.
				return Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}

	/// <summary>
	/// Formatter for the rule type, with a string at index 0 and an Int32 at index 1.
	/// </summary>
	public class Pvp_TeamMatch_RuleFormatter<TTypeResolver> : Formatters.Formatter<TTypeResolver, global::Model.Pvp_TeamMatch_Rule>
		where TTypeResolver : Formatters.ITypeResolver, new()
	{

		public Pvp_TeamMatch_RuleFormatter()
		{

		}

		public override int? GetLength()
		{
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_TeamMatch_Rule value)
		{
			// Segments go back through their own Serialize, which may copy stored bytes directly.
			var formatterSegment = value as Segments.IZeroFormatterSegment;
			if (formatterSegment != null) return (formatterSegment).Serialize(ref bytes, offset);

			if (value == null)
			{
				// Null writes just the -1 marker and reports 4 bytes.
				Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);  // invalid size
				return 4;
			}
			var startOffset = offset;
			// The header is 16 bytes: size, last index and two 4-byte index entries. With offset
			// 0, Value_Name's data starts at 16.
			offset += 4 + 4 + 8;

			// The string is written first. Its byte count moves offset, so Value starts right
			// after the string, wherever that falls.
			offset += Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, startOffset, offset, 0, value.Value_Name);
			// Value is written through its resolved formatter at index 1.
			offset += Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, startOffset, offset, 1, value.Value);

			// Last index 1 matches the two fields written above.
			return Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
		}

		public override global::Model.Pvp_TeamMatch_Rule Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// Reads the size slot, which holds -1 for a null object.
			byteSize = Internal.BinaryUtil.ReadInt32(ref bytes, offset);
			if (byteSize == -1)
			{
				// Reports only the 4-byte marker as consumed.
				byteSize = 4;
				return null;
			}
			{
				// Wraps the object's bytes without decoding them; fields are read when accessed.
				return new Pvp_TeamMatch_RuleObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
			}
		}
	}

	/// <summary>Value_Name:System.String:0, Value:System.Int32:1</summary>
	public class Pvp_TeamMatch_RuleObjectSegment<TTypeResolver> : global::Model.Pvp_TeamMatch_Rule, Segments.IZeroFormatterSegment
		where TTypeResolver : Formatters.ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 0, 4 };  // Value_Name, Value

		private readonly System.ArraySegment<byte> __originalBytes;
		private readonly DirtyTracker __tracker;
		private readonly int __binaryLastIndex;
		private readonly byte[] __extraFixedBytes;  // extraFixedBytes, append fill header

		private Segments.CacheSegment<TTypeResolver, string> _Value_Name;

		public Pvp_TeamMatch_RuleObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
		{
			// References the caller's slice and stores a child of the given tracker.
			var bytes = originalBytes.Array; this.__originalBytes = originalBytes; this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
			// Last index 1 with sizes {0, 4}: the string at index 0 has no fixed size, while Value
			// at index 1 is a 4-byte fixed field.
			this.__extraFixedBytes = Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 1, __elementSizes);
			// Only Value_Name gets a cache segment; Value is read from the bytes on each access.
			this._Value_Name = new Segments.CacheSegment<TTypeResolver, string>(this.__tracker, Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, this.__tracker));
		}

		public override string Value_Name  // Index:0
		{
			// The string comes from the cache segment over index 0's slice.
			get { return this._Value_Name.Value; }
			// The new string is stored in the cache segment, which shares this object's tracker.
			set { this._Value_Name.Value = value; }
		}
		public override int Value  // Index:1
		{
			get
			{
				// Index 1 matches Value's place in __elementSizes and in Serialize.
				return Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
			}
			set
			{
				// The write goes through the helper with the tracker, as in the ability segment.
				Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
			}
		}
		public bool CanDirectCopy()
		{
			// Ignores __extraFixedBytes, which Serialize also checks.
			return !__tracker.IsDirty;
		}

		public System.ArraySegment<byte> GetBufferReference()
		{
			return __originalBytes;
		}

		public Int32 Serialize(ref byte[] targetBytes, Int32 offset)
		{
			// A dirty tracker or extra fixed bytes force a rebuild.
			if (this.__extraFixedBytes != null || this.__tracker.IsDirty)  // should create new bytes
			{
				var startOffset = offset;
				// The same 16-byte header the formatter writes for plain objects.
				offset += 4 + 4 + 8;

				// The string goes first through its cache segment, passed by ref so the helper can
				// replace it.
				offset += Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 0, ref this._Value_Name);  // Value_Name:System.String:0
				// Value then follows directly after the string's bytes, taken from the stored data
				// or extra fixed bytes.
				offset += Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);  // Value:System.Int32:1

				// Closes the header with last index 1.
				return Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 1);
			}
			else
			{
				// Copies the stored slice unchanged.
				return Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}

	/// <summary>
	/// Formatter for the rule list wrapper. It uses the same 12-byte header as the ability list,
	/// with a List of Pvp_TeamMatch_Rule as its single field.
	/// </summary>
	public class Pvp_TeamMatch_RuleListFormatter<TTypeResolver> : Formatters.Formatter<TTypeResolver, global::Model.Pvp_TeamMatch_RuleList>
		where TTypeResolver : Formatters.ITypeResolver, new()
	{

		public Pvp_TeamMatch_RuleListFormatter()
		{

		}

		public override int? GetLength()
		{
			return null;
		}

		public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_TeamMatch_RuleList value)
		{
			// A segment value serializes itself, which may copy its stored bytes.
			var formatterSegment = value as Segments.IZeroFormatterSegment;
			if (formatterSegment != null) return (formatterSegment).Serialize(ref bytes, offset);

			if (value == null)
			{
				// Null is the 4-byte -1 marker.
				Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);  // invalid size
				return 4;
			}
			var startOffset = offset;
			// 12-byte header; with offset 0, the list begins at 12.
			offset += 4 + 4 + 4;

			// The list is written by the formatter TTypeResolver resolves for it.
			offset += Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Rule>>(ref bytes, startOffset, offset, 0, value.DataList);

			// Last index 0 for the single field.
			return Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
		}

		public override global::Model.Pvp_TeamMatch_RuleList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// Reads the size slot, -1 meaning null.
			byteSize = Internal.BinaryUtil.ReadInt32(ref bytes, offset);
			if (byteSize == -1)
			{
				// Null consumes only its marker.
				byteSize = 4;
				return null;
			}
			{
				// Wraps the bytes; nothing is decoded until DataList is read.
				return new Pvp_TeamMatch_RuleListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
			}
		}
	}

	/// <summary>DataList:System.Collections.Generic.List`1[Model.Pvp_TeamMatch_Rule]</summary>
	public class Pvp_TeamMatch_RuleListObjectSegment<TTypeResolver> : global::Model.Pvp_TeamMatch_RuleList, Segments.IZeroFormatterSegment
		where TTypeResolver : Formatters.ITypeResolver, new()
	{
		static readonly int[] __elementSizes = new int[] { 0 };  // DataList

		private readonly System.ArraySegment<byte> __originalBytes;
		private readonly DirtyTracker __tracker;
		private readonly int __binaryLastIndex;
		private readonly byte[] __extraFixedBytes;  // extraFixedBytes, append fill header

		private Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Rule>> _DataList;

		public Pvp_TeamMatch_RuleListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
		{
			// Keeps the caller's slice and a child tracker.
			var bytes = originalBytes.Array; this.__originalBytes = originalBytes; this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
			// Last index 0, with one field that has no fixed size.
			this.__extraFixedBytes = Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
			// The cache segment covers index 0's slice and shares the tracker.
			this._DataList = new Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Rule>>(this.__tracker, Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, this.__tracker));
		}

		public override System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Rule> DataList  // Index:0
		{
			// The list comes from the cache segment.
			get { return this._DataList.Value; }
			// Assignment stores the list in the cache segment.
			set { this._DataList.Value = value; }
		}

		public bool CanDirectCopy()
		{
			// True while nothing has reported a change.
			return !__tracker.IsDirty;
		}

		public System.ArraySegment<byte> GetBufferReference()
		{
			// The constructor's slice, not a copy.
			return __originalBytes;
		}

		public Int32 Serialize(ref byte[] targetBytes, Int32 offset)
		{
			// Rebuilds on a dirty tracker or extra fixed bytes.
			if (this.__extraFixedBytes != null || this.__tracker.IsDirty)  // should create new bytes
			{
				var startOffset = offset;
				// 12-byte header for the one field.
				offset += 4 + 4 + 4;

				// Passed by ref so the helper can replace the cache segment.
				offset += Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Rule>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);  // DataList:System.Collections.Generic.List`1[Model.Pvp_TeamMatch_Rule]:0

				// Last index 0 completes the header.
				return Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
			}
			else
			{
				// Unchanged data is copied whole.
				return Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
			}
		}
	}
}
