/*
 * Serializes and deserializes Model.Attack_Target_Ai values. Serialize sends a value that is
 * already a segment back to its own Serialize and writes -1 for null. Otherwise it lays out a
 * 16-byte header followed by the two ints. Deserialize reads the leading size and wraps that byte
 * range in an Attack_Target_AiObjectSegment, which reads the same layout.
 */
namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;
    using global::System.Collections.Generic;

    using global::ZeroFormatter;
    using global::ZeroFormatter.Formatters;
    using global::ZeroFormatter.Internal;
    using global::ZeroFormatter.Segments;

    // [Model.Attack_Target_Ai]

    /// <summary>
    /// Type:[Model.Attack_Target_Ai] is Dynamic Object Formatter Object
    /// </summary>
    public class Attack_Target_AiFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Attack_Target_Ai>
        where TTypeResolver : ITypeResolver, new()
    {
        public Attack_Target_AiFormatter()
        {
        }

        /// <summary>
        /// The length is not fixed: a null takes 4 bytes and an object takes 24.
        /// </summary>
        public override int? GetLength()
        {
            return null;
        }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Attack_Target_Ai value)
        {
            var segment = value as IZeroFormatterSegment;
            if (segment != null)
            {
                // An existing segment may copy its original bytes directly instead of being
                // rebuilt field by field.
                return segment.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }

            var startOffset = offset;
            // Skips the header, 8 + 4 × (1 + 1) = 16 bytes. WriteSize fills it in at the end.
            offset += (8 + 4 * (1 + 1));

            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 0, value.Character_Type_Idx);
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, global::System.Int32>(ref bytes, startOffset, offset, 1, value.Attack_Direction_Idx);

            // Last index is 1. The returned size counts from startOffset, so a full object gives
            // 16 + 4 + 4 = 24.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 1);
        }

        public override global::Model.Attack_Target_Ai Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            // A leading -1 is the null marker written by Serialize, and it uses up 4 bytes.
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // The object keeps a reference to this range of the array, not a copy.
            return new Attack_Target_AiObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }
}
