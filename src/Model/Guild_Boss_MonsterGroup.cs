/*
 * One monster group row, serialized by ZeroFormatter: a group index, a monster count, and one
 * numbered set of level, monster index and skill level.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Boss_MonsterGroup
	{
		[Index(0)] public virtual int Guild_Boss_Group_Idx { get; set; }// Int
		[Index(1)] public virtual int Guild_Boss_Monster_Cnt { get; set; }// Int
		[Index(2)] public virtual int Guild_Boss_Monster_Level_1 { get; set; }// Int
		[Index(3)] public virtual int Guild_Boss_Monster_Idx_1 { get; set; }// Int
		[Index(4)] public virtual int Guild_Boss_Monster_Skill_Level_1 { get; set; }// Int
	}
}
