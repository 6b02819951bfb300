/*
 * Presents one serialized Monster_A_Skill_Base record as a live view over its byte buffer.
 * Fixed-size members are read and written straight from the bytes by element index, while the five
 * string members are wrapped in cached segments. The constructor reads the stored last index from
 * the record header, builds the extra fixed buffer and the string caches, and gives every member
 * one child dirty tracker. Serialize either copies the original bytes unchanged or rebuilds the
 * record by walking indexes 0 to 52 in order. For that to work, the index used by each property,
 * the size table and the write sequence must all agree.
 */
using ZeroFormatter.Internal;
using ZeroFormatter.Segments;

namespace ZeroFormatter.DynamicObjectSegments.Model
{
  /// <summary>
  /// Overrides every member of the base model with an accessor tied to one element index. Indexes
  /// 40, 41, 45, 50 and 52 are strings and all other indexes are fixed-size, which matches where
  /// the zeros and non-zeros fall in __elementSizes. TTypeResolver is threaded into every helper
  /// call so that all reads, writes and serialization use the same resolver.
  /// </summary>
  public class Monster_A_Skill_BaseObjectSegment<TTypeResolver> : global::Model.Monster_A_Skill_Base, ZeroFormatter.Segments.IZeroFormatterSegment
    where TTypeResolver : ZeroFormatter.Formatters.ITypeResolver, new()
  {
    /// <summary>
    /// The slice this object was built from, never reassigned. Fixed getters and setters read and
    /// write through it, GetBufferReference hands it out as is, and Serialize copies it whole when
    /// nothing forces a rebuild.
    /// </summary>
    readonly System.ArraySegment<byte> __originalBytes;
    /// <summary>
    /// Child tracker created in the constructor and shared by the fixed setters and the string
    /// caches. Its IsDirty flag is what CanDirectCopy reports and one of the two conditions
    /// Serialize checks before rebuilding.
    /// </summary>
    readonly DirtyTracker __tracker;
    /// <summary>
    /// Highest element index present in the stored bytes, read from the header rather than taken
    /// from this class. It is passed to every fixed accessor, to GetSegment and to
    /// CreateExtraFixedBytes, so it must be set before any of them run.
    /// </summary>
    readonly int __binaryLastIndex;
    /// <summary>
    /// Built from the stored last index, this class's last index 52 and the size table. Serialize
    /// rebuilds the record whenever this is non-null, even if no property was ever set.
    /// </summary>
    readonly byte[] __extraFixedBytes;
    
    /// <summary>
    /// One cache per string member, each seeded with the slice for its element index. The field is
    /// passed by ref to SerializeCacheSegment, so after serialization it may hold a different cache
    /// object.
    /// </summary>
    ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Shot_Eff;
    ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Attack_Eff_Resource;
    ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Monster_Skill_Animation;
    ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Hit_Ani;
    ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String> _Attack_Event_Resource;
    
    public Monster_A_Skill_BaseObjectSegment(DirtyTracker dirtyTracker, System.ArraySegment<byte> originalBytes)
    {
      // Local copy of the backing array, needed because BinaryUtil.ReadInt32 takes the array by
      // ref. The read position below still adds the segment's Offset, so a slice that starts
      // partway through the array reads its own header.
      var bytes = originalBytes.Array;
      this.__originalBytes = originalBytes;
      // The chained assignment stores the child tracker in the field and also rebinds the
      // parameter to it. The field must be set here, before the caches below are created, because
      // every cache receives __tracker.
      this.__tracker = dirtyTracker = dirtyTracker.CreateChild();
      // Reads the 32-bit value four bytes past the slice start, so the backing array must reach at
      // least Offset + 8 bytes. Everything after this line depends on the value read here.
      this.__binaryLastIndex = BinaryUtil.ReadInt32(ref bytes, originalBytes.Offset + 4);
      // Must run after __binaryLastIndex is assigned, since it takes that value. The 52 is the
      // last index of this class's layout. It must equal the last position in __elementSizes,
      // which has 53 entries for indexes 0 to 52, and the value passed to WriteSize.
      this.__extraFixedBytes = ObjectSegmentHelper.CreateExtraFixedBytes(__binaryLastIndex, 52, __elementSizes); 
      // GetSegment receives the original slice, the element index 40, the stored last index and
      // the tracker, and its result seeds the cache. Index 40 here must match the index used in
      // the SerializeCacheSegment call for _Shot_Eff.
      this._Shot_Eff = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 40, __binaryLastIndex, __tracker));
      // Index 41 follows 40 directly; both positions hold 0 in __elementSizes, which marks them as
      // strings rather than fixed-size values.
      this._Attack_Eff_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 41, __binaryLastIndex, __tracker));
      // Index 45 sits between the fixed members 44 and 46. It must stay aligned with the zero at
      // position 45 of __elementSizes and with the SerializeCacheSegment call for 45.
      this._Monster_Skill_Animation = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 45, __binaryLastIndex, __tracker));
      // Index 50 lies between the Single at 49 and the Int32 at 51.
      this._Hit_Ani = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 50, __binaryLastIndex, __tracker));
      // Index 52 is the last element, the same value given to CreateExtraFixedBytes and WriteSize.
      // A member added after it would need all three to change.
      this._Attack_Event_Resource = new ZeroFormatter.Segments.CacheSegment<TTypeResolver, System.String>(__tracker, ObjectSegmentHelper.GetSegment(originalBytes, 52, __binaryLastIndex, __tracker));
    }

    /// <summary>
    /// Index 0 is four bytes wide according to __elementSizes. The getter and setter both pass the
    /// original slice, the stored last index and the extra buffer, so the helper decides where
    /// index 0 is read from or written to. The setter also receives the tracker that Serialize
    /// later consults.
    /// </summary>
    public override System.Int32 Monster_A_Skill_Idx
    {
      // The type argument Int32 must match the one used for index 0 in Serialize, or the same
      // bytes would be read one way and written another.
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 0, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Index 1. Each fixed property differs from its neighbours only in its index and type
    /// argument, so an index typo here would silently alias another member's bytes.
    /// </summary>
    public override System.Int32 Monster_A_Skill_Next_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 1, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Monster_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 2, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Atk_Type_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 3, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Skill_Slot_Num
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 4, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Target_Type_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 5, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Target_Condition_Type_IDX
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 6, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// One-byte member. GetFixedProperty and SetFixedProperty are instantiated with Byte here, the
    /// size table holds 1 at position 7, and Serialize uses Byte for index 7. All three must change
    /// together.
    /// </summary>
    public override System.Byte Target_Monster_Cnt
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Byte>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Byte>(__originalBytes, 7, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Index 8 returns to Int32 after the single Byte at 7; no index is skipped even though the
    /// widths differ.
    /// </summary>
    public override System.Int32 Target_Range_Type_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 8, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Single is four bytes wide, the same as Int32, so the size table cannot tell them apart. Only
    /// the type argument decides how the bytes are interpreted, and it must match the Single used
    /// for index 9 in Serialize.
    /// </summary>
    public override System.Single Target_Range
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Single>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Single>(__originalBytes, 9, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Active_CoolTime
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 10, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Spawn_Type_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 11, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Spawn_Idx1
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 12, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Spawn_Idx2
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 13, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Index 14, an Int32 between the two spawn indexes before it and the skill groups after it.
    /// </summary>
    public override System.Int32 Spawn_Val
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 14, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Indexes 15 to 26 form three groups of four Int32 members, each group ordered type, value,
    /// level-up base, value type. Their indexes run without gaps.
    /// </summary>
    public override System.Int32 A_Skill_Type_Idx_1
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 15, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Val_1
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 16, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_LevelUp_Base_1
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 17, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Val_Type_Idx_1
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 18, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Type_Idx_2
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 19, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Val_2
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 20, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_LevelUp_Base_2
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 21, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Val_Type_Idx_2
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 22, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Type_Idx_3
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 23, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Val_3
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 24, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_LevelUp_Base_3
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 25, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Val_Type_Idx_3
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 26, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Interaction_Type_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 27, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Interaction_Rate
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 28, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Interaction_Force
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 29, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Interaction_Angle
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 30, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Second Single in the layout, at index 31. Its four bytes are interpreted as a float only
    /// because of the type argument here and in Serialize.
    /// </summary>
    public override System.Single Interaction_Time
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Single>(__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Single>(__originalBytes, 31, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Index 32 starts a run of Int32 members that ends at 33, just before the alternating Byte and
    /// Int32 entries.
    /// </summary>
    public override System.Int32 Sub_Buff_Level_Base
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 32, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Sub_Buff_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 33, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Byte at index 34 between Int32 members. The size table reads 4, 1, 4, 1, 4, 1, 4 across
    /// positions 33 to 39, matching the alternating Byte and Int32 properties.
    /// </summary>
    public override System.Byte A_Skill_Buff_Level_Base_1
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Byte>(__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Byte>(__originalBytes, 34, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Buff_Type_Idx_1
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 35, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Byte A_Skill_Buff_Level_Base_2
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Byte>(__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Byte>(__originalBytes, 36, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Buff_Type_Idx_2
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 37, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Last of the three Byte members in this run, at index 38. The next Byte appears at 47.
    /// </summary>
    public override System.Byte A_Skill_Buff_Level_Base_3
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Byte>(__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Byte>(__originalBytes, 38, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 A_Skill_Buff_Type_Idx_3
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 39, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 39, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// String members bypass the fixed helpers. The cache created in the constructor answers reads
    /// and receives writes, and Serialize writes it back at index 40.
    /// </summary>
    public override System.String Shot_Eff
    {
      get { return _Shot_Eff.Value; }
      set { _Shot_Eff.Value = value; }
    }

    /// <summary>
    /// Backed by the cache for index 41; reads and writes go only to _Attack_Eff_Resource.
    /// </summary>
    public override System.String Attack_Eff_Resource
    {
      get { return _Attack_Eff_Resource.Value; }
      set { _Attack_Eff_Resource.Value = value; }
    }

    /// <summary>
    /// Index 42 resumes the fixed-size members after the two strings at 40 and 41. The size table
    /// holds 4 at position 42.
    /// </summary>
    public override System.Int32 Sound_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 42, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 42, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Monster_Skill_Atk_Level
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 43, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 43, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Index 44 is the last fixed member before the string at 45.
    /// </summary>
    public override System.Int32 Monster_Skill_Def_Level
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 44, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 44, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// String at index 45, served by its cache. The surrounding fixed members keep their own
    /// consecutive indexes, so inserting a string does not shift them.
    /// </summary>
    public override System.String Monster_Skill_Animation
    {
      get { return _Monster_Skill_Animation.Value; }
      set { _Monster_Skill_Animation.Value = value; }
    }

    /// <summary>
    /// Index 46 follows the string at 45 and uses Int32 both here and in Serialize.
    /// </summary>
    public override System.Int32 Invincible_In_Use
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 46, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 46, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Byte member at index 47. The size table holds 1 there, and Serialize uses Byte for index 47.
    /// </summary>
    public override System.Byte Collision_State
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Byte>(__originalBytes, 47, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Byte>(__originalBytes, 47, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    public override System.Int32 Monster_Skill_Sound_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 48, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 48, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Third Single, at index 49. It is four bytes wide like its Int32 neighbours, and only the
    /// type argument tells them apart.
    /// </summary>
    public override System.Single Mass_Rate
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Single>(__originalBytes, 49, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Single>(__originalBytes, 49, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// String at index 50, read and written through _Hit_Ani.
    /// </summary>
    public override System.String Hit_Ani
    {
      get { return _Hit_Ani.Value; }
      set { _Hit_Ani.Value = value; }
    }

    /// <summary>
    /// Index 51 is the last fixed-size member; only the string at 52 comes after it.
    /// </summary>
    public override System.Int32 Monster_ASkill_Next_Type_Idx
    {
      get { return ObjectSegmentHelper.GetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 51, __binaryLastIndex, __extraFixedBytes, __tracker); }
      set { ObjectSegmentHelper.SetFixedProperty<TTypeResolver, System.Int32>(__originalBytes, 51, __binaryLastIndex, __extraFixedBytes, value, __tracker); }
    }

    /// <summary>
    /// Last element of the layout, at index 52, served by its cache and written last in Serialize.
    /// </summary>
    public override System.String Attack_Event_Resource
    {
      get { return _Attack_Event_Resource.Value; }
      set { _Attack_Event_Resource.Value = value; }
    }
    
    /// <summary>
    /// Width in bytes of each element by index, with 53 entries for indexes 0 to 52. Int32 and
    /// Single entries are 4, Byte entries are 1, and the strings at 40, 41, 45, 50 and 52 are 0.
    /// Worked sum: 43 entries of 4 and 5 entries of 1 give 43 × 4 + 5 = 177 bytes of fixed-size
    /// data. It is static and assigned by its initializer, so it is ready before the constructor
    /// passes it to CreateExtraFixedBytes.
    /// </summary>
    static readonly int[] __elementSizes = new []{4, 4, 4, 4, 4, 4, 4, 1, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 1, 4, 1, 4, 1, 4, 0, 0, 4, 4, 4, 0, 4, 1, 4, 4, 0, 4, 0};
    
    
    /// <summary>
    /// Reports only the tracker's dirty flag. Serialize also rebuilds when __extraFixedBytes is
    /// non-null, so a true result here does not by itself decide which branch Serialize takes.
    /// </summary>
    public bool CanDirectCopy()
    {
      return !__tracker.IsDirty;
    }

    /// <summary>
    /// Returns exactly the slice the constructor received. Nothing here re-encodes it, so it
    /// contains the bytes as they were stored.
    /// </summary>
    public System.ArraySegment<byte> GetBufferReference()
    {
      return __originalBytes;
    }

    /// <summary>
    /// Writes the record into targetBytes starting at offset and returns whatever WriteSize or
    /// DirectCopyAll returns. targetBytes is passed by ref, so the helpers may replace the array
    /// and callers must keep using their variable after the call.
    /// </summary>
    public int Serialize(ref byte[] targetBytes, int offset)
    {
      // Takes the rebuild path when the extra buffer exists or when anything recorded through the
      // tracker made it dirty. Otherwise the original slice is used unchanged.
      if (this.__extraFixedBytes != null || this.__tracker.IsDirty)
      {
        // startOffset keeps the record start, while offset advances. Every helper receives both,
        // so each write knows where the record begins as well as where the current element goes.
        var startOffset = offset;
        // In ZeroFormatter's object layout the header comes first: a 4-byte size, the 4-byte last
        // index read in the constructor, and one 4-byte offset per element. That is 8 + 53 × 4 =
        // 220 bytes, so the first element is written at startOffset + 220. This constant must
        // change whenever the last index changes.
        offset += 220;
        // The calls must stay in index order 0 to 52. Each one returns the number of bytes it
        // wrote and offset accumulates them, so reordering or skipping a call would place later
        // elements at the wrong positions.
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 0, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 1, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 2, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 3, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 4, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 5, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 6, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        // Index 7 uses Byte here, matching the property's Byte accessors and the 1 in the size
        // table.
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Byte>(ref targetBytes, startOffset, offset, 7, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 8, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        // Index 9 is written as Single, matching the accessor type. Writing it as Int32 would keep
        // the same width but re-encode the float's value.
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Single>(ref targetBytes, startOffset, offset, 9, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 10, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 11, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 12, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 13, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 14, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 15, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 16, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 17, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 18, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 19, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 20, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 21, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 22, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 23, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 24, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 25, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 26, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 27, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 28, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 29, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 30, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Single>(ref targetBytes, startOffset, offset, 31, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 32, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 33, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        // The alternating Byte and Int32 calls for 34 to 39 mirror the property types and the 1, 4
        // pattern in the size table.
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Byte>(ref targetBytes, startOffset, offset, 34, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 35, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Byte>(ref targetBytes, startOffset, offset, 36, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 37, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Byte>(ref targetBytes, startOffset, offset, 38, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 39, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        // The string at 40 goes through its cache instead of the fixed path. The field is passed
        // by ref, so it may hold a different cache afterwards.
        offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 40, ref _Shot_Eff);
        offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 41, ref _Attack_Eff_Resource);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 42, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 43, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 44, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        // The string at 45 is written between the fixed members 44 and 46, keeping strict index
        // order.
        offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 45, ref _Monster_Skill_Animation);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 46, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Byte>(ref targetBytes, startOffset, offset, 47, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 48, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Single>(ref targetBytes, startOffset, offset, 49, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        // The string at 50 sits between the Single at 49 and the Int32 at 51.
        offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 50, ref _Hit_Ani);
        offset += ObjectSegmentHelper.SerializeFixedLength<TTypeResolver, System.Int32>(ref targetBytes, startOffset, offset, 51, __binaryLastIndex, __originalBytes, __extraFixedBytes, __tracker);
        // The last element, 52, is written last, so offset now marks the end of the record.
        offset += ObjectSegmentHelper.SerializeCacheSegment<TTypeResolver, System.String>(ref targetBytes, startOffset, offset, 52, ref _Attack_Event_Resource);
        // WriteSize receives the record start, the end offset and the last index 52. Its return
        // value becomes the method's result.
        return ObjectSegmentHelper.WriteSize(ref targetBytes, startOffset, offset, 52);
      }
      else
      {
        // Unchanged record with no extra buffer: DirectCopyAll copies the original slice into
        // targetBytes at offset, and its return value becomes the result.
        return ObjectSegmentHelper.DirectCopyAll(__originalBytes, ref targetBytes, offset);
      }
    }
  }
}
