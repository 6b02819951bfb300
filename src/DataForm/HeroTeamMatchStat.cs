/*
 * Serializable stat record built from a team-match table row.
 */
using System;

namespace DataForm
{
	[Serializable]
	public class HeroTeamMatchStat
	{
		public UnitStat _Stat;

		public eUnitName _unitName;

		public int _teamMatchLevel;

		public HeroTeamMatchStat(Model.Hero_Teammatch_Stats stat)
		{
			// Copies the row into a new UnitStat, casts the row's hero index to eUnitName and
			// keeps its team-match level.
			_Stat = new UnitStat(stat);
			_unitName = (eUnitName)stat.Hero_Idx;
			_teamMatchLevel = stat.Hero_Teammatch_Lv;
		}
	}
}
