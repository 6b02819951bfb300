/*
 * Reuses survival mode for guild arena battles. The result goes to the guild arena endpoint, each
 * player's HP and MP are loaded from stored guild data, and enemies keep their defaults.
 */
using System.Collections.Generic;
using PacketModel;

public class GuildSurvivalMode : SurvivalMode
{
	public GuildSurvivalMode(eStage_Type type) : base(type)
	{
	}

	protected override eBLSceneName GetMoveSceneName()
	{
		return eBLSceneName.GuildSurvivalResult;
	}

	protected override void ResultSendPost(eBattleResult result, int clearStar)
	{
		// Three player entries are sent, so _player needs at least three.
		Network.ServerControl._RealServer.GuildArenaFinish(
			(string resultProc) => { },
			QueryData._Guild._guildInfo.guild_no,
			clearStar,
			_player[0],
			_player[1],
			_player[2],
			_MonsterSpawner.GetStageTime());
	}

	protected override void ResultHpMp(eBattleResult result)
	{
		// HP and MP are zeroed whatever the result.
		SetHpMpZero(_player, true);
	}

	protected override List<QueryForm.SurvivalHeroInfo> GetEmemyInfos()
	{
		return QueryData._Guild.GetEnemyList();
	}

	protected override void ApplyPlayerHpInfo()
	{
		foreach (Unit unit in _UnitManager._Players)
		{
			GuildArenaHero guildArena = QueryData._Guild.Get_UnitHpInfo((int)unit._UnitName);
			if (guildArena != null)
			{
				SetHpMp(unit, guildArena.hp, guildArena.mp);
			}
		}
	}

	protected override void ApplyEnemyHpInfo()
	{
	}
}
