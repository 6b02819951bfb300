/*
 * Exposes a serialized Communi_Panel as an object over its source bytes, with six fields by index.
 * The ints at 0, 1, 2 and 5 are read and written in the buffer through ObjectSegmentHelper on each
 * access. The strings at 3 and 4 are held in CacheSegments created in the constructor. One child
 * DirtyTracker is passed to every helper and both caches. The constructor reads the stored last
 * index first, because the extra fixed bytes and the string segments are derived from it.
 * Serialize copies the source span unchanged while the tracker is clean and no extra fixed bytes
 * exist. Otherwise it re-encodes all six fields in index order behind a 32-byte header.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Communi_PanelObjectSegment<TTypeResolver> : global::Model.Communi_Panel, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// Widths by field index: 4 for each int property and 0 for the two strings at indexes 3
        /// and 4, whose size varies.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]
        {
            4,
            4,
            4,
            0,
            0,
            4
        };
        private readonly ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        /// <summary>
        /// The strings have no fixed slot, so each gets a CacheSegment over its field bytes instead
        /// of direct buffer access.
        /// </summary>
        private CacheSegment<TTypeResolver, string> _Emoji_Resource;
        
        private CacheSegment<TTypeResolver, string> _Ballon_Resource;
        public Communi_PanelObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var BINARY = originalBytes.Array;
            __originalBytes = originalBytes;
            // The shared child tracker created here is the one both CacheSegments and the int
            // helpers receive.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The stored last field index is read from the header int32 at Offset + 4.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref BINARY, originalBytes.Offset + 4);
            // This compares the stored layout with this type's last index 5 using the widths
            // above. Non-null makes Serialize rebuild.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 5, __elementSizes);
            // GetSegment picks the bytes of field 3 within the stored layout and field 4 is
            // handled the same way on the next line.
            this._Emoji_Resource = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 3, __binaryLastIndex, __tracker));
            this._Ballon_Resource = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, string>(__tracker, ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 4, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Int field 0, read or written at its slot in the buffer each time through the helpers.
        /// </summary>
        public override int Comm_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int BattleMode_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        public override int View_Target_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker);
            }
        }
        /// <summary>
        /// This string property goes through its CacheSegment, not the fixed-property helpers,
        /// unlike the ints.
        /// </summary>
        public override string Emoji_Resource
        {
            get
            {
                return _Emoji_Resource.Value;
            }
            set
            {
                _Emoji_Resource.Value = value;
            }
        }
        public override string Ballon_Resource
        {
            get
            {
                return _Ballon_Resource.Value;
            }
            set
            {
                _Ballon_Resource.Value = value;
            }
        }
        /// <summary>
        /// Sound_Idx is field 5 and follows the two strings in index order, so its slot comes after
        /// theirs.
        /// </summary>
        public override int Sound_Idx
        {
            get
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker);
            }
            set
            {
                ZeroFormatter.Segments.ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker);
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
            // A dirty tracker or extra fixed bytes rule out the direct copy of the source span.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // The header is 32 bytes: 8 for size and last index plus six 4-byte slots.
                offset += 32;

                // Fields are written strictly by index. Ints use SerializeFixedLength, strings use
                // SerializeCacheSegment, and each returned length moves offset forward.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 3, ref this._Emoji_Resource);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, string>(ref targetBytes, startOffset, offset, 4, ref this._Ballon_Resource);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // The last index 5 is written and the helper returns the total size, header
                // included.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 5);
            }
            else
            {
                // With nothing changed, the whole original range, header and bodies, is copied as
                // is.
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
