/*
 * A serializable stage enemy record and its list wrapper for ZeroFormatter. After the stage index
 * and mode at indexes 0 and 1, twelve monster group slots follow. Each slot is a pair of a string
 * and an int, and slot N takes indexes 2N and 2N+1.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Stage_Enemy
    {
		[Index(0)]	public virtual int Stage_Idx { get; set; }
		/// <summary>
		/// Battle_Mode_Type_Idx is a byte here, so it only holds 0 to 255, while Stage_Base_Info
		/// stores the same name as an int.
		/// </summary>
		[Index(1)]	public virtual byte Battle_Mode_Type_Idx { get; set; }
		/// <summary>
		/// For example, slot 5 puts Monster_Group_Expose_5 at index 10 and Monster_Group_Idx_5 at
		/// index 11.
		/// </summary>
		[Index(2)]	public virtual string Monster_Group_Expose_1 { get; set; }
		[Index(3)]	public virtual int Monster_Group_Idx_1 { get; set; }
		[Index(4)]	public virtual string Monster_Group_Expose_2 { get; set; }
		[Index(5)]	public virtual int Monster_Group_Idx_2 { get; set; }
		[Index(6)]	public virtual string Monster_Group_Expose_3 { get; set; }
		[Index(7)]	public virtual int Monster_Group_Idx_3 { get; set; }
		[Index(8)]	public virtual string Monster_Group_Expose_4 { get; set; }
		[Index(9)]	public virtual int Monster_Group_Idx_4 { get; set; }
		[Index(10)]	public virtual string Monster_Group_Expose_5 { get; set; }
		[Index(11)]	public virtual int Monster_Group_Idx_5 { get; set; }
		[Index(12)]	public virtual string Monster_Group_Expose_6 { get; set; }
		[Index(13)]	public virtual int Monster_Group_Idx_6 { get; set; }
		[Index(14)]	public virtual string Monster_Group_Expose_7 { get; set; }
		[Index(15)]	public virtual int Monster_Group_Idx_7 { get; set; }
		[Index(16)]	public virtual string Monster_Group_Expose_8 { get; set; }
		[Index(17)]	public virtual int Monster_Group_Idx_8 { get; set; }
		[Index(18)]	public virtual string Monster_Group_Expose_9 { get; set; }
		[Index(19)]	public virtual int Monster_Group_Idx_9 { get; set; }
		[Index(20)]	public virtual string Monster_Group_Expose_10 { get; set; }
		[Index(21)]	public virtual int Monster_Group_Idx_10 { get; set; }
		[Index(22)]	public virtual string Monster_Group_Expose_11 { get; set; }
		[Index(23)]	public virtual int Monster_Group_Idx_11 { get; set; }
		/// <summary>
		/// Slot 12 ends the record at index 25.
		/// </summary>
		[Index(24)]	public virtual string Monster_Group_Expose_12 { get; set; }
		[Index(25)]	public virtual int Monster_Group_Idx_12 { get; set; }
    }

[ZeroFormattable]

	public class Stage_EnemyList
	{
		/// <summary>
		/// DataList at index 0 is the wrapper's only member.
		/// </summary>
		[Index(0)] public virtual List<Stage_Enemy>  DataList { get; set; }
	}
}
