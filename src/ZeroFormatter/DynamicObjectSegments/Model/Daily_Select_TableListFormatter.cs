/*
 * Converts Daily_Select_TableList objects to and from a binary record whose one property, DataList
 * at index 0, is a list of Daily_Select_Table. Plain objects are written by Serialize. Deserialize
 * instead returns a Daily_Select_TableListObjectSegment over the record's bytes, whose DataList
 * goes through a CacheSegment built from slot 0. Re-serializing that segment copies the stored
 * bytes, or rebuilds the record if its tracker is dirty or extra fixed bytes were created.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Internal;
using ZeroFormatter.Formatters;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
    public class Daily_Select_TableListFormatter<TTypeResolver> : Formatter<TTypeResolver, global::Model.Daily_Select_TableList>
         where TTypeResolver : ITypeResolver, new()
    {

        public Daily_Select_TableListFormatter()
        {
        }

        /// <summary>
        /// No fixed length, since list size varies.
        /// </summary>
        public override int? GetLength() { return null; }

        public override int Serialize(ref byte[] bytes, int offset, global::Model.Daily_Select_TableList value)
        {

            // Already-deserialized segments handle their own serialization. A null value falls
            // through to the check below.
            var proxy = value as IZeroFormatterSegment;
            if (proxy != null)
            {
                return proxy.Serialize(ref bytes, offset);
            }

            if (value == null)
            {
                // A size of -1 is the null marker, 4 bytes long.
                BinaryUtil.WriteInt32(ref bytes, offset, -1);
                return 4;
            }
            var startOffset = offset;

            // Twelve header bytes: size, last index and the offset slot for index 0.
            offset += 4 + 4 + 4; // size, last-index, property offset
            // Writes the list and stores its offset, taken from startOffset, in slot 0.
            offset += ObjectSegmentHelper.SerializeFromFormatter<TTypeResolver, System.Collections.Generic.List<global::Model.Daily_Select_Table>>(ref bytes, startOffset, offset, 0, value.DataList);
            // Writes size and last index 0. The result is the count of bytes written.
            return ObjectSegmentHelper.WriteSize(ref bytes, startOffset, offset, 0);

        }

        public override global::Model.Daily_Select_TableList Deserialize(ref byte[] bytes, int offset, DirtyTracker tracker, out int byteSize)
        {

            // -1 means null, and only the 4-byte marker is consumed.
            byteSize = BinaryUtil.ReadInt32(ref bytes, offset);
            if (byteSize == -1)
            {
                byteSize = 4;
                return null;
            }

            // Wraps the record's bytes without decoding the list.
            return new Daily_Select_TableListObjectSegment<TTypeResolver>(tracker, new ArraySegment<byte>(bytes, offset, byteSize));
        }
    }

    /// <summary>
    /// type: Daily_Select_TableList
    /// </summary>
    public class Daily_Select_TableListObjectSegment<TTypeResolver> : global::Model.Daily_Select_TableList, IZeroFormatterSegment
         where TTypeResolver : ITypeResolver, new()
    {

        /// <summary>
        /// Buffer slice this segment reads from and copies when unchanged.
        /// </summary>
        readonly System.ArraySegment<byte> __originalBytes;
        readonly DirtyTracker __tracker;
        readonly int __binaryLastIndex;
        readonly byte[] __extraFixedBytes;


        CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Daily_Select_Table>> _DataList_cacheSegment;
        public override System.Collections.Generic.List<global::Model.Daily_Select_Table> DataList { get { return _DataList_cacheSegment.Value; } set { _DataList_cacheSegment.Value = value; } }

        public Daily_Select_TableListObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
        {
            var parentBytes = originalBytes.Array;
            __originalBytes = originalBytes;
            // A child tracker records edits made through this segment.
            dirtyTracker = dirtyTracker.CreateChild();
            __tracker = dirtyTracker;
            // Reads the stored last property index, the int after the size.
            __binaryLastIndex = BinaryUtil.ReadInt32(ref parentBytes, originalBytes.Offset + 4);

            // Checks the stored last index against this type's 0 using __elementSizes. A non-null
            // result forces a rebuild in Serialize.
            __extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 0, __elementSizes);


            // The CacheSegment gets the list's bytes via slot 0 and backs the DataList property.
            this._DataList_cacheSegment = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Daily_Select_Table>>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 0, __binaryLastIndex, __tracker));
        }

        /// <summary>
        /// Size 0 is given for the list at index 0. Static initialization happens before the
        /// constructor uses it.
        /// </summary>
        static readonly int[] __elementSizes = new int[] { 0 };

        public bool CanDirectCopy()
        {
            return !this.__tracker.IsDirty;
        }

        public System.ArraySegment<byte> GetBufferReference()
        {
            return __originalBytes;
        }

        public int Serialize(ref byte[] targetBytes, int offset)
        {
            // Rebuild only when edited or when extra fixed bytes exist.
            if (__extraFixedBytes != null || __tracker.IsDirty)
            {

                var startOffset = offset;
                offset += 4 + 4 + 4; // size, last-index, property offset
                // By ref, so the helper can update the cached segment field.
                offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.Collections.Generic.List<global::Model.Daily_Select_Table>>(ref targetBytes, startOffset, offset, 0, ref this._DataList_cacheSegment);
                return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 0);

            }
            else
            {
                // Copies the untouched original record as is.
                return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset); ;
            }
        }
    }
}
