/*
 * Wraps Guild_Boss_MonsterGroup rows in one list for ZeroFormatter serialization.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Boss_MonsterGroupList
	{
		[Index(0)] public virtual List<Guild_Boss_MonsterGroup> DataList { get; set; }
	}
}
