/*
 * Gives three model types a binary form: a view that reads and writes its data in place over a
 * byte range, plus formatters that write and read that form. A formatter's Deserialize reads a
 * leading 32-bit size, returns null when it is -1, and otherwise wraps the byte range in an object
 * segment. Each segment constructor reads a second int, four bytes in, as the highest stored
 * member index, and derives extra fixed bytes from it. Property accessors then read and write
 * single members by index through ObjectSegmentHelper, sharing the original bytes, that stored
 * index, the extra bytes and a child DirtyTracker. A segment's Serialize copies its original bytes
 * as they are when nothing is dirty and no extra fixed bytes exist; otherwise it rebuilds the
 * layout one member at a time, and WriteSize finishes the header.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// View of a Vip_Table backed by a byte range: it overrides the 29 int properties of the base
    /// class so that each one goes through ObjectSegmentHelper by position, and it implements
    /// IZeroFormatterSegment so that an unchanged instance can be written back by copying bytes.
    /// TTypeResolver must have a parameterless constructor because it is a type argument to every
    /// helper call.
    /// </summary>
    public class Vip_TableObjectSegment<TTypeResolver> : global::Model.Vip_Table, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// One entry per member index 0 through 28, all 4 because every member is an int. It is
        /// passed to CreateExtraFixedBytes together with the highest index, 28, so its length must
        /// stay equal to the number of members.
        /// </summary>
        static readonly int[] __elementSizes = new[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };

        /// <summary>
        /// The exact range this instance was built over. Its Offset is absolute within Array, so
        /// header reads add to Offset rather than starting at zero. Serialize copies this range as
        /// it stands when nothing has changed.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child tracker made in the constructor. Its IsDirty flag decides whether Serialize may
        /// copy the original bytes or must rebuild them.
        /// </summary>
        readonly ZeroFormatter.DirtyTracker __tracker;
        /// <summary>
        /// Highest member index stored in the original bytes, read from the header rather than
        /// taken from this class. It is passed to every helper call together with the index being
        /// accessed.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Result of CreateExtraFixedBytes for the stored index against 28. A non-null value by
        /// itself forces Serialize to rebuild the layout, even when the tracker is clean.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        /// <summary>
        /// Does no parsing beyond the header: it keeps the byte range and reads only the stored
        /// last index, leaving each member to be read by its own accessor.
        /// </summary>
        public Vip_TableObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            // ReadInt32 takes its array by ref, and a property such as ArraySegment.Array cannot
            // be passed by ref, so the array is copied into a local first.
            var sizeBuffer = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // Changes are tracked on a child of the caller's tracker, not on that tracker itself,
            // so this object keeps a dirty state of its own. The parameter is reassigned too, but
            // it is not used again in this constructor.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Reads the int at byte 4 of the segment. Byte 0 holds the total size, which the
            // formatters' Deserialize reads, so the highest stored index is the second int of the
            // header.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref sizeBuffer, originalBytes.Offset + 4);
            // 28 is the highest index this class defines, matching the last entry of
            // __elementSizes and the 28 passed to WriteSize in Serialize.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 28, __elementSizes);


        }


        /// <summary>
        /// Member index 0. The getter, the setter and SerializeFixedLength all address this value
        /// by that same position, so the index must never be renumbered: stored bytes would then be
        /// read into the wrong property.
        /// </summary>
        public override int Vip_Level
        {
            get
            {
                // Passes the stored last index and the extra fixed bytes along with index 0, so
                // the helper can tell how to find this member in the original bytes.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                // The setter receives the tracker along with the value, so the helper that stores
                // the value also has the child tracker that IsDirty is read from.
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        /// <summary>
        /// Index 1. The accessors from here to index 28 follow the pattern of index 0 and differ
        /// only in the position they pass.
        /// </summary>
        public override int Jewel_Charge_Accumulate
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int Daily_MoppingUp_Ticket
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int Daily_Meat_Buy_Number
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int Daily_Gold_Buy_Number
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int Daily_Meat_Max_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int DailyDungeonTicket_Buy_Number
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int Daily_ArenaTicket_Buy_Number
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int Daily_Survival_Reset_Number
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int SkillPoint_BaseMax_Number
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int Daily_SkillPoint_Buy_Number
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 10, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int Shop_Refresh_Count
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 11, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        /// <summary>
        /// Indexes 12 to 19 form four pairs, one Idx and one Value each. Each property still has
        /// its own slot; nothing ties a pair together in this code.
        /// </summary>
        public override int IsVip_Reword1_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 12, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVip_Reword1_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 13, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 13, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVip_Reword2_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 14, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 14, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVip_Reword2_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 15, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVip_Reword3_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 16, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 16, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVip_Reword3_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 17, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 17, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVip_Reword4_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 18, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 18, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVip_Reword4_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 19, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 19, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVIP_Reword_Jam
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 20, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 20, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVIP_Reword_Gold
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 21, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 21, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        /// <summary>
        /// Indexes 22 to 25 are four separate int slots, read and written on their own like the
        /// others.
        /// </summary>
        public override int IsVip_Package_Goods
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 22, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVip_Package_Cost
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 23, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 23, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVip_Package_Discount_Rate
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 24, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 24, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int IsVip_Package_Oroginal_Cost
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 25, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 25, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int Hero_Dungeon_EnterCount_Buy_Value
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 26, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 26, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        public override int Underdungeon_Cleanup_Time_Decr
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 27, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 27, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }
        /// <summary>
        /// Index 28 is the highest one, the value passed to CreateExtraFixedBytes and to WriteSize.
        /// Adding a member means index 29, a new entry in __elementSizes, a larger reserved header
        /// and a further SerializeFixedLength call.
        /// </summary>
        public override int World_Boss_Ticket_Buy_Number
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 28, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 28, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }

        }

        /// <summary>
        /// Reports only the tracker's dirty state. Unlike Serialize, it does not look at
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the range this instance wraps, not a copy of it, so writes made through the
        /// returned array reach the same buffer the getters read from.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Writes this object at offset in targetBytes and returns the number of bytes written.
        /// targetBytes is passed by ref, so a helper may replace the array, and callers must use
        /// the reference they hold afterwards.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when the stored layout has extra fixed bytes or when any member has
            // changed. In every other case the original bytes are copied as they are.
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                // Kept so that each member helper and WriteSize can place header data relative to
                // the start of this object, while offset moves on through the member data.
                var startOffset = offset;
                // Reserves the header: 4 bytes of size, 4 bytes of last index and 4 bytes per
                // member index, that is 4 + 4 + 29 × 4 = 124. The same rule gives 12 for one
                // member and 24 for four members further down.
                offset += 124;


                // Each call returns the bytes it wrote, which are added to offset, so the members
                // are laid out one after another in index order from 0 to 28.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 6, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 7, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 8, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 9, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 10, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 11, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 12, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 13, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 14, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 15, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 16, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 17, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 18, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 19, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 20, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 21, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 22, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 23, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 24, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 25, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 26, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 27, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                // Last member, index 28. Leaving out any call in this run would leave its header
                // slot unwritten while WriteSize still declares 28 as the last index.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 28, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // WriteSize completes the header from startOffset, the final offset and the last
                // index 28, and its result is the return value of Serialize.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 28);
            }
            else
            {
                // Clean path: the original byte range is copied into targetBytes at offset, which
                // keeps unchanged data byte for byte identical.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes and reads Vip_TableList. GetLength returns null because the size depends on the list
    /// contents.
    /// </summary>
    public class Vip_TableListFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Vip_TableList>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Vip_TableListFormatter()
        {
        }

        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Vip_TableList value)
        {
            // If the value is already a byte-backed segment, it writes itself, so a deserialized,
            // unchanged list is copied instead of being rebuilt field by field.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);
            // Null is written as a size of -1, four bytes long. Deserialize reads this marker back
            // as null.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for one member: 4 + 4 + 1 × 4 = 12 bytes before the list data starts.
            offset += 12;
            // DataList goes through the formatter that TTypeResolver supplies for List<Vip_Table>,
            // at index 0. How a null list is written is up to that formatter.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Vip_Table>>(ref bytes, startOffset, offset, 0, value.DataList);

            // 0 is the last index because the list is the only member. The returned count covers
            // the header and the list data.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);
        }

        /// <summary>
        /// Returns null or a Vip_TableListObjectSegment over exactly byteSize bytes starting at
        /// offset. No member is read here.
        /// </summary>
        public override global::Model.Vip_TableList Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first int is the total size of the object, and it also becomes the view's
            // length. A value of -1 marks null.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the four-byte marker was used for null, so the caller moves on by 4 and not
                // by -1.
                byteSize = 4;
                return null;
            }

            // The array segment covers offset to offset + byteSize. The segment constructor reads
            // the last index from byte 4 of it and makes its own child tracker.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Vip_TableListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// View of a Vip_TableList over bytes, holding a single variable-length member at index 0
    /// inside a CacheSegment.
    /// </summary>
    public class Vip_TableListObjectSegment<TTypeResolver> : global::Model.Vip_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The only entry is 0 and not a fixed width, because the list member has no fixed size.
        /// </summary>
        static readonly int[] __elementSizes = new[] { 0 };

        readonly System.ArraySegment<byte> __originalBytes;
        readonly ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Not readonly, because Serialize passes it by ref to SerializeCacheSegment, which may
        /// replace it.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Vip_Table>> _DataList;

        public Vip_TableListObjectSegment(ZeroFormatter.DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var sizeBuffer = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Same header read as in the other segment: the int at the absolute position Offset +
            // 4 is the highest stored member index.
            this.__binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref sizeBuffer, originalBytes.Offset + 4);
            // 0 is the highest index this class defines, the single DataList member.
            this.__extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes); 


            // GetSegment picks the bytes of member 0 out of the original range, and CacheSegment
            // wraps them together with the child tracker. Getting and setting DataList goes
            // through this object.
            this._DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Vip_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, __tracker));
        }


        public override System.Collections.Generic.List<global::Model.Vip_Table> DataList
        {
            // Both accessors go straight to the CacheSegment's Value. Any caching or change
            // marking happens inside CacheSegment.
            get { return this._DataList.Value; }
            set { this._DataList.Value = value; }
        }

        /// <summary>
        /// Like the Vip_Table version, this reports only IsDirty and does not check
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        /// <summary>
        /// Same two paths as Vip_Table's Serialize: a verbatim copy when nothing changed, otherwise
        /// a rebuild with a 12-byte header and one member.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            if (__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var startOffset = offset;
                // The reserved header is 12 bytes, the same size that
                // Vip_TableListFormatter.Serialize reserves.
                offset += 12;

                // The CacheSegment is passed by ref, so the helper can write cached or changed
                // list contents and may replace the field.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Vip_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList);

                // The last index is 0, which matches the header reserved for a single member.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);
            }
            else
            {
                // Copies the original range into targetBytes at offset and returns what
                // DirectCopyAll reports.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Writes and reads Weapon_Skin_Buff, whose four members are three ints and one float, at
    /// indexes 0 to 3.
    /// </summary>
    public class Weapon_Skin_BuffFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Weapon_Skin_Buff>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {

        public Weapon_Skin_BuffFormatter()
        {
        }

        /// <summary>
        /// Returns null, so callers get no fixed byte length for this type.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Weapon_Skin_Buff value)
        {
            // A value that is already byte-backed serializes itself. Only plain objects go through
            // the member-by-member path below.
            var segment = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);
            // Null is written as the four-byte size -1 and counts as 4 bytes written.
            if (value == null)
            {
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header for four members: 4 + 4 + 4 × 4 = 24 bytes.
            offset += 24;
            // The members are written in index order, each one through the formatter that
            // TTypeResolver supplies for its type, and each call's byte count moves offset
            // forward.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Hero_Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Total_Weapon_Grade);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Weapon_Buff_P_Skill_Idx);
            // Index 3 is the float. Its position must match what the view returned by Deserialize
            // reads at index 3.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, startOffset, offset, 3, value.Power_Value);

            // 3 is the highest index, consistent with the 24-byte header reserved above.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 3);
        }

        public override global::Model.Weapon_Skin_Buff Deserialize(ref byte[] bytes, int offset, ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The leading int is the object's total size, reused as the length of the view's
            // range.
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // No member is decoded here. A Weapon_Skin_BuffObjectSegment is built over offset to
            // offset + byteSize with the caller's tracker.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Weapon_Skin_BuffObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
