/*
 * Per-monster stat, phase, skill and resource data that can be cloned.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;


namespace DataForm
{
	public class MonsterStats : System.ICloneable
	{
		public float[] _LevelUpBaseStats = new float[33];
		public int Monster_Phase_Hp;
		public int Monster_Phase_Idx;
		public Dictionary<int, int> SkillInfo = new Dictionary<int, int>();
		public int Monster_Hp;
		public float MaxHp_Up;
		public int Retreat_Time;
		public string icon_resource;
        public string resource;
		public string BundleName;
		public int Phase_Skin;

		/// <summary>
		/// The skill dictionary is rebuilt entry by entry, so the copy owns its own map.
		/// _LevelUpBaseStats is assigned by reference, so the copy and the original share one
		/// array.
		/// </summary>
		public object Clone()
		{
			MonsterStats nRet;
			var sprit = new MonsterStats();
			sprit._LevelUpBaseStats = _LevelUpBaseStats;
			sprit.Monster_Phase_Hp = Monster_Phase_Hp;
			sprit.Monster_Phase_Idx = Monster_Phase_Idx;
			sprit.icon_resource = icon_resource;
            sprit.resource = resource;
            sprit.BundleName = BundleName;
			sprit.Phase_Skin = Phase_Skin;
			nRet = sprit;
			nRet.SkillInfo.Clear();
			for (int i = 0; i < SkillInfo.Count; i++)
			{
				var info = SkillInfo.ElementAt(i);
				nRet.SkillInfo.Add(info.Key, info.Value);
			}

			return nRet;
		}
	}
}
