/*
 * One guild buff row per index and level, holding upgrade fields, a resource name and a power
 * value, serialized by ZeroFormatter with slots fixed by each Index.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Buff
	{
		[Index(0)] public virtual int GBuff_Idx { get; set; }// Int
		[Index(1)] public virtual int GBuff_Level { get; set; }// Int
		[Index(2)] public virtual int Hero_P_Skill_Base_Idx { get; set; }// Int
		[Index(3)] public virtual int GBuff_Upgrade_Num { get; set; }// Int
		[Index(4)] public virtual int GBuff_Upgrade_Item_Value { get; set; }// Int
		[Index(5)] public virtual string GBuff_Resource { get; set; }// String
		[Index(6)] public virtual int Power_Value { get; set; }// Int
	}
}
