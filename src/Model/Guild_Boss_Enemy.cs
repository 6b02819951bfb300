/*
 * One enemy row linking a stage index to five numbered monster groups, serialized by ZeroFormatter
 * with slots fixed by each Index.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Boss_Enemy
	{
		[Index(0)] public virtual int Idx { get; set; }// Int
		[Index(1)] public virtual int Stage_Idx { get; set; }// Int
		/// <summary>
		/// Each group has a string Expose field followed by an int Idx field, alternating through
		/// slots 2 to 11.
		/// </summary>
		[Index(2)] public virtual string Monster_Group_Expose_1 { get; set; }// String
		[Index(3)] public virtual int Monster_Group_Idx_1 { get; set; }// Int
		[Index(4)] public virtual string Monster_Group_Expose_2 { get; set; }// String
		[Index(5)] public virtual int Monster_Group_Idx_2 { get; set; }// Int
		[Index(6)] public virtual string Monster_Group_Expose_3 { get; set; }// String
		[Index(7)] public virtual int Monster_Group_Idx_3 { get; set; }// Int
		[Index(8)] public virtual string Monster_Group_Expose_4 { get; set; }// String
		[Index(9)] public virtual int Monster_Group_Idx_4 { get; set; }// Int
		[Index(10)] public virtual string Monster_Group_Expose_5 { get; set; }// String
		[Index(11)] public virtual int Monster_Group_Idx_5 { get; set; }// Int
	}
}
