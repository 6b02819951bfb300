/*
 * Describes a monster group by index and count, with one MonsterInfo per monster giving its index,
 * level, skill level and drop item.
 */
using System.Collections.Generic;
using StaticFunction;
using UnityEngine;

namespace DataForm
{ 
	public class MonsterInfo  
	{
		public MonsterInfo()
		{
		}
		public int Monster_Level { get; set; }
		public int Monster_Idx { get; set; }
		public int Monster_Skill_Level { get; set; }
		public int Monster_Drop_Item_Idx { get; set; }

	}

	public class StageMonsterGroup  
	{
		public StageMonsterGroup()
		{
		}

		public int Monster_Group_Idx { get; set; }
		public int Monster_Cnt { get; set; }
		
        public List<MonsterInfo> MonsterInfoList;
	}
}
