/*
 * Converts Guild_Member_Position objects to and from a byte layout made of a fixed-size header and
 * 14 indexed fields: thirteen Int32 values at indexes 0–12 and a string at index 13. The
 * formatter's Serialize either passes a previously deserialized object back to that object's own
 * Serialize, or writes every property through ObjectSegmentHelper. Deserialize copies no fields
 * out. It returns a Guild_Member_PositionObjectSegment, which subclasses the model and reads and
 * writes its properties against the original byte range. That segment hands one child DirtyTracker
 * to its string cache and to every helper call. Each property's index must be the same in the
 * formatter's Serialize, in the getters and setters, and in the segment's Serialize.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using System;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Formatters;

    /// <summary>
    /// Holds no state, so all the work is in Serialize and Deserialize, which must agree on the
    /// header size and on the index given to each property.
    /// </summary>
    public class Guild_Member_PositionFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Guild_Member_Position>
        where TTypeResolver : ITypeResolver, new()
    {

        public Guild_Member_PositionFormatter()
        {
        }

        /// <summary>
        /// Returning null reports that the encoded size is not fixed, since the string at index 13
        /// varies. Callers therefore rely on the count Serialize returns or the byteSize
        /// Deserialize outputs.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Guild_Member_Position value)
        {
            // A value that came from Deserialize is already an IZeroFormatterSegment, and letting
            // it serialize itself allows it to copy its original bytes when unedited. This test
            // comes before the null check, which does no harm because `as` on null yields null.
            var ifs = value as ZeroFormatter.Segments.IZeroFormatterSegment;
            if (ifs != null)
            {
                return ifs.Serialize(ref bytes, offset);
            }
            if (value == null)
            {
                // Null is encoded as a single Int32 of -1 in the slot where Deserialize reads the
                // size, and 4 bytes are reported as written.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;
            // Reserves the header before any field is written. 64 = 8 bytes for the two leading
            // Int32 values (the size Deserialize reads at offset, and the last index the segment
            // reads at offset + 4) plus 4 bytes for each of the 14 indexes 0–13. Adding or
            // removing a field changes this constant.
            offset += 64;

            // Each call writes one property at the running offset and receives startOffset and the
            // index so the field can be tied to the header. Its return value is added to offset,
            // so the fields follow one another in index order. With the thirteen 4-byte Int32
            // fields, the string starts at startOffset + 64 + 52 = startOffset + 116.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Permission_Idx);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Emblem);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.Public);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Intro);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Notice);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Invite);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 6, value.Exile);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 7, value.approval);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 8, value.Appointment);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 9, value.Handover);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 10, value.Dissolution);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 11, value.Limit);
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 12, value.Contribution_Stamina_Max);
            // The string is the last field and the only variable-length one, so its size is what
            // makes the total vary.
            offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.String>(ref bytes, startOffset, offset, 13, value.Position_String);

            // The final argument is the highest index written, 13, and what WriteSize returns is
            // handed back as this object's byte count.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 13);
        }

        public override global::Model.Guild_Member_Position Deserialize(ref byte[] bytes, int offset, global::ZeroFormatter.DirtyTracker tracker, out int byteSize)
        {
            // The first Int32 at offset holds the object's total byte size, or -1 for null.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // Replaces -1 so the caller advances past the 4-byte null marker instead of by a
                // negative amount.
                byteSize = 4;
                return null;
            }

            // Nothing is decoded here; the segment wraps byteSize bytes starting at offset.
            // ArraySegment refers to the caller's array without copying, so later changes to that
            // array show through the returned object.
            return new global::ZeroFormatter.DynamicObjectSegments.Model.Guild_Member_PositionObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// Lazy view of a serialized Guild_Member_Position. It overrides every property to go through
    /// ObjectSegmentHelper against the stored bytes, and implements IZeroFormatterSegment so the
    /// formatter can ask it to encode itself.
    /// </summary>
    public class Guild_Member_PositionObjectSegment<TTypeResolver> : global::Model.Guild_Member_Position, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        /// <summary>
        /// The exact byte range given by Deserialize, header included. The getters, setters and
        /// Serialize use it, and GetBufferReference returns it as is.
        /// </summary>
        readonly ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        /// <summary>
        /// Highest index present in the stored bytes, read from the header. It goes with every
        /// field access and is weighed against the current highest index, 13, when
        /// __extraFixedBytes is built.
        /// </summary>
        readonly int __binaryLastIndex;
        /// <summary>
        /// One size per index: 4 for each Int32 at indexes 0–12 and 0 for the variable-length
        /// string at index 13. It needs a new entry whenever a field is added.
        /// </summary>
        readonly static int[] __elementSizes = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, };
        /// <summary>
        /// When this is non-null, Serialize always rebuilds the layout rather than copying the
        /// stored bytes. It is also passed to every fixed-field get and set.
        /// </summary>
        readonly byte[] __extraFixedBytes;


        /// <summary>
        /// Cache for the string at index 13. It is built over that field's bytes in the constructor
        /// and passed by ref in Serialize, so the helper there can replace it.
        /// </summary>
        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String> _Position_String;

        public Guild_Member_PositionObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The segment works with a child of the given tracker. That child goes to the string
            // cache and to every helper call, and CanDirectCopy and Serialize test its IsDirty.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            // Second Int32 of the header, right after the size that Deserialize read.
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // Has to follow the previous line, because it receives __binaryLastIndex together with
            // the current highest index 13 and the size table.
            __extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 13, global::ZeroFormatter.DynamicObjectSegments.Model.Guild_Member_PositionObjectSegment<TTypeResolver>.__elementSizes);




            // GetSegment picks out the bytes for index 13 using the stored last index; the cache
            // then serves Position_String.
            this._Position_String = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.String>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 13, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Every Int32 property follows this pattern. The getter calls GetFixedProperty with its
        /// index, here 0, plus the original bytes, the stored last index and __extraFixedBytes. The
        /// index must equal the one used for Permission_Idx in both Serialize methods.
        /// </summary>
        public override global::System.Int32 Permission_Idx
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            // Nothing is stored in this object. The value goes to SetFixedProperty with the same
            // arguments as the getter plus the tracker.
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Emblem
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Public
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Intro
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Notice
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Invite
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Exile
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// The lower-case name is kept as declared on the model; this property is index 7.
        /// </summary>
        public override global::System.Int32 approval
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Appointment
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Handover
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Dissolution
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        public override global::System.Int32 Limit
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Last Int32 field, at index 12; the string follows at index 13.
        /// </summary>
        public override global::System.Int32 Contribution_Stamina_Max
        {
            get
            {
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker);

            }
            set
            {
                global::ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, global::System.Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }

        /// <summary>
        /// Unlike the Int32 properties, this one reads and writes through the cache made in the
        /// constructor rather than through a helper call on each access.
        /// </summary>
        public override global::System.String Position_String
        {
            get
            {
                return this._Position_String.Value;

            }
            set
            {

                this._Position_String.Value = value;

            }
        }

        /// <summary>
        /// True while the child tracker reports no changes. Serialize also requires
        /// __extraFixedBytes to be null before it copies directly.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        /// <summary>
        /// Returns the original range, header included, rather than a copy of its bytes.
        /// </summary>
        public ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuilds when extra fixed bytes exist or an edit was tracked. Otherwise the stored
            // bytes are still a complete encoding and are copied as they are.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var __segmentStartOffset = offset;
                // Same 64-byte header as the formatter uses: 8 bytes plus 4 for each of the 14
                // indexes.
                offset += 64;

                // Fixed fields are re-encoded from the original bytes, __extraFixedBytes and the
                // tracker, not read through the getters. Indexes run 0–12 in the same order the
                // formatter uses.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, global::System.Int32>(ref targetBytes, __segmentStartOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The cache field goes by ref, so the helper receives its storage location and not
                // a copy of the reference.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.String>(ref targetBytes, __segmentStartOffset, offset, 13, ref _Position_String);

                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __segmentStartOffset, offset, 13);
            }

            // Unedited path: the whole original range is copied into targetBytes at offset, and
            // the helper's byte count is returned.
            return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }
    }
}
