/*
 * Holds survival mode state built from server responses: the mode summary, own heroes, current
 * stage, enemies, area chest rewards and record-damage rewards. SetSurvivalInfo(string) loads the
 * packet through Parser and rebuilds both the hero array and the enemy list of SurvivalHeroInfo
 * records, while SetSurvivalPass refreshes only stage and enemy data. The reward setters update
 * member info and add received items to the hero's inventory. Enemy HeroInfoData and UnitStatus
 * objects are built on request and cached by unit name until ClearEnemyInfo runs. Query methods
 * combine this state with data tables, balance values and the VIP manager to answer count and
 * reward checks.
 */
using System.Collections.Generic;
using DataTable;
using DataTypes;
using Model;
using PacketModel;
using UnityEngine;

namespace QueryForm
{
	/// <summary>
	/// Hp, mp, power and death flag for one survival hero or enemy, where a death type of 1 marks
	/// it as dead.
	/// </summary>
	public class SurvivalHeroInfo
	{
		public int _index;
		public int _hp;
		public int _mp;
		public int _power;

		private int _deathType;
		
		public SurvivalHeroInfo()
		{
			
		}
		
		public void SetupInfo(int heroIdx, int hp, int mp, int power, int deathType)
		{
			_index = heroIdx;
			_hp = hp;
			_mp = mp;
			_power = power;
			_deathType = deathType;
		}
		
		public bool IsDeadType()
		{
			return _deathType == 1;
		}

		public bool IsAliveType()
		{
			return !IsDeadType();
		}
		
		/// <summary>
		/// True only when the unit is flagged dead and its hp is also 0.
		/// </summary>
		public bool CheckDead()
		{
			return IsDeadType() && _hp == 0;
		}
		
		/// <summary>
		/// True when the unit is not flagged dead but its hp is 0.
		/// </summary>
		public bool IsFirstUse()
		{
			return IsAliveType() && _hp == 0;
		}
	}
	
	public class SurvivalInfo
	{
		private PacketModel.SurvivalInfo _packetInfo;
		
		private SurvivalStageInfo _currentStageInfo;
		private List<SurvivalEnemyList> _currentEnemyInfo;
		private List<SurvivalHero> _heroInfo = new List<SurvivalHero>();
		private List<SurvivalAreaReward> _areaRewardInfo;

		/// <summary>
		/// Stage number that IsLastStageClear treats as the final one.
		/// </summary>
		private const int _maxStage = 18;
		/// <summary>
		/// GetSweepCount returns the hero's inventory count of this item.
		/// </summary>
		private const int _battlePassItemIdx = 400203;
		/// <summary>
		/// Caches filled by CreateEnemyHeroInfoData and CreateEnemyStatus, keyed by unit name, and
		/// emptied only by ClearEnemyInfo.
		/// </summary>
		Dictionary<eUnitName, HeroInfoData> _enemyHeroInfodata = new Dictionary<eUnitName, HeroInfoData> ();
		Dictionary<eUnitName, DataTypes.UnitStatus> _enemyHeroStatus = new Dictionary<eUnitName, DataTypes.UnitStatus> ();

		private SurvivalHeroInfo[] _survivalHeroInfo;
		
		private List<SurvivalDamageRewardList> _newDameageRewardList = new List<SurvivalDamageRewardList>();

		private Dictionary<int, SubItemInfo> _allClearRewarditemDic = new Dictionary<int, SubItemInfo> ();
		/// <summary>
		/// Public offset that GetBattlePassStage subtracts from best_stage: a best stage of 10
		/// gives 6.
		/// </summary>
		public int _minusState = 4;

		/// <summary>
		/// Rebuilt by SetupEnemyHeroInfo on each full load or pass; ClearEnemyInfo does not touch
		/// it.
		/// </summary>
		private List<SurvivalHeroInfo> _survivalEnemyHeroInfos = new List<SurvivalHeroInfo>();
		
		/// <summary>
		/// The hero array and the enemy record list are built only after the parsed lists are
		/// stored, because they are built from those lists.
		/// </summary>
		public void SetSurvivalInfo(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
			
			_packetInfo = Parser.GetSurvivalInfo();
			
			_heroInfo = Parser.GetSurvivalHeroInfo();
			_currentStageInfo = Parser.GetSurvivalStageInfo();
			_currentEnemyInfo = Parser.GetSurvivalEnemyInfo();
			_areaRewardInfo = Parser.GetSurvivalAreaRewardInfo();

			_newDameageRewardList = Parser.GetSurvivalDamageRewardList();
			
			SetupHeroInfo(_heroInfo);
			SetupEnemyHeroInfo(_currentEnemyInfo);
		}

