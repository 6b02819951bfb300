/*
 * Runs the best-hero arena against an opponent built from QueryData._BestHeroInfo.
 * SetupMonsterSpawner turns each enemy hero record into HeroInfoData on the enemy team for the
 * arena spawner. DoStartBattle spawns them, fills their HP and MP, and copies the current player
 * and monster units into two lists. SetupResult reads those lists to zero the losing side, count
 * kills and deaths for the server report and build the PvP result popup. It then returns the PvP
 * result scene.
 */
using System;
using System.Collections.Generic;
using DataTable;
using Network;
using PVP;
using QueryForm;
using PacketModel;

/// <summary>
/// eStage_Type Mode Object
/// 베스트 히어로
/// </summary>
public class BattleModeArenaPlay : PVEMode
{
	private int _totalDameage;
	/// <summary>
	/// Filled once in DoStartBattle; GetKillCount and GetDeathCount count the dead units in these
	/// lists.
	/// </summary>
	private List<Unit> _player = new List<Unit>();
	private List<Unit> _monster = new List<Unit>();

	public BattleModeArenaPlay(eStage_Type type) : base(type) { }


	public override eBLSceneName SetupResult(eBattleResult result)
	{
		// 타이틀급 모드
		UIManager._Instance.ReleasePops ();
		UIPopUpStack.AllClearPopUps();

        // A loss reports 0 damage; a win keeps the field's current value.
        _totalDameage = result == eBattleResult.Win ? _totalDameage : 0;
        GameData._battleResultData._totalDameage = _totalDameage;


        var resultSceneName = eBLSceneName.PVPResult;
		// A win zeroes the monster side and any other result zeroes the player side. After that,
		// dead players are zeroed as well.
		List<Unit> other = result == eBattleResult.Win ? _monster : _player;
		SetResultHpMp( other );
		_player.ForEach( obj => {
			if(!obj.IsDead())
				return;
			obj._HPCurrent = 0;
			obj._MPCurrent = 0;
		});
		MakePvPResultData(result);

		// 연전 점수 계산을 위한 초기화 
		AsyncBestPvpPlayerInfo leaderInfo = QueryData._BestHeroInfo.GetEnemyLeader();
		// Needs an enemy leader record. Kills are the dead units in _monster and deaths are the
		// dead units in _player.
		ServerControl._RealServer.BestPVPHeroBattleClear(GetKillCount(), GetDeathCount(), leaderInfo.auth_idx, leaderInfo.rank_now, (obj) =>{
			QuestProcessMgr.Check_Arena_Complete();
		});
        return resultSceneName;
	}

	void MakePvPResultData(eBattleResult result)
	{
		ResultData resultData = new ResultData ();
		bool isWin = result == eBattleResult.Win;
		resultData.pvpMode = eBattleModeType.Arena_Expert;
		// The team color follows the win flag, and the mode is reported as Arena_Expert whatever
		// the outcome.
		resultData.eWinTeam = BLUtils.GetDefaultTeamColor(isWin);

		UIPopPvPResult.Setup (resultData);
	}
	int GetKillCount()
	{
		int Count = 0;
		_monster.ForEach( obj =>{
			Count = obj.IsDead () ? Count + 1: Count;
		});
		return Count;
	}

	int GetDeathCount()
	{
		int Count = 0;
		_player.ForEach( obj =>{
			Count = obj.IsDead () ? Count + 1: Count;
		});
		return Count;
	}

	int GetCoinPoint()
	{
		var _curPoint = QueryData._HeroInfo._MemberInfo.ar_point;
		var _oldPoint = QueryData._HeroInfo._OldMemberInfo.ar_point;
		// Arena points gained since the old member info: 1200 now and 1150 before gives 50. The
		// result is negative when points dropped.
		var diffPoint = _curPoint - _oldPoint;
		return diffPoint;
	}



	void SetResultHpMp(List<Unit> _units)
	{
		foreach (Unit _unit in _units) {
			_unit._HPCurrent = 0;
			_unit._MPCurrent = 0;
		}
	}

    protected override void DoCreateWaveTriggerAndBlocks(int stageIndex)
    {
        CreateBlocks();
    }

    protected override void PlayBGM()
    {
        PlayBGM(eSoundID.Bgm_PVP_Moba);
    }

