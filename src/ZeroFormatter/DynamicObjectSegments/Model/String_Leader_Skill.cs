/*
 * Encodes Model.String_Leader_Skill, a record with an integer Idx at index 0 and six strings at
 * indexes 1 to 6, and reads it back as String_Leader_SkillObjectSegment, a lazy view over the
 * source bytes. The formatter writes plain instances member by member and delegates instances that
 * are already segments to their own Serialize. The segment reads Idx from the buffer on each
 * access and keeps each string in a cache segment that decodes on first use. When the tracker is
 * clean and no extra fixed bytes were needed, Serialize copies the original range unchanged.
 * Otherwise it rebuilds the record with the same header, index order and last index 6 that the
 * formatter writes.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class String_Leader_SkillFormatter<TTypeResolver> : ZeroFormatter.Formatters.Formatter<TTypeResolver, global::Model.String_Leader_Skill>
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        public String_Leader_SkillFormatter()
        {
        }

        /// <summary>
        /// Null means variable length, because the six string members vary in size.
        /// </summary>
        public override System.Nullable<int> GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.String_Leader_Skill value)
        {
            // Segments re-emit themselves. This is how an unmodified deserialized object is
            // written back without decoding its strings.
            var segment = value as global::ZeroFormatter.Segments.IZeroFormatterSegment;
            if (segment != null) return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                // A size of -1 is the null marker, and only these 4 bytes are written.
                ZeroFormatter.Internal.BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var __idx = offset;
            // 24 + 12 = 36 bytes: the 8-byte header plus seven 4-byte offset slots for indexes 0
            // to 6. The member data starts right after.
            offset += (24 + 12);
            // Each call returns the bytes it wrote, which moves offset to the next member's start.
            // For example, after the 4-byte Idx, offset is __idx + 40, where the Kor string
            // begins.
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Int32>(ref bytes, __idx, offset, 0, value.Idx);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 1, value.Kor);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 2, value.Eng);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 3, value.Chn_gan);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 4, value.Chn_bun);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 5, value.Jpn);
            offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.String>(ref bytes, __idx, offset, 6, value.Ind);
            // Writes the total size and the highest index, 6, into the header. The segment
            // constructor reads that index back from byte 4.
            return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref bytes, __idx, offset, 6);
        }

        public override global::Model.String_Leader_Skill Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The caller advances by 4, the size of the null marker.
                byteSize = 4;
                return null;
            }

            // The view covers byteSize bytes from offset in the caller's array, and no copy is
            // made.
            return new String_Leader_SkillObjectSegment<TTypeResolver>(tracker, new System.ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    public class String_Leader_SkillObjectSegment<TTypeResolver> : global::Model.String_Leader_Skill, ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;

        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Kor;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Eng;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Chn_gan;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Chn_bun;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Jpn;
        ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Ind;

        public String_Leader_SkillObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var originalBytesArray = originalBytes.Array;
            __originalBytes = originalBytes;
            // The same child tracker goes to the fixed-property helpers and to all six cache
            // segments, so an edit made through any of them is recorded where CanDirectCopy and
            // Serialize check.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            __binaryLastIndex = ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref originalBytesArray, originalBytes.Offset + 4);
            // 6 is this type's last index. A non-null result forces Serialize to rebuild the
            // record instead of copying it.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 6, __elementSizes);
            // No cache segment is made for index 0. Idx has a fixed size and is read through
            // GetFixedProperty, so only the strings at indexes 1 to 6 are wrapped here.
            this._Kor = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 1, __binaryLastIndex, __tracker));
            this._Eng = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 2, __binaryLastIndex, __tracker));
            this._Chn_gan = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
            this._Chn_bun = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
            this._Jpn = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 5, __binaryLastIndex, __tracker));
            this._Ind = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 6, __binaryLastIndex, __tracker));
        }

        public override int Idx
        {
            // Resolves index 0 on every access instead of caching the value. The setter below uses
            // the same index.
            get { return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
            set { ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
        }

        public override System.String Kor
        {
            // The first read decodes the string from its byte range. Later reads use the cached
            // value.
            get { return _Kor.Value; }
            set { _Kor.Value = value; }
        }

        public override System.String Eng
        {
            get { return _Eng.Value; }
            set { _Eng.Value = value; }
        }

        public override System.String Chn_gan
        {
            get { return _Chn_gan.Value; }
            set { _Chn_gan.Value = value; }
        }

        public override System.String Chn_bun
        {
            get { return _Chn_bun.Value; }
            set { _Chn_bun.Value = value; }
        }

        public override System.String Jpn
        {
            get { return _Jpn.Value; }
            set { _Jpn.Value = value; }
        }

        public override System.String Ind
        {
            get { return _Ind.Value; }
            set { _Ind.Value = value; }
        }

        public bool CanDirectCopy()
        {
            // True only while no edit has been recorded on this object's tracker.
            return !__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            // Returns the original byte range itself, not a copy.
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // A rebuild is needed when extra fixed bytes exist or any member was edited. Otherwise
            // the stored bytes are copied as they are.
            if ((__extraFixedBytes != null) || __tracker.IsDirty)
            {
                var __byteSize = offset;
                // Uses the same 36-byte header reservation as the formatter, so both paths produce
                // the same layout.
                offset += (24 + 12);
                // Idx is copied as a fixed 4-byte value. The six strings that follow are written
                // from their cache segments.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, __byteSize, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                // The strings are written in index order 1 to 6 so that each one lands after the
                // previous and matches its offset slot.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, __byteSize, offset, 1, ref _Kor);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, __byteSize, offset, 2, ref _Eng);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, __byteSize, offset, 3, ref _Chn_gan);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, __byteSize, offset, 4, ref _Chn_bun);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, __byteSize, offset, 5, ref _Jpn);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, __byteSize, offset, 6, ref _Ind);
                // The header receives the final size and last index 6.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, __byteSize, offset, 6);
            }

            // Nothing was changed and no extra bytes were needed, so the original record is copied
            // as a whole.
            return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
        }

        /// <summary>
        /// 4 for the integer at index 0. 0 marks the six strings at indexes 1 to 6 as variable
        /// length.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 4, 0, 0, 0, 0, 0, 0 };
    }
}
