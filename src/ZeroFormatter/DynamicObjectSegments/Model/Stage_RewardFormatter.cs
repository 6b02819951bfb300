/*
 * Converts Model.Stage_Reward to and from the object layout used here: a header, then six Int32
 * members at indexes 0 to 5. Serialize has three cases. A value that is already a segment writes
 * itself, null becomes a -1 marker, and a plain object has each property written by the resolver's
 * Int32 formatter. Deserialize does not decode the fields. It returns a Stage_RewardObjectSegment
 * over the value's byte range, and that segment reads members on demand.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Stage_Reward]

    /// <summary>
    /// Type:[Model.Stage_Reward] is Dynamic Object Formatter Object
    /// </summary>
    public class Stage_RewardFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Stage_Reward>
        where TTypeResolver : ITypeResolver, new()
    {
        public Stage_RewardFormatter()
        {
        }

        /// <summary>
        /// Null means the encoded size varies per value, so callers cannot assume a fixed length.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Stage_Reward value)
        {
            // A value that came from Deserialize can copy or rebuild its own bytes, which skips
            // the field-by-field path below.
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                return segment.Serialize(ref bytes, offset);
            }

            // Null is encoded as a single int32 of -1 in the size position and takes 4 bytes.
            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Header space is 8 + 4 * (5 + 1) = 32 bytes: size, last index, and six offset slots.
            offset += (8 + 4 * (5 + 1));

            // Properties are written in index order 0 to 5; the indexes must agree with those
            // Stage_RewardObjectSegment reads.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Stage_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Battle_Mode_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 2, value.UserPlay_Gold);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 3, value.Play_Result_Star3_Gold_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 4, value.Play_Result_Star2_Gold_Rate);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 5, value.Play_Result_Star1_Gold_Rate);

            // Fills size and last index 5 for the span from startOffset and returns the bytes
            // written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 5);
        }

        public override global::Model.Stage_Reward Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            // The first int32 is either the object's total byte size or the -1 null marker.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                // The null marker consumed 4 bytes, so byteSize is corrected from -1 to 4.
                byteSize = 4;
                return null;
            }

            // The segment wraps exactly byteSize bytes of the caller's array, and the caller's
            // tracker becomes the parent of its own tracker.
            return new Stage_RewardObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
