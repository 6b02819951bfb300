/*
 * Team-match rule data taken from its model unchanged, plus an attack or defense stat bonus at a
 * given level.
 */
using System;
using UnityEngine.SocialPlatforms;

namespace DataForm
{
	[System.Serializable]
	public class PvpTeamMatchRule : Model.Pvp_TeamMatch_Rule
	{

	}

	public class PvpTeamMatchAbilityup
	{
		public enum AbilityType
		{
			Attack,
			Defence,
			max
		}

		public AbilityType _abilityType;
		public UnitStat _stats;
		public int _level;
	}
}
