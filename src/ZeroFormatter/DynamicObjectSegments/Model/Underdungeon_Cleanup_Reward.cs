/*
 * Maps Model.Underdungeon_Cleanup_Reward, which has five int members at indexes 0 to 4, to
 * ZeroFormatter bytes and back. Writing produces a 28-byte header followed by the five ints, or a
 * single -1 int for null. Reading wraps the byte range in an
 * Underdungeon_Cleanup_RewardObjectSegment. Because every member is a fixed 4-byte int, the
 * segment has no string caches: each property reads and writes by index through
 * ObjectSegmentHelper and shares one child DirtyTracker. Serialize copies the stored bytes
 * unchanged unless something was set or extra fixed bytes exist.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Formatters;
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Underdungeon_Cleanup_RewardFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Underdungeon_Cleanup_Reward>
        where TTypeResolver : ITypeResolver, new()
    {


        public Underdungeon_Cleanup_RewardFormatter()
        {
        }


        /// <summary>
        /// Returns null like the other formatters, so callers treat the length as variable.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }


        public override int Serialize(ref byte[] bytes, int offset, global::Model.Underdungeon_Cleanup_Reward value)
        {
            // An existing segment serializes itself, which can reuse its source bytes when
            // unchanged.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
                return segment.Serialize(ref bytes, offset);

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // The header has 7 slots of 4 bytes: the two leading ints plus one per index 0 to 4,
            // giving 28 bytes, so the first member starts at startOffset + 28.
            offset += 4 * 7;

            // Members are written in index order 0 to 4; these indexes must match the ones in the
            // segment's properties and its Serialize.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 0, value.Stage_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 1, value.Reward_Order);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 2, value.Cleanup_Item_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 3, value.Cleanup_Item_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, int>(ref bytes, startOffset, offset, 4, value.Cleanup_Item_Cnt);

            // 4 is the last index written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 4);
        }


        public override global::Model.Underdungeon_Cleanup_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The size int is -1 for null; byteSize is then reset to 4, the bytes the marker uses.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The segment wraps bytes[offset .. offset + byteSize) in the same array instead of
            // copying it.
            return new Underdungeon_Cleanup_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }


    public class Underdungeon_Cleanup_RewardObjectSegment<TTypeResolver> : global::Model.Underdungeon_Cleanup_Reward, IZeroFormatterSegment
        where TTypeResolver : ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;



        /// <summary>
        /// No GetSegment calls are needed here because there are no variable-length members.
        /// </summary>
        public Underdungeon_Cleanup_RewardObjectSegment(DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            byte[] bytes = originalBytes.Array;
            this.__originalBytes = originalBytes;
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();

            this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
            // 4 is this type's highest index; it is passed along with the stored last index read
            // at Offset + 4.
            this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 4, __elementSizes);

        }


        /// <summary>
        /// All five members are 4-byte ints, listed in index order 0 to 4.
        /// </summary>
        private static readonly int[] __elementSizes = new int[]
        {
            4, 
            4, 
            4, 
            4, 
            4
        };

        /// <summary>
        /// Each property calls GetFixedProperty or SetFixedProperty with its own index; the setter
        /// passes the tracker that Serialize later checks.
        /// </summary>
        public override int Stage_Idx
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 0, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Reward_Order
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 1, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Cleanup_Item_Type_Idx
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 2, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Cleanup_Item_Idx
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 3, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }
        public override int Cleanup_Item_Cnt
        {
            get
            {
                
                return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, this.__tracker);
            }
            set
            {
                ObjectSegmentHelper.SetFixedProperty<TTypeResolver, int>(this.__originalBytes, 4, this.__binaryLastIndex, this.__extraFixedBytes, value, this.__tracker);
            }
        }

        /// <summary>
        /// True as long as no change has been tracked.
        /// </summary>
        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild when extra fixed bytes exist or the tracker is dirty; otherwise copy the
            // stored range.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var startOffset = offset;
                offset += 4 * 7;

                // Writes indexes 0 to 4 in order after the 28-byte header, using the same inputs
                // the getters use.
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 0, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 1, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 2, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 3, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);
                offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, int>(ref targetBytes, startOffset, offset, 4, this.__binaryLastIndex, this.__originalBytes, this.__extraFixedBytes, this.__tracker);

                // Closes the header with 4 as the last index, as the formatter does.
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 4);
            }
            else
            {
                // Copies the whole original range, header included, to targetBytes at offset.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
            }
        }
    }
}