    protected override void CreateMonsterSpawner(int stageIndex)
    {
		_MonsterSpawner = MonsterSpawnerArenaPlay.Create(SingletonScene<BattleManager>.Instance.transform);
    }

    protected override void SetupMonsterSpawner(int stageIndex)
    {
        base.SetupMonsterSpawner(stageIndex);

		List<HeroInfoData> heroes = new List<HeroInfoData> ();

		List<AsyncBestPvpPlayerInfo> enemyHeroes = QueryData._BestHeroInfo.GetEnemyHeroes();

		foreach (AsyncBestPvpPlayerInfo bestPlayerInfo in enemyHeroes) 
		{
			HeroInfoData heroData = new HeroInfoData();
			eUnitName unitName = (eUnitName)bestPlayerInfo.hero_idx;
			heroData.CreateEventChar(unitName, (ePromotion)bestPlayerInfo.hero_grade, bestPlayerInfo.hero_star, bestPlayerInfo.level);

			var eventChar = QueryData._HeroInfo._HeroInfoDataList.Find (obj => {
				return obj._heroInfo.hero_seq == (int)unitName;
			});
			// hero_no comes from the entry in QueryData._HeroInfo with the same hero_seq, or is 0
			// when there is no such entry.
			heroData._heroInfo.hero_no = eventChar == null ? 0 : eventChar._heroInfo.hero_no ;

			heroes.Add (heroData);
			// Set after Add, which still takes effect because the list holds the same object.
			heroData._Team = BLUtils.GetDefaultEnemyTeamColor();
		}
		_MonsterSpawner.CreateHeroMobs(heroes);
    }

	protected override void OnClearWave ()
	{
		BattleModeEvent(eBattleEvent.stage_clear);
		// Needs Init to have stored a non-null clear callback.
		_onStageClear();
	}

	public override bool IsLastWave()
	{
		return false;
	}


    //===========================================================
    // UI
    //===========================================================
    public override void SetupUI(int stageIndex, Unit player, List<Unit> aiPlayers, System.Action onTimeOver = null)
    {
        base.SetupUI(stageIndex, player, aiPlayers, onTimeOver);

        //공용 ==============================
        _UIInfo.HideDropBox();
    }

	protected override void SetClearStageCallback()
	{
	}

	protected override void DoStartBattle()
	{
		_MonsterSpawner.CreateMonsterUseInfo ();
		ApplyEnemyHpInfo ();

		// These are copies taken at battle start, so units added to the UnitManager later are not
		// in the kill or death counts.
		_UnitManager._Players.ForEach (obj => {
			_player.Add (obj);
		});
		_UnitManager._Monsters.ForEach (obj => {
			_monster.Add (obj);
		});
	}

	void ApplyEnemyHpInfo()
	{
		foreach(Unit monster in _UnitManager._Monsters)
		{
			float hp = monster._HPMax;
			float mp = monster._MPMax;
			bool isZero = true;
			// isZero is true, so every monster gets current HP and MP equal to its maxima,
			// truncated to int.
			if(isZero || hp != 0)
			{
				monster._HPCurrent = (int)hp;
				monster._MPCurrent = (int)mp;
			}
		}
	}

    public override DataForm.PassiveSkill CheckLeaderSkill(Unit target)
    {
        eBattleModeType battleModeType = this.GetBattleModeType();
        if (battleModeType == eBattleModeType.UndergroundRaid)
            return null;

        QueryForm.BestHero bestHero = QueryData._BestHeroInfo;

        // The team list for the target's color must be non-empty. Its first entry is the leader,
        // and all its entries form the team.
        List<AsyncBestPvpPlayerInfo> targetTeam = bestHero.GetHeroes(target._UnitTeamColor);

		AsyncBestPvpPlayerInfo leaderInfo = targetTeam[0];
        eUnitName leaderName = (eUnitName)leaderInfo.hero_idx;
		int starGrade = BLUtils.GetStarGrade(leaderInfo.hero_star);

        List<eUnitName> players = new List<eUnitName>();
		foreach (AsyncBestPvpPlayerInfo item in targetTeam) {
			players.Add((eUnitName)item.hero_idx);
		}

        var leaderSkillTable = GameData.GetTable<Leader_Skill_Table>();
        return leaderSkillTable.CheckPassiveSkill(leaderName, starGrade, battleModeType, players, target._UnitName);
    }
}
