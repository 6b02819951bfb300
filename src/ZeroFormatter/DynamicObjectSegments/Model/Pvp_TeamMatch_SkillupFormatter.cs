/*
 * Reads and writes four model types in one binary layout: an 8-byte header, then a table of 4-byte
 * slots with one slot per property index, then the property data. Each formatter's Serialize
 * either writes a plain object field by field or lets an object that is already a segment write
 * itself. Its Deserialize wraps the stored bytes in the matching ObjectSegment subclass without
 * decoding any property. A segment reaches its properties through ObjectSegmentHelper, working on
 * the original bytes and a child DirtyTracker. On Serialize it copies those bytes unchanged, or
 * rebuilds the layout if it is dirty or has extra fixed bytes.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model {
    using System;
    using System.Collections.Generic;
    using ZeroFormatter.Formatters;
    using ZeroFormatter.Segments;
    using ZeroFormatter.Internal;

	/// <summary>
	/// This class is auto-generated.
	/// <see cref="global::Model.Pvp_TeamMatch_Skillup"/>
	/// </summary>
	public class Pvp_TeamMatch_SkillupFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Pvp_TeamMatch_Skillup>
		where TTypeResolver : ITypeResolver, new()
	{
		public Pvp_TeamMatch_SkillupFormatter()
		{
		}

		public override int? GetLength()
		{
			// Returns null instead of a fixed count because the size varies: a null object takes 4
			// bytes, while a filled one takes a header, an offset table and its data.
			return null;
		}

		/// <summary>
		/// <see cref="global::Model.Pvp_TeamMatch_Skillup"/>
		/// </summary>
		/// <returns>bytes count</returns>
		public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_TeamMatch_Skillup value)
		{
    		// An object made by Deserialize is already a segment, so it serializes itself and can
    		// copy its stored bytes rather than re-encode every property.
    		var segmentValue = value as IZeroFormatterSegment;
    		if (segmentValue != null)
    		{
    		    return segmentValue.Serialize(ref bytes, offset);
    		}
    
    		// A null object is stored only as the 4-byte marker -1 in the size slot; Deserialize
    		// checks for exactly this value.
    		if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

			// startOffset is kept because the header and each table slot are filled in relative to
			// the object's start after the data has been placed.
			var startOffset = offset;
			// Reserves the 8-byte header: the total size at startOffset and the last property
			// index at startOffset + 4, which the segment constructor reads back.
			offset += 8;
			// Reserves one 4-byte table slot for each of the indices 0 through 5, so index 0's
			// data begins 32 bytes after startOffset.
			offset += 6 * 4;
			// Each call gets startOffset and its own index along with the value and returns the
			// bytes it used, which advances offset. Reading finds a property only by this index,
			// so indices must not be reordered. If each int takes the 4 bytes listed in
			// __elementSizes, the object ends 32 + 6 * 4 = 56 bytes after startOffset.
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Skill_Level);
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Atk_Skill);
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Def_Skill);
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Skill_1);
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Skill_2);
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.Skill_3);

			// 5 is the last index written, so the header records that indices 0 to 5 exist;
			// WriteSize's result is returned as this method's byte count.
			return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
		}

		public override global::Model.Pvp_TeamMatch_Skillup Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// The first 4 bytes hold the whole object's size, header included, so the ArraySegment
			// built below covers exactly this object.
			byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
			// -1 is the null marker written by Serialize; byteSize is set to 4 so the caller moves
			// past the marker alone.
			if (byteSize == -1)
			{
			   byteSize = 4;
			   return null;
			}

			// Nothing is decoded yet; the segment keeps a view over the caller's array, not a
			// copy, and reads each property from it when the property is accessed.
			return new Pvp_TeamMatch_SkillupObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
		}
	}

    /// <summary>
	/// This class is auto-generated.
	/// <see cref="global::Model.Pvp_TeamMatch_Skillup"/>
 	/// </summary>
	public class Pvp_TeamMatch_SkillupObjectSegment<TTypeResolver> : global::Model.Pvp_TeamMatch_Skillup, IZeroFormatterSegment
		where TTypeResolver : ITypeResolver, new()
	{
    	private readonly System.ArraySegment<byte> __originalBytes;
    	private readonly DirtyTracker __tracker;
		private readonly int __binaryLastIndex;
		private readonly byte[] __extraFixedBytes;

		private static readonly int[] __elementSizes =
		{
		    4,
		    4,
		    4,
		    4,
		    4,
		    4
		};

		public Pvp_TeamMatch_SkillupObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
		{
			// The segment holds this view plus its own child tracker, and CanDirectCopy and
			// Serialize consult that tracker.
			var bytes = originalBytes.Array;
    		__originalBytes = originalBytes;
    		__tracker = dirtyTracker = dirtyTracker.CreateChild();
			// Reads the last index stored in the header at Offset + 4. It need not equal 5, the
			// last index this type writes, so every helper call is given it.
			this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
		    // Gets the helper's extra fixed bytes from the stored last index, this type's last
		    // index 5 and the 4-byte width of each int. Whenever the result is non-null, Serialize
		    // rebuilds the layout instead of copying.
		    this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 5, __elementSizes);
		}

		/// <summary>
		/// <see cref="Skill_Level"/>
		/// </summary>
		public override int Skill_Level
		{
			get
			{
				// Index 0 is read through the helper from the original bytes, the stored last
				// index, the extra fixed bytes and the tracker; this class caches no value, so
				// every get goes back to the helper.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				// The write also goes through the helper with the same tracker, whose IsDirty
				// later decides between copying and rebuilding.
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// <see cref="Atk_Skill"/>
		/// </summary>
		public override int Atk_Skill
		{
			get
			{
				// Index 1; each getter and setter must use the same index the formatter serializes
				// that property under.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// <see cref="Def_Skill"/>
		/// </summary>
		public override int Def_Skill
		{
			get
			{
				// Index 2, following the same pattern as index 0.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// <see cref="Skill_1"/>
		/// </summary>
		public override int Skill_1
		{
			get
			{
				// Index 3, read the same way as the others.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// <see cref="Skill_2"/>
		/// </summary>
		public override int Skill_2
		{
			get
			{
				// Index 4.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// <see cref="Skill_3"/>
		/// </summary>
		public override int Skill_3
		{
			get
			{
				// Index 5, the last index, matching the 5 passed to WriteSize and
				// CreateExtraFixedBytes.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// segment's serialize buffer can direct copy to parent's serialize buffer.
		/// </summary>
		public bool CanDirectCopy()
		{
		    // True while the child tracker reports no changes; only the tracker is consulted here.
		    return !this.__tracker.IsDirty;
		}

        /// <summary>
        /// if can direct copy requires original byte[].
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            // Returns the full slice given to the constructor, header included, so a caller can
            // copy the whole object as one block.
            return this.__originalBytes;
        }

        /// <summary>
		/// <see cref="global::Model.Pvp_TeamMatch_Skillup"/>
		/// </summary>
		/// <returns>next offset</returns>
		public int Serialize(ref byte[] targetBytes, int offset)
		{
			// A rebuild is needed if either condition holds; otherwise the stored bytes still
			// encode this object exactly.
			if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
			{
				var startOffset = offset;
				// 32 is the 8-byte header plus six 4-byte table slots, the same space the
				// formatter reserves as 8 + 6 * 4.
				offset += 32;
				// The indices are written in order 0 to 5 so the data lays out as the formatter's
				// does; each call gets the original bytes, the extra fixed bytes and the tracker
				// to choose the value.
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				// Last index 5 goes into the header, so bytes from this path and from the
				// formatter path are read the same way.
				return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 5);
			}
    		else
    		{
    		    // Copies the original slice unchanged into targetBytes starting at offset.
    		    return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
    		}
		}
    }

    /// <summary>
	/// This class is auto-generated.
	/// <see cref="global::Model.Pvp_TeamMatch_SkillupList"/>
	/// </summary>
	public class Pvp_TeamMatch_SkillupListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Pvp_TeamMatch_SkillupList>
		where TTypeResolver : ITypeResolver, new()
	{
		public Pvp_TeamMatch_SkillupListFormatter()
		{
		}

		public override int? GetLength()
		{
			// Null because a list object's size depends on how many items DataList holds.
			return null;
		}

		/// <summary>
		/// <see cref="global::Model.Pvp_TeamMatch_SkillupList"/>
		/// </summary>
		/// <returns>bytes count</returns>
		public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_TeamMatch_SkillupList value)
		{
    		var segmentValue = value as IZeroFormatterSegment;
    		if (segmentValue != null)
    		{
    		    // A segment from Deserialize writes itself, which may mean a straight copy of its
    		    // bytes.
    		    return segmentValue.Serialize(ref bytes, offset);
    		}
    
    		if (value == null)
            {
                // Writes the same -1 null marker as the other formatters in this namespace.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

			var startOffset = offset;
			// 12 is the 8-byte header plus one 4-byte table slot, since DataList at index 0 is the
			// only property.
			offset += 12;
    		// The list is written by the formatter that TTypeResolver resolves for List of the
    		// element type; that formatter's byte count advances offset.
    		offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Skillup>>(ref bytes, startOffset, offset, 0, value.DataList);
			// Last index 0 tells a reader that the table has a single slot.
			return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
		}

		public override global::Model.Pvp_TeamMatch_SkillupList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// Reads the total size first; -1 means the list object itself was null.
			byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
			if (byteSize == -1)
			{
			   byteSize = 4;
			   return null;
			}

			// Wraps byteSize bytes from offset, header included; DataList is not read here.
			return new Pvp_TeamMatch_SkillupListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
		}
	}

    /// <summary>
	/// This class is auto-generated.
	/// <see cref="global::Model.Pvp_TeamMatch_SkillupList"/>
 	/// </summary>
	public class Pvp_TeamMatch_SkillupListObjectSegment<TTypeResolver> : global::Model.Pvp_TeamMatch_SkillupList, IZeroFormatterSegment
		where TTypeResolver : ITypeResolver, new()
	{
    	private readonly System.ArraySegment<byte> __originalBytes;
    	private readonly DirtyTracker __tracker;
		private readonly int __binaryLastIndex;
		private readonly byte[] __extraFixedBytes;

		private static readonly int[] __elementSizes =
		{
		    0
		};

		private CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Skillup>> _DataList;

		public Pvp_TeamMatch_SkillupListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
		{
			var bytes = originalBytes.Array;
    		__originalBytes = originalBytes;
    		// The child tracker is shared with the CacheSegment below, so both work against the
    		// same dirty state.
    		__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
		    // __elementSizes lists 0 for DataList, unlike the 4 listed for each int property in
		    // the other segments.
		    this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
			// The CacheSegment is created in the constructor from the bytes that GetSegment
			// selects for index 0, using the stored last index and the tracker. The getter, the
			// setter and Serialize all go through it.
			this._DataList = new CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Skillup>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, __tracker));
		}

		/// <summary>
		/// <see cref="DataList"/>
		/// </summary>
		public override System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Skillup> DataList
		{
			get
			{
				// Returns the CacheSegment's Value; this class holds no list of its own.
				return _DataList.Value;
			}
			set
			{
                // Replaces the value held by the CacheSegment, which was built with this segment's
                // tracker.
                this._DataList.Value = value;
			}
		}

		/// <summary>
		/// segment's serialize buffer can direct copy to parent's serialize buffer.
		/// </summary>
		public bool CanDirectCopy()
		{
		    // Same rule as the other segments: copying is allowed while the tracker is not dirty.
		    return !this.__tracker.IsDirty;
		}

        /// <summary>
        /// if can direct copy requires original byte[].
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            // The whole stored slice, header and all.
            return this.__originalBytes;
        }

        /// <summary>
		/// <see cref="global::Model.Pvp_TeamMatch_SkillupList"/>
		/// </summary>
		/// <returns>next offset</returns>
		public int Serialize(ref byte[] targetBytes, int offset)
		{
			// Rebuilds if extra fixed bytes exist or anything tracked is dirty.
			if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
			{
				var startOffset = offset;
				// Same 12 bytes as the formatter reserves: the header plus one slot.
				offset += 12;
				// _DataList is passed by ref so the helper works on the field itself rather than
				// on a copy.
				offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_TeamMatch_Skillup>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
				// Writes last index 0 to match the formatter's output.
				return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
			}
    		else
    		{
    		    // The original bytes are still exact, so they are copied as they are.
    		    return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
    		}
		}
    }

	/// <summary>
	/// This class is auto-generated.
	/// <see cref="global::Model.Pvp_WRanking_Reward"/>
	/// </summary>
	public class Pvp_WRanking_RewardFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Pvp_WRanking_Reward>
		where TTypeResolver : ITypeResolver, new()
	{
		public Pvp_WRanking_RewardFormatter()
		{
		}

		public override int? GetLength()
		{
			// Null since a null object takes 4 bytes and a filled one takes more.
			return null;
		}

		/// <summary>
		/// <see cref="global::Model.Pvp_WRanking_Reward"/>
		/// </summary>
		/// <returns>bytes count</returns>
		public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_WRanking_Reward value)
		{
    		var segmentValue = value as IZeroFormatterSegment;
    		if (segmentValue != null)
    		{
    		    // Lets a deserialized segment write itself rather than re-encoding its six ints.
    		    return segmentValue.Serialize(ref bytes, offset);
    		}
    
    		if (value == null)
            {
                // Null is written only as -1 in the size slot and takes 4 bytes.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

			var startOffset = offset;
			// Header: total size at startOffset, last index at startOffset + 4.
			offset += 8;
			// Six table slots for indices 0 through 5, so data begins 32 bytes in, as in the other
			// six-int formatter.
			offset += 6 * 4;
			// Properties are written in index order 0 to 5. These indices, not the property names,
			// are how the segment's getters find them, so the getter for each name must use the
			// index given here.
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.WRRwd_Idx);
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.WRRwd_PvP_Idx);
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Rank_Cnd_Type_Idx);
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Rank_Cnd_Value_Min);
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Rank_Cnd_Value_Max);
			offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 5, value.WReward_Item_Idx);

			// 5 as the last index matches the six properties written and the 5 the segment
			// constructor passes to CreateExtraFixedBytes.
			return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
		}

		public override global::Model.Pvp_WRanking_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// Size first, header included; -1 marks null.
			byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
			if (byteSize == -1)
			{
			   // Only the 4 marker bytes are consumed for a null object.
			   byteSize = 4;
			   return null;
			}

			// The segment decodes properties only when they are accessed, reading from this slice
			// of the caller's array.
			return new Pvp_WRanking_RewardObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
		}
	}

    /// <summary>
	/// This class is auto-generated.
	/// <see cref="global::Model.Pvp_WRanking_Reward"/>
 	/// </summary>
	public class Pvp_WRanking_RewardObjectSegment<TTypeResolver> : global::Model.Pvp_WRanking_Reward, IZeroFormatterSegment
		where TTypeResolver : ITypeResolver, new()
	{
    	private readonly System.ArraySegment<byte> __originalBytes;
    	private readonly DirtyTracker __tracker;
		private readonly int __binaryLastIndex;
		private readonly byte[] __extraFixedBytes;

		private static readonly int[] __elementSizes =
		{
		    4,
		    4,
		    4,
		    4,
		    4,
		    4
		};

		public Pvp_WRanking_RewardObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
		{
			var bytes = originalBytes.Array;
    		__originalBytes = originalBytes;
    		// The child tracker is the one the property helpers, CanDirectCopy and Serialize all
    		// use.
    		__tracker = dirtyTracker = dirtyTracker.CreateChild();
			// The stored last index is compared on every access, so the segment can be built over
			// data whose last index differs from 5.
			this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
		    // Same call as in the other six-int segment: stored last index, last index 5 and four
		    // 4-byte widths per property. A non-null result forces a rebuild in Serialize.
		    this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 5, __elementSizes);
		}

		/// <summary>
		/// <see cref="WRRwd_Idx"/>
		/// </summary>
		public override int WRRwd_Idx
		{
			get
			{
				// Index 0; the helper reads from the original bytes, the extra fixed bytes or
				// tracked state, given all of them.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				// The tracker passed with each write is the one Serialize later checks for
				// IsDirty.
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// <see cref="WRRwd_PvP_Idx"/>
		/// </summary>
		public override int WRRwd_PvP_Idx
		{
			get
			{
				// Index 1, matching the formatter's order.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// <see cref="Rank_Cnd_Type_Idx"/>
		/// </summary>
		public override int Rank_Cnd_Type_Idx
		{
			get
			{
				// Index 2.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// <see cref="Rank_Cnd_Value_Min"/>
		/// </summary>
		public override int Rank_Cnd_Value_Min
		{
			get
			{
				// Index 3; the getter at index 4 follows the same pattern.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// <see cref="Rank_Cnd_Value_Max"/>
		/// </summary>
		public override int Rank_Cnd_Value_Max
		{
			get
			{
				// Index 4.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// <see cref="WReward_Item_Idx"/>
		/// </summary>
		public override int WReward_Item_Idx
		{
			get
			{
				// Index 5, the last index recorded in the header.
				return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, __tracker);
			}
			set
			{
				ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, __tracker);
			}
		}

		/// <summary>
		/// segment's serialize buffer can direct copy to parent's serialize buffer.
		/// </summary>
		public bool CanDirectCopy()
		{
		    // Only the tracker's dirty state is consulted.
		    return !this.__tracker.IsDirty;
		}

        /// <summary>
        /// if can direct copy requires original byte[].
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            // The constructor's slice, header included.
            return this.__originalBytes;
        }

        /// <summary>
		/// <see cref="global::Model.Pvp_WRanking_Reward"/>
		/// </summary>
		/// <returns>next offset</returns>
		public int Serialize(ref byte[] targetBytes, int offset)
		{
			// Either condition means the original bytes can't be reused as they are.
			if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
			{
				var startOffset = offset;
				// 8 header bytes plus six 4-byte table slots gives 32.
				offset += 32;
				// Each index is written in turn by the helper from the original bytes, the extra
				// fixed bytes or tracked state, keeping the formatter's order.
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, this.__binaryLastIndex, __originalBytes, this.__extraFixedBytes, this.__tracker);
				// The header gets last index 5, the same as the formatter writes.
				return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 5);
			}
    		else
    		{
    		    // Nothing changed, so the stored encoding is copied as it is.
    		    return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
    		}
		}
    }

    /// <summary>
	/// This class is auto-generated.
	/// <see cref="global::Model.Pvp_WRanking_RewardList"/>
	/// </summary>
	public class Pvp_WRanking_RewardListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Pvp_WRanking_RewardList>
		where TTypeResolver : ITypeResolver, new()
	{
		public Pvp_WRanking_RewardListFormatter()
		{
		}

		public override int? GetLength()
		{
			// Null: the size depends on DataList's contents.
			return null;
		}

		/// <summary>
		/// <see cref="global::Model.Pvp_WRanking_RewardList"/>
		/// </summary>
		/// <returns>bytes count</returns>
		public override int Serialize(ref byte[] bytes, int offset, global::Model.Pvp_WRanking_RewardList value)
		{
    		var segmentValue = value as IZeroFormatterSegment;
    		if (segmentValue != null)
    		{
    		    // A deserialized list segment serializes itself.
    		    return segmentValue.Serialize(ref bytes, offset);
    		}
    
    		if (value == null)
            {
                // The -1 null marker, 4 bytes long.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

			var startOffset = offset;
			// Header plus the single table slot for index 0 gives 12 bytes.
			offset += 12;
    		// DataList goes to the List formatter that TTypeResolver resolves, and its byte count
    		// advances offset.
    		offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_WRanking_Reward>>(ref bytes, startOffset, offset, 0, value.DataList);
			// Last index 0, since DataList is the only property.
			return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
		}

		public override global::Model.Pvp_WRanking_RewardList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
		{
			// A size of -1 means the list object was null.
			byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
			if (byteSize == -1)
			{
			   byteSize = 4;
			   return null;
			}

			// The whole object, header included, becomes the segment's slice; nothing is read yet.
			return new Pvp_WRanking_RewardListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
		}
	}

    /// <summary>
	/// This class is auto-generated.
	/// <see cref="global::Model.Pvp_WRanking_RewardList"/>
 	/// </summary>
	public class Pvp_WRanking_RewardListObjectSegment<TTypeResolver> : global::Model.Pvp_WRanking_RewardList, IZeroFormatterSegment
		where TTypeResolver : ITypeResolver, new()
	{
    	private readonly System.ArraySegment<byte> __originalBytes;
    	private readonly DirtyTracker __tracker;
		private readonly int __binaryLastIndex;
		private readonly byte[] __extraFixedBytes;

		private static readonly int[] __elementSizes =
		{
		    0
		};

		private CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_WRanking_Reward>> _DataList;

		public Pvp_WRanking_RewardListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
		{
			var bytes = originalBytes.Array;
    		__originalBytes = originalBytes;
    		// The child tracker is also handed to the CacheSegment, so list changes and the dirty
    		// check share one tracker.
    		__tracker = dirtyTracker = dirtyTracker.CreateChild();
			this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
		    // Called with last index 0 and element size 0, as in the other list segment.
		    this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);
			// GetSegment selects index 0's bytes, and the CacheSegment built from them backs
			// DataList from then on.
			this._DataList = new CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_WRanking_Reward>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, __tracker));
		}

		/// <summary>
		/// <see cref="DataList"/>
		/// </summary>
		public override System.Collections.Generic.List<global::Model.Pvp_WRanking_Reward> DataList
		{
			get
			{
				// The value comes from the CacheSegment, not from a field of this class.
				return _DataList.Value;
			}
			set
			{
                // The new list is stored in the CacheSegment, which Serialize then passes to the
                // helper.
                this._DataList.Value = value;
			}
		}

		/// <summary>
		/// segment's serialize buffer can direct copy to parent's serialize buffer.
		/// </summary>
		public bool CanDirectCopy()
		{
		    // True while the tracker is clean.
		    return !this.__tracker.IsDirty;
		}

        /// <summary>
        /// if can direct copy requires original byte[].
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            // The full original slice, header included.
            return this.__originalBytes;
        }

        /// <summary>
		/// <see cref="global::Model.Pvp_WRanking_RewardList"/>
		/// </summary>
		/// <returns>next offset</returns>
		public int Serialize(ref byte[] targetBytes, int offset)
		{
			// Extra fixed bytes or a dirty tracker both force a rebuild.
			if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
			{
				var startOffset = offset;
				// 12 bytes: header plus one slot, the same as the formatter.
				offset += 12;
				// Passed by ref so the helper works on the field itself, not a copy.
				offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Pvp_WRanking_Reward>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);
				// Last index 0 in the header, matching the formatter.
				return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
			}
    		else
    		{
    		    // Unchanged, so the original bytes are copied directly.
    		    return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
    		}
		}
    }
}
