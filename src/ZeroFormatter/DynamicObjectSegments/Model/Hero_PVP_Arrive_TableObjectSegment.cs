/*
 * Serializes and lazily deserializes three model types in ZeroFormatter's indexed object layout.
 * That layout is a 4-byte total size, a 4-byte last field index, one 4-byte offset per field, then
 * the field bodies. The formatters write null as a size of -1 and hand values that are already
 * segments back to their own Serialize. Otherwise they write every property by field index, and
 * WriteSize then fills in the header. Deserialize wraps the byte range in an object segment
 * instead of copying fields out. Each segment reads properties from that buffer on demand, shares
 * a child DirtyTracker, and on Serialize either copies its bytes unchanged or rebuilds them.
 */
#pragma warning disable 168, 219, 414, 618

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    /// <summary>
    /// A Hero_PVP_Arrive_Table backed by its serialized bytes: ten int fields at indices 0 to 9,
    /// each read and written through ObjectSegmentHelper instead of being stored in C# fields.
    /// </summary>
    public class Hero_PVP_Arrive_TableObjectSegment<TTypeResolver> : global::Model.Hero_PVP_Arrive_Table, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The whole serialized object, header included; GetBufferReference hands it out and
        /// DirectCopyAll copies it when nothing forces a rebuild.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        /// <summary>
        /// Child of the tracker passed to the constructor; CanDirectCopy and Serialize consult its
        /// IsDirty flag to choose between copying and rebuilding.
        /// </summary>
        readonly DirtyTracker __tracker;
        /// <summary>
        /// Highest field index recorded in the buffer itself, which can differ from the 9 this type
        /// defines.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// Whatever CreateExtraFixedBytes returns for the recorded and defined last indices; when
        /// non-null, Serialize rebuilds the object even if the tracker is clean.
        /// </summary>
        readonly byte[] __extraFixedBytes;

        public Hero_PVP_Arrive_TableObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // The parameter is reassigned too, so any later use of dirtyTracker in this
            // constructor refers to the child, not the caller's tracker.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Offset + 4 skips the leading size int; the int there is the last field index stored
            // in these bytes.
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 9 is the last index this type defines; __elementSizes is static, so it is already
            // initialized here even though it is declared below.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 9, __elementSizes);
        }

        /// <summary>
        /// One width per field index, all 4 because every property is an int; the length and order
        /// must match indices 0 to 9 used by the properties and by Serialize.
        /// </summary>
        static readonly int[] __elementSizes = { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
        /// <summary>
        /// Field index 0; the getter, the setter and the SerializeFixedLength call for index 0 must
        /// all agree on this slot.
        /// </summary>
        public override int Hero_Idx
        {
            get
            {
                // Both accessors pass the helper the buffer, the recorded last index, the extra
                // bytes and the tracker; only the field index and, in the setter, the value differ
                // from one property to the next.
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// Index 1; each following property repeats this pattern with the next index, up to 9 for
        /// Arrive_capture_y.
        /// </summary>
        public override int HP_Value_MOBA
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int HP_Value_Domination1
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int HP_Value_Domination2
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Arrive_Enemy_x
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Arrive_Enemy_y
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Arrive_Heal_x
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 6, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Arrive_Heal_y
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 7, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Arrive_capture_x
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 8, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        public override int Arrive_capture_y
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 9, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// True while the tracker is not dirty; unlike Serialize, it does not look at
        /// __extraFixedBytes.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original segment itself, which still refers to the same array, so writes
        /// into that array change what this object reads.
        /// </summary>
        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        /// <summary>
        /// Writes the object at offset and returns the number of bytes written; targetBytes is
        /// passed by ref so the helpers may replace it with a larger array.
        /// </summary>
        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when the tracker is dirty or extra fixed bytes exist; otherwise the stored
            // bytes are copied as they are.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __startOffset = offset;
                // Reserve the header: 4 bytes of size, 4 bytes of last index and 4 bytes of offset
                // for each of ten fields, 4 + 4 + 40 = 48.
                offset += 48;
                // Fields are written in index order, each recording its position in header slot n
                // and advancing by the 4 bytes of its int; starting at offset 100, field 0 lands
                // at 148 and field 9 at 184, ending at 188.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 2, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 3, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 4, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 5, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 6, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 7, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 8, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, __startOffset, offset, 9, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);


                // Fills in the size and last index 9 and returns the length; in the trace above,
                // 188 - 100 = 88 bytes.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 9);
            }
            else
            {
                // Copies the original segment as one block and returns its length.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Hero_PVP_Arrive_TableList, whose only field is DataList at index 0.
    /// </summary>
    public class Hero_PVP_Arrive_TableListFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Hero_PVP_Arrive_TableList>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Hero_PVP_Arrive_TableListFormatter()
        {
        }

        /// <summary>
        /// Null marks the length as variable, since DataList can hold any number of entries.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_PVP_Arrive_TableList value)
        {
            {
                // A value that is already a segment serializes itself, which lets an unmodified
                // one copy its stored bytes directly.
                var formatter = (object)value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
                if (formatter != null) return formatter.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // Null is encoded as a size of -1 with no header, taking 4 bytes; Deserialize
                // reads this marker back as null.
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1); // null
                return 4;
            }

            var __startOffset = offset;
            // Header for one field: size, last index and one offset, 4 + 4 + 4 = 12.
            offset += 12;
            // The formatter that TTypeResolver resolves for the list writes DataList after the
            // header, and its position goes into slot 0.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Collections.Generic.List<global::Model.Hero_PVP_Arrive_Table>>(ref bytes, __startOffset, offset, 0, value.DataList);
            // Last index 0 because the type has a single field.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 0);
        }

        public override global::Model.Hero_PVP_Arrive_TableList Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first int is the object's total size, or -1 for null.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Only the 4-byte marker is consumed for null, so the caller advances exactly 4
                // bytes.
                byteSize = 4;
                return null;
            }

            // No fields are read here; the segment wraps bytes from offset to offset + byteSize
            // without copying, so later changes to that array show through the result.
            return new Hero_PVP_Arrive_TableListObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// A Hero_PVP_Arrive_TableList view over its serialized bytes, with DataList held in a
    /// CacheSegment.
    /// </summary>
    public class Hero_PVP_Arrive_TableListObjectSegment<TTypeResolver> : global::Model.Hero_PVP_Arrive_TableList, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;
        /// <summary>
        /// Built once in the constructor over the bytes of field 0; DataList reads and writes go
        /// through it, and Serialize receives it by ref.
        /// </summary>
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Hero_PVP_Arrive_Table>> _DataList;

        public Hero_PVP_Arrive_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // This object and the cache segment built below share this child tracker.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();

            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // The defined last index is 0, and __elementSizes gives field 0 a size of 0 because
            // the list has no fixed width.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);
            // GetSegment locates field 0 inside originalBytes using the header and the recorded
            // last index; the cache segment starts from those bytes.
            _DataList = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Hero_PVP_Arrive_Table>>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        static readonly int[] __elementSizes = { 0 };
        public override global::System.Collections.Generic.List<global::Model.Hero_PVP_Arrive_Table> DataList
        {
            get { return _DataList.Value; }
            set { _DataList.Value = value; }
        }

        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Same choice as the other segment: rebuild on a dirty tracker or extra fixed bytes,
            // otherwise copy.
            if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
            {
                var __startOffset = offset;
                // The 12-byte header for the single field, as in the formatter.
                offset += 12;
                // Writes the list from the cache segment after the header and records its position
                // in slot 0.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Hero_PVP_Arrive_Table>>(ref targetBytes, __startOffset, offset, 0, ref this._DataList);

                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __startOffset, offset, 0);
            }
            else
            {
                // Unchanged bytes go out as one block, including DataList bytes that were never
                // read.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }

    /// <summary>
    /// Formatter for Hero_P_Skill_Base, with 28 fields at indices 0 to 27 that mix int, float and
    /// one string.
    /// </summary>
    public class Hero_P_Skill_BaseFormatter<TTypeResolver> : global::ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.Hero_P_Skill_Base>
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public Hero_P_Skill_BaseFormatter()
        {
        }

        /// <summary>
        /// Null because the string field P_Icon_Resource has no fixed length.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Hero_P_Skill_Base value)
        {
            {
                var formatter = (object)value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
                if (formatter != null) return formatter.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                global::ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1); // null
                return 4;
            }

            var __startOffset = offset;
            // Header size is 4 + 4 + 28 × 4 = 120, one offset slot for each of the 28 fields.
            offset += 120;
            // The index argument decides which header slot records the field, so changing an index
            // here changes where a reader finds that field.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 0, value.Hero_PSkill_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 1, value.Hero_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 2, value.Skill_Slot_Num);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 3, value.P_Skill_Target_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 4, value.P_Skill_Active_Type_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 5, value.P_Skill_Active_Per);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 6, value.P_Skill_Type_Idx_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 7, value.P_Skill_Idx_1);
            // Each value goes through the formatter TTypeResolver picks for its type; index 8 is a
            // float even though it sits among ints.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 8, value.Skill_CoolTime_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 9, value.P_Skill_Eff_Idx_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 10, value.P_Skill_Val_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 11, value.P_Skill_LevelUp_Base_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 12, value.P_Skill_Val_Type_Idx_1);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 13, value.P_Skill_Type_Idx_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 14, value.P_Skill_Val_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 15, value.P_Skill_Idx_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 16, value.P_Skill_Eff_Idx_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 17, value.P_Skill_LevelUp_Base_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 18, value.P_Skill_Val_Type_Idx_2);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 19, value.P_Skill_Type_Idx_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 20, value.P_Skill_Val_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 21, value.P_Skill_Idx_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 22, value.P_Skill_Eff_Idx_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 23, value.P_Skill_LevelUp_Base_3);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 24, value.P_Skill_Val_Type_Idx_3);
            // The string's length varies, so the start of every field after index 25 depends on
            // it.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, string>(ref bytes, __startOffset, offset, 25, value.P_Icon_Resource);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, __startOffset, offset, 26, value.P_Skill_OpenGrade_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, float>(ref bytes, __startOffset, offset, 27, value.Power_Value);
            // 27 is the highest index written and is stored in the header as the last index.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __startOffset, offset, 27);
        }

        public override global::Model.Hero_P_Skill_Base Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first int is the total size, or -1 when a null was written.
            byteSize = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Returns a segment view over bytes from offset to offset + byteSize; the skill fields
            // stay in the buffer until read.
            return new Hero_P_Skill_BaseObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}

#pragma warning restore 168, 219, 414, 618