		/// <summary>
		/// Replaces only the summary record; heroes, stage and enemies keep their previous values.
		/// </summary>
		public void SetSurvivalInfo(PacketModel.SurvivalInfo info)
		{
			_packetInfo = info;
		}

		public void SetSurvivalClear (string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
		}
		
		/// <summary>
		/// Moves to the next stage's data and enemies and adds received items, while the own-hero
		/// array keeps the values from the last full load.
		/// </summary>
		public void SetSurvivalPass(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
			_currentStageInfo = Parser.GetSurvivalStageInfo();
			_currentEnemyInfo = Parser.GetSurvivalEnemyInfo();
			SetupEnemyHeroInfo(_currentEnemyInfo);
			QueryData._HeroInfo.UpdateItem (Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		/// <summary>
		/// Creates a new array on every call, in the same order as the packet's hero list.
		/// </summary>
		void SetupHeroInfo(List<SurvivalHero> infos)
		{
			_survivalHeroInfo = new SurvivalHeroInfo[infos.Count];
			for (int i = 0; i < infos.Count; i++)
			{
				_survivalHeroInfo[i] = new SurvivalHeroInfo();
				_survivalHeroInfo[i].SetupInfo(infos[i].hero_idx,  infos[i].hp, infos[i].mp, infos[i].hero_power, infos[i].death_type);
			}
		}

		void SetupEnemyHeroInfo(List<SurvivalEnemyList> info)
		{
			_survivalEnemyHeroInfos.Clear ();
			for (int i = 0; i < info.Count; i++)
			{
				SurvivalHeroInfo enemyHeroInfo = new SurvivalHeroInfo();
				enemyHeroInfo.SetupInfo(info[i].enemy_hero_idx,  info[i].enemy_hero_hp, info[i].enemy_hero_mp, info[i].enemy_hero_power, info[i].enemy_hero_death);
				_survivalEnemyHeroInfos.Add(enemyHeroInfo);
			}
		}

		public List<SurvivalHeroInfo> GetEnemyHeroInfos()
		{
			return _survivalEnemyHeroInfos;
		}

		public List<SurvivalEnemyList> GetEnemyList()
		{
			return _currentEnemyInfo;
		}

		public void SetSurvivalAreaRewardInfo(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
			QueryData._HeroInfo.UpdateItem (Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		/// <summary>
		/// The previous dictionary is cleared before the parser's dictionary replaces it, and that
		/// same dictionary is then passed to the inventory update.
		/// </summary>
		public void SetSurvivalAllClearRewardInfo(string data)
		{
			if (_allClearRewarditemDic != null)
			{
				_allClearRewarditemDic.Clear();
			}
			
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
			_allClearRewarditemDic = Parser.GetItemDic ();
			QueryData._HeroInfo.UpdateItem (_allClearRewarditemDic, ItemUpdateType.Reward);
		}
		
		public void SetSurvivalNewDameageRewardInfo(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
			QueryData._HeroInfo.UpdateItem (Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		/// <summary>
		/// Never returns null: a missing dictionary is replaced by an empty one.
		/// </summary>
		public Dictionary<int, SubItemInfo> GetAllClearRewardItemInfo()
		{
			if (_allClearRewarditemDic == null)
			{
				_allClearRewarditemDic = new Dictionary<int, SubItemInfo>();
			}
			return _allClearRewarditemDic;
		}

		public int Get_CurrentStageStep()
		{
			return _currentStageInfo.stage_row;
		}
		
		/// <summary>
		/// Remaining resets are the VIP buy limit plus the balance-table base, minus resets already
		/// used, floored at 0. With a VIP limit of 2, a base of 1 and 1 reset used, it returns 2;
		/// with 5 used, it returns 0. It returns 0 before any summary is stored.
		/// </summary>
		public int GetResetCount()
		{
			
			if (_packetInfo != null)
			{
				int maxBuyCount = SingletonMono<UIVipManager>.Instance.GetMaxContentBuyCount(eVIPContent.survival) + (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Suvival_Initialization_Cnt);
				int restCount = maxBuyCount - _packetInfo.reset_count;
				if (restCount <= 0)
				{
					restCount = 0;
				}
				return restCount;
			}
			
			return 0;
		}
		
		public int GetClearStar()
		{
			return _currentStageInfo.clear_star;
		}
		
		public int GetSweepCount()
		{
			SubItemInfo itemInfo = QueryData._HeroInfo.GetItemData(_battlePassItemIdx);
			if(itemInfo != null)
				return itemInfo.item_count;
			return 0;
		}

		public int GetSurvivalPoint()
		{
			return QueryData._HeroInfo._MemberInfo.sr_point;
		}
		
		/// <summary>
		/// Searches the raw packet hero list rather than the SurvivalHeroInfo array, and returns
		/// null for an unknown index.
		/// </summary>
		public SurvivalHero Get_UnitHpInfo(int unitIdx)
		{
			foreach (SurvivalHero heroInfo in _heroInfo)
			{
				if (heroInfo.hero_idx == unitIdx)
				{
					return heroInfo;
				}
			}
			return null;
		}


		public HeroInfoData CreateEnemyHeroInfoData(int heroIdx, SurvivalEnemyList createEnemyInfo)
		{
			int heroLv = createEnemyInfo.enemy_hero_level;
			int starIndex = createEnemyInfo.enemy_hero_star_idx;
			int heroGrade = createEnemyInfo.enemy_hero_grade;

			return CreateEnemyHeroInfoData(heroIdx, heroLv, starIndex, heroGrade);
		}

		/// <summary>
		/// Builds a new object on every call, but only the first one per unit name goes into the
		/// cache, so GetEnemyHeroInfoData may return a different instance. The grade is also passed
		/// as the ePromotion level for the base equipment.
		/// </summary>
		public HeroInfoData CreateEnemyHeroInfoData(int heroIdx, int heroLv, int starIndex, int heroGrade)
		{
			HeroInfoData enemyHeroInfo = new HeroInfoData ();
			SubMemberHeroInfo subHeroInfo = new SubMemberHeroInfo ();

			subHeroInfo.hero_seq = heroIdx;
			subHeroInfo.hero_grade = heroGrade;
			subHeroInfo.hero_star = starIndex;
			subHeroInfo.hero_level = heroLv;

			subHeroInfo._weaponPromotion = ePromotion.Lower;


			enemyHeroInfo._Team = BLUtils.GetDefaultEnemyTeamColor ();

			enemyHeroInfo._heroInfo = subHeroInfo;
			enemyHeroInfo._heroEquipList = QueryData._HeroInfo.CreateHeroBaseEquipQueryData((eUnitName)heroIdx, heroLv, (ePromotion)heroGrade);

			if (_enemyHeroInfodata.ContainsKey ((eUnitName)heroIdx) == false) 
			{
				_enemyHeroInfodata.Add ((eUnitName)heroIdx,enemyHeroInfo);
			}

			return enemyHeroInfo;
		}

		/// <summary>
		/// Like the method above, this returns a fresh status each time but caches only the first
		/// one per name.
		/// </summary>
		public UnitStatus CreateEnemyStatus(eUnitName enemyName, HeroInfoData enemyHeroInfo)
		{
			UnitStatus unitStatus = new UnitStatus(enemyHeroInfo, enemyName);
			
			if (_enemyHeroStatus.ContainsKey(enemyName) == false) 
			{
				_enemyHeroStatus.Add(enemyName, unitStatus);
			}
			return unitStatus;
		}

		/// <summary>
		/// Expects at least one enemy entry when the list is set, and returns null when the first
		/// enemy has not been created through CreateEnemyHeroInfoData.
		/// </summary>
		public HeroInfoData GetLeaderEnemyHeroInfoData()
		{
			if (_currentEnemyInfo != null) 
			{
				return GetEnemyHeroInfoData ((eUnitName)_currentEnemyInfo[0].enemy_hero_idx);
			}

			return null;
		}

		public HeroInfoData GetEnemyHeroInfoData(eUnitName enemyName)
		{
			if (_enemyHeroInfodata.ContainsKey (enemyName) == true) 
			{
				return _enemyHeroInfodata[enemyName];
			}

			return null;
		}

		public UnitStatus GetEnemyStatus(eUnitName enemyName)
		{
			if (_enemyHeroStatus.ContainsKey (enemyName) == true) 
			{
				return _enemyHeroStatus[enemyName];
			}
			return null;
		}

		/// <summary>
		/// Needs the array built by SetSurvivalInfo(string), and returns null when no hero has that
		/// index.
		/// </summary>
		public SurvivalHeroInfo FindHeroInfo(int heroIdx)
		{
			for (int i = 0; i < _survivalHeroInfo.Length; i++)
			{
				if (_survivalHeroInfo[i]._index == heroIdx)
				{
					return _survivalHeroInfo[i];
				}
			}
			return null;
		}

		public float FindEnemyHpInfo(int heroIdx)
		{
			SurvivalHeroInfo heroInfo = FindEnemyHeroInfo (heroIdx);
			return (heroInfo != null) ? heroInfo._hp : 0;
		}

		public float FindEnemyMpInfo(int heroIdx)
		{
			SurvivalHeroInfo heroInfo = FindEnemyHeroInfo (heroIdx);
			return (heroInfo != null) ? heroInfo._mp : 0;
		}

		/// <summary>
		/// An index with no enemy record counts as dead, while the hp and mp lookups above return 0
		/// for such an index.
		/// </summary>
		public bool IsDeadEnemy(int heroIdx)
		{
			SurvivalHeroInfo heroInfo = FindEnemyHeroInfo (heroIdx);
			return (heroInfo != null) ? heroInfo.IsDeadType() : true;
		}

		SurvivalHeroInfo FindEnemyHeroInfo(int heroIdx)
		{
			for (int i = 0; i < _survivalEnemyHeroInfos.Count; i++)
			{
				if (_survivalEnemyHeroInfos[i]._index == heroIdx)
				{
					return _survivalEnemyHeroInfos[i];
				}
			}
			return null;
		}
		
		/// <summary>
		/// True only at stage 18 when every enemy has hp 0 and a death flag of 1; an empty enemy
		/// list at stage 18 also counts as cleared.
		/// </summary>
		public bool IsLastStageClear()
		{
			if (Get_CurrentStageStep() == _maxStage)
			{
				bool isDead = true;

				_currentEnemyInfo.ForEach(obj=> { 
					isDead = isDead && obj.enemy_hero_hp == 0 && obj.enemy_hero_death == 1;
				});

				if (isDead == true) 
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Uses the first entry for the stage and returns false when the stage has no entry.
		/// </summary>
		public bool IsCheckGetProgressReward(int stage_row)
		{
			foreach (SurvivalAreaReward data in _areaRewardInfo)
			{
				if ( data.stage_row == stage_row)
				{
					return (data.chest_open_use == 1);
				}
			}
			return false;
		}

		/// <summary>
		/// Marks the chest as opened only in this local copy, for every entry that has that stage.
		/// </summary>
		public void SetProgressReward(int stage_row)
		{
			foreach (SurvivalAreaReward data in _areaRewardInfo)
			{
				if ( data.stage_row == stage_row)
				{
					data.chest_open_use = 1;
				}
			}
		}

		public int GetCurrentTotalDameage()
		{
			if (_packetInfo != null)
			{
				return _packetInfo.best_demage;
			}
			return 0;
		}

		/// <summary>
		/// Maps the damage to a reward index through the table, then reports whether that index is
		/// already among the received rewards. It returns false when no list was parsed.
		/// </summary>
		public bool IsCheckGetNewDameageReward(int dameage)
		{
			if (_newDameageRewardList == null)
			{
				return false;
			}

			int rewardIdx = GameData.GetTable<DataTable.Survival_NewRecord_Reward>().GetRewardIdx(dameage);

			foreach (SurvivalDamageRewardList data in _newDameageRewardList)
			{
				if (data.accumulate_idx == rewardIdx)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the reward row only when it has not been received yet, and null otherwise.
		/// </summary>
		public Model.Survival_NewRecord_Reward GetNewDameageRewardInfo(int dameage)
		{
			int rewardIdx = GameData.GetTable<DataTable.Survival_NewRecord_Reward>().GetRewardIdx(dameage);
			if (!IsCheckGetNewDameageReward(dameage))
				return GameData.GetTable<DataTable.Survival_NewRecord_Reward>().GetRewardInfo(rewardIdx);

			return null;
		}

		/// <summary>
		/// Empties both enemy caches so the next stage can build fresh entries; the enemy record
		/// list stays as it is.
		/// </summary>
		public void ClearEnemyInfo()
		{
			_enemyHeroInfodata.Clear ();
			_enemyHeroStatus.Clear ();
		}

		public int GetBestStage()
		{
			return _packetInfo.best_stage;
		}

		public int GetBattlePassStage()
		{
			return _packetInfo.best_stage - _minusState;
		}

		public bool IsNoti()
		{
			// 레벨 제한이 걸려 있다면 Noti 표시 안한다.
			if (BLUtils.GetContentOpenLevel (eBattleModeType.Survival_Main) > QueryData._HeroInfo._MemberInfo.level) 
			{
				return false;
			}

			//차원 Noti 호출이 있거나 초기화 횟수가 존재하면 Noti를 한다.
			if (QueryData._HeroInfo._mainLobbyNotice.survival_notice > 0 || GetResetCount () > 0)
				return true;

			return false;
		}
	}
}
