/*
 * Exposes a serialized Combatpw_Compare_Table as an object whose three int properties, at field
 * indexes 0 to 2, live in the source bytes. The class keeps no int fields: each getter and setter
 * passes its field index to ObjectSegmentHelper together with the original bytes, the stored last
 * index, the extra fixed bytes and the shared child tracker. The constructor must read the last
 * index before CreateExtraFixedBytes, because the helpers depend on both. Serialize writes the
 * source bytes back unchanged while the tracker is clean and no extra fixed bytes exist. Otherwise
 * it re-encodes all three ints behind a 20-byte header.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Combatpw_Compare_TableObjectSegment<TTypeResolver> : global::Model.Combatpw_Compare_Table, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        /// <summary>
        /// These are byte widths by field index, each 4 for an int property. CreateExtraFixedBytes
        /// uses them together with the last indexes.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]
        {
            4,
            4,
            4
        };
        private readonly ArraySegment<byte> __originalBytes;
        private readonly DirtyTracker __tracker;
        private readonly int __binaryLastIndex;
        private readonly byte[] __extraFixedBytes;
        public Combatpw_Compare_TableObjectSegment(DirtyTracker dirtyTracker, ArraySegment<byte> originalBytes)
        {
            var BINARY = originalBytes.Array;
            __originalBytes = originalBytes;
            // One child tracker is created per object and shared by all property helpers and
            // Serialize.
            __tracker = dirtyTracker = dirtyTracker.CreateChild();
            // The stored last field index, from the header int32 at Offset + 4, may differ from
            // this type's own last index 2.
            __binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref BINARY, originalBytes.Offset + 4);
            // When the helper returns null, the stored layout alone serves the properties and a
            // plain copy stays possible in Serialize.
            __extraFixedBytes = ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 2, __elementSizes);
        }

        /// <summary>
        /// Field 0, read from and written to the byte buffer on each access, with no local caching.
        /// </summary>
        public override int Combatpw_Compare_Per_Min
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
        /// <summary>
        /// Field 1, handled the same way as field 0.
        /// </summary>
        public override int Combatpw_Compare_Per_Max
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
        /// <summary>
        /// Field 2, the type's last index.
        /// </summary>
        public override int MonsterHp_Per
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
            // A dirty tracker or existing extra fixed bytes means the source span can no longer be
            // copied as is.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                // The header is 20 bytes: 8 for size and last index plus three 4-byte field slots.
                offset += 20;

                // Each call writes one 4-byte int in index order and returns its length. That
                // length advances offset for the next field.
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
                offset += ZeroFormatter.Segments.ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);

                // The argument 2, the type's last index, goes into the header, and the helper
                // returns the total byte count.
                return ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 2);
            }
            else
            {
                return ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
