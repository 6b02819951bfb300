/*
 * Record of a monster group: its index, a count and its monster list, which is null until
 * assigned.
 */
using System.Collections.Generic;

namespace DataForm
{
	public class Daily_MonsterGroup
	{
		public List<MonsterInfo> MonsterInfoList;

		public int Monster_Group_Idx { get; set; }

		public int Monster_Cnt { get; set; }
	}
}
