/*
 * Gives byte-backed access to an Item_Etc_Material_TableList produced by its formatter. The
 * constructor takes a child of the given dirty tracker and reads the stored last index. It wraps
 * the bytes of member 0 in a CacheSegment through which DataList is read and assigned. Serialize
 * copies the original bytes unchanged when the tracker is clean and no extra fixed bytes were
 * built. Otherwise it re-encodes the object.
 */
#pragma warning disable 108
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    using global::System;

    using global::Model;

    public class Item_Etc_Material_TableListObjectSegment<TTypeResolver> : global::Model.Item_Etc_Material_TableList, global::ZeroFormatter.Segments.IZeroFormatterSegment
        where TTypeResolver : global::ZeroFormatter.Formatters.ITypeResolver, new()
    {
        readonly global::System.ArraySegment<byte> __originalBytes;
        readonly global::ZeroFormatter.DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly global::System.Byte[] __extraFixedBytes;

        global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Item_Etc_Material_Table>> _DataList;

        /// <summary>
        /// Fixed size per member index; the single 0 marks index 0 as variable-length.
        /// </summary>
        private static readonly int[] __elementSizes = new []
        {
            0
        };

        public Item_Etc_Material_TableListObjectSegment(global::ZeroFormatter.DirtyTracker dirtyTracker, global::System.ArraySegment<byte> originalBytes)
        {
            var array = originalBytes.Array;
            this.__originalBytes = originalBytes;
            // The child tracker goes to GetSegment and the CacheSegment below, and CanDirectCopy
            // and Serialize consult its IsDirty.
            this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
            // Read from offset + 4 because the first Int32 is the record's size; this is the last
            // index present in the stored bytes.
            this.__binaryLastIndex = global::ZeroFormatter.Internal.BinaryUtil.ReadInt32(ref array, originalBytes.Offset + 4);
            // Built from the stored last index, this type's last index 0 and the size table; a
            // non-null result makes Serialize re-encode instead of copying.
            this.__extraFixedBytes = global::ZeroFormatter.Segments.ObjectSegmentHelper.CreateExtraFixedBytes(this.__binaryLastIndex, 0, __elementSizes);

            this._DataList = new global::ZeroFormatter.Segments.CacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Item_Etc_Material_Table>>(__tracker, global::ZeroFormatter.Segments.ObjectSegmentHelper.GetSegment(originalBytes, 0, this.__binaryLastIndex, __tracker));
        }

        public override global::System.Collections.Generic.List<global::Model.Item_Etc_Material_Table> DataList
        {
            get
            {
                return _DataList.Value;
            }
            set
            {
                _DataList.Value = value;
            }
        }

        public bool CanDirectCopy()
        {
            return !__tracker.IsDirty;
        }

        public global::System.ArraySegment<byte> GetBufferReference()
        {
            return this.__originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Either condition means __originalBytes alone no longer describes the object, so a
            // byte copy would be wrong.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {
                var baseOffset = offset;
                // 12 = 8 + 4 × 1, the same header size the formatter reserves for this type.
                offset += 12;
                // DataList is re-encoded as index 0 from its cache segment, and the returned byte
                // count advances offset.
                offset += global::ZeroFormatter.Segments.ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, global::System.Collections.Generic.List<global::Model.Item_Etc_Material_Table>>(ref targetBytes, baseOffset, offset, 0, ref _DataList);
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.WriteSize(ref targetBytes, baseOffset, offset, 0);
            }
            else
            {
                // Clean object with no extra bytes: the original record, header included, is
                // copied to targetBytes as it is.
                return global::ZeroFormatter.Segments.ObjectSegmentHelper.DirectCopyAll(this.__originalBytes, ref targetBytes, offset);
            }
        }

    }
}
