/*
 * Holds the client-side state for the best-hero asynchronous PvP mode: the player's own record,
 * the challenge and ranking lists, and the players and rounds of the last battle. Each Set method
 * first loads a response string into the shared Parser and then reads typed lists back from it, so
 * the Parser getters reflect only the most recent SetupData call. Battle entries are split into
 * sides by comparing their auth_idx with _myInfo.auth_idx. That means _myInfo must already be
 * filled, by SetMyInfo through one of the list loaders, before SetPVPChallengeResult or
 * SetPVPHeroInfos run. The split results go into two dictionaries keyed by the default mine and
 * enemy team colours, which the getters then index.
 */
using System.Collections.Generic;

using Share.Standard.NGame;
using Share.Standard.NGame.NLogic.NGroup;

using DataTable;
using PacketModel;

namespace QueryForm
{

	public class BestHero
	{
		/// <summary>
		/// Battle players keyed by team colour and rebuilt by SetupBattleHeroes. The getters below
		/// throw KeyNotFoundException if it has not run yet.
		/// </summary>
		public Dictionary<E_Team.Enum, List<AsyncBestPvpPlayerInfo>> _battleHeroes = new Dictionary<E_Team.Enum, List<AsyncBestPvpPlayerInfo>>();
		/// <summary>
		/// Round entries keyed by team colour, rebuilt by SetupBattleRound and read by
		/// GetRoundInfos, GetTeamWarPoint and GetTeamHeroes.
		/// </summary>
		private Dictionary<E_Team.Enum, List<AsyncBestPvpMatchList>> _roundInfos = new Dictionary<E_Team.Enum, List<AsyncBestPvpMatchList>>();

		public SubAsyncBestPvpInfo _myInfo = null;
		public List<SubAsyncBestPvpChallengeList> _challengeList = null;
		public List<SubAsyncBestPvpTopList> _rankingList = null;
		public List<AsyncBestPvpPlayerInfo> _battlePlayerInfos = null;
		public List<AsyncBestPvpMatchList> _battleRoundInfos = null;
		public AsyncBestPvpBestRankChangeGem _asyncBestPvpBestRankChangeGem = null;

		/// <summary>
		/// Arena point difference from the last challenge result, set by SetStroePoint.
		/// </summary>
		public int _bestPvPStorePoint = 0;
		public bool _isRankChange = false;
		public BestHero()
		{
		}

		private E_Team.Enum GetMineTeamColor()
		{
			return BLUtils.GetDefaultMineTeamColor();
		}

		private E_Team.Enum GetEnemyTeamColor()
		{
			return BLUtils.GetDefaultEnemyTeamColor();
		}

		private void SetupBattleHeroes()
		{
			// Clearing first is required because Dictionary.Add throws on an existing key, so
			// loading a second battle would otherwise fail.
			_battleHeroes.Clear();
			// Entries carrying my auth_idx go under my colour and every other entry goes under the
			// enemy colour. FindAll keeps the parser's order within each side.
			List<AsyncBestPvpPlayerInfo> mineHeroes = _battlePlayerInfos.FindAll(obj => obj.auth_idx == _myInfo.auth_idx);
			_battleHeroes.Add(GetMineTeamColor(), mineHeroes);

			List<AsyncBestPvpPlayerInfo> enemeyHeroes = _battlePlayerInfos.FindAll(obj => obj.auth_idx != _myInfo.auth_idx);
			_battleHeroes.Add(GetEnemyTeamColor(), enemeyHeroes);
		}

		private void SetupBattleRound()
		{
			_roundInfos.Clear();
			List<AsyncBestPvpMatchList> mineRoundInfos = _battleRoundInfos.FindAll(obj => obj.auth_idx == _myInfo.auth_idx);
			_roundInfos.Add(GetMineTeamColor(), mineRoundInfos);

			List<AsyncBestPvpMatchList> enemyRoundInfos = _battleRoundInfos.FindAll(obj => obj.auth_idx != _myInfo.auth_idx);
			_roundInfos.Add(GetEnemyTeamColor(), enemyRoundInfos);
		}

		/// <summary>
		/// Overwrites level, star, grade and weapon grade on my own round entries with values from
		/// the locally held hero info, looked up by hero_idx. Enemy entries keep what the response
		/// carried.
		/// </summary>
		private void ParseMyRoundData()
		{
			_battleRoundInfos.ForEach(obj => {
				if(obj.auth_idx == _myInfo.auth_idx)
				{
					var heroUnit = QueryData._HeroInfo.FindHeroInfoUnitName(obj.hero_idx);
					obj.hero_level = heroUnit._heroInfo.hero_level;
					obj.hero_star = heroUnit._heroInfo.hero_star;
					obj.hero_grade = heroUnit._heroInfo.hero_grade;
					obj.hero_weapon_grade = (int)heroUnit._heroInfo._weaponPromotion;
				}
			});
		}

		public int ChallengerRefreshCount()
		{
			return _myInfo.refresh_count;
		}

		public List<AsyncBestPvpPlayerInfo> GetHeroes(E_Team.Enum team)
		{
			return _battleHeroes[team];
		}

		public AsyncBestPvpPlayerInfo GetLeader(E_Team.Enum team)
		{
			// The leader is the first entry of the team list, which is the first matching entry in
			// parser order. An empty team throws ArgumentOutOfRangeException.
			return _battleHeroes[team][0];
		}

		public AsyncBestPvpPlayerInfo GetEnemyLeader()
		{
			return GetLeader(GetEnemyTeamColor());
		}

		public AsyncBestPvpPlayerInfo GetMineLeader()
		{
			return GetLeader(GetMineTeamColor());
		}

		public List<AsyncBestPvpPlayerInfo> GetEnemyHeroes()
		{
			return GetHeroes(GetEnemyTeamColor());
		}

		public List<AsyncBestPvpPlayerInfo> GetMineHeroes()
		{
			return GetHeroes(GetMineTeamColor());
		}

		public List<AsyncBestPvpMatchList> GetRoundInfos(E_Team.Enum team)
		{
			return _roundInfos[team];
		}

		/// <summary>
		/// A tie counts as a loss: 2 wins against 2 gives false, while 3 against 2 gives true.
		/// </summary>
		public bool IsWinMine()
		{
			int MineWinCount = GetWinCount(true);
			int EnemyWinCount = GetWinCount(false);

			return MineWinCount > EnemyWinCount;
		}

		public long GetWinnerUserNo()
		{
			// Returns the auth_idx of the winning side's leader, so a tie yields the enemy
			// leader's id.
			return (this.IsWinMine())? _battleHeroes[GetMineTeamColor()][0].auth_idx : _battleHeroes[GetEnemyTeamColor()][0].auth_idx;
		}

		public int GetTeamWarPoint(E_Team.Enum team)
		{
			int warPoint = 0;
			// Sums hero_power over the team's round entries; for example, powers 1000, 1200 and
			// 900 give 3100.
			this._roundInfos[team].ForEach(o => warPoint += o.hero_power);

			return warPoint;
		}

		public List<int> GetTeamHeroes(E_Team.Enum team)
		{
			List<int> heros = new List<int>();
			this._roundInfos[team].ForEach(o => heros.Add(o.hero_idx));

			return heros;
		}

		/// <summary>
		/// Counts round entries with play_result 1 on the chosen side. It reads _battleRoundInfos
		/// directly rather than the split dictionary, so it works once rounds and _myInfo are
		/// loaded.
		/// </summary>
		public int GetWinCount(bool isMine)
		{
			List<AsyncBestPvpMatchList> myTeam = new List<AsyncBestPvpMatchList>();
			if(isMine)
			{
				myTeam = _battleRoundInfos.FindAll(o => o.auth_idx == _myInfo.auth_idx && o.play_result == 1 );
			}
			else
			{
				myTeam = _battleRoundInfos.FindAll(o => o.auth_idx != _myInfo.auth_idx && o.play_result == 1 );
			}

			return (myTeam != null)? myTeam.Count : 0;
		}

		/// <summary>
		/// Loads the response, refreshes member info and my record, then rebuilds the challenge
		/// list by attaching to each opponent the hero entries that share its auth_idx.
		/// </summary>
		public void SetSlotSave(string data)
		{
			Parser.SetupData(data);
			QueryData._HeroInfo.UpdateMemberInfo();
			SetMyInfo();

			List<AsyncBestPvpChallengeList> asyncChallengeList = Parser.GetChallengeList();
			List<AsyncBestPvpChallengeHeroList> asyncChallengeHeroList = Parser.GetChallengeListHeroList();

			_challengeList = new List<SubAsyncBestPvpChallengeList>();
			asyncChallengeList.ForEach(o => {
					SubAsyncBestPvpChallengeList get = new SubAsyncBestPvpChallengeList();
					var hero = asyncChallengeHeroList.FindAll(hero => hero.auth_idx == o.auth_idx);
					get.SetBase(o, hero);
					_challengeList.Add(get);
				});

			// 상대 랭킹순 정렬
			_challengeList.Sort((x,y) => x._info.rank_now.CompareTo(y._info.rank_now));
		}

		/// <summary>
		/// Same as SetSlotSave except that member info is not refreshed.
		/// </summary>
		public void SetPVPChallengeList(string data)
		{
			Parser.SetupData(data);
			SetMyInfo();

			List<AsyncBestPvpChallengeList> asyncChallengeList = Parser.GetChallengeList();
			List<AsyncBestPvpChallengeHeroList> asyncChallengeHeroList = Parser.GetChallengeListHeroList();

			_challengeList = new List<SubAsyncBestPvpChallengeList>();
			asyncChallengeList.ForEach(o => {
					SubAsyncBestPvpChallengeList get = new SubAsyncBestPvpChallengeList();
					var hero = asyncChallengeHeroList.FindAll(hero => hero.auth_idx == o.auth_idx);
					get.SetBase(o, hero);
					_challengeList.Add(get);
				});

			// 상대 랭킹순 정렬
			_challengeList.Sort((x,y) => x._info.rank_now.CompareTo(y._info.rank_now));
		}

		public void SetPVPRankingList(string data)
		{
			Parser.SetupData(data);
			SetMyInfo();

			List<AsyncBestPvpTopList> asyncRankingList = Parser.GetRankingList();
			List<AsyncBestPvpTopHeroList> asyncRankingHero = Parser.GetRankingHeroList();

			_rankingList = new List<SubAsyncBestPvpTopList>();
			asyncRankingList.ForEach(o => {
					SubAsyncBestPvpTopList get = new SubAsyncBestPvpTopList();
					var hero = asyncRankingHero.FindAll(hero => hero.auth_idx == o.auth_idx);
					get.SetBase(o, hero);
					_rankingList.Add(get);
				});

			// Sorts by rank_now ascending, so rank 1 comes first.
			_rankingList.Sort((x, y) => x._info.rank_now.CompareTo(y._info.rank_now));
		}

		/// <summary>
		/// Order matters here: my round entries are patched before the split. SetMyInfo is not
		/// called, so the _myInfo from an earlier list load decides which side each entry belongs
		/// to.
		/// </summary>
		public void SetPVPChallengeResult(string data)
		{
			Parser.SetupData(data);
			QueryData._HeroInfo.UpdateMemberInfo();
			
			_battlePlayerInfos = Parser.GetBestPvPPlayerInfoList();
			_battleRoundInfos = Parser.GetBestPvPRoundList();

			ParseMyRoundData();
			SetupBattleHeroes();
			SetupBattleRound();

			// 아레나 포인트 셋팅
			SetStroePoint();
		}

		public void SetPVPHeroInfos(string data)
		{
			Parser.SetupData(data);
			QueryData._HeroInfo.UpdateMemberInfo();
			_battlePlayerInfos = Parser.GetBestPvPPlayerInfoList();

			SetupBattleHeroes();
		}

		public void SetMyInfo()
		{
			// A fresh record is always created, so when the response has no entries _myInfo is a
			// default object with an empty hero list rather than null.
			_myInfo = new SubAsyncBestPvpInfo();
			_myInfo._heroes = new List<int>();

			List<AsyncBestPvpInfo> myInfos = Parser.GetPVPArenaMyInfos();

			if(myInfos != null && myInfos.Count > 0)
			{
				_myInfo.SetBase(myInfos);
			}
		}

		/// <summary>
		/// Copies rank_before and rank_now from the first battle-player entry with my auth_idx, and
		/// throws if there is none.
		/// </summary>
		public void UpdateMyRank_Result()
		{
			List<AsyncBestPvpPlayerInfo> myInfos = _battlePlayerInfos.FindAll(obj => obj.auth_idx == _myInfo.auth_idx);

			_myInfo.rank_before = myInfos[0].rank_before;
			_myInfo.rank_now = myInfos[0].rank_now;
		}

		public int GetStorePoint()
		{
			return _bestPvPStorePoint;
		}

		public void SetStroePoint()
		{
			// Current minus previous member arena points; for example, 150 now and 120 before give
			// 30.
			_bestPvPStorePoint = QueryData._HeroInfo._MemberInfo.ar_point - QueryData._HeroInfo._OldMemberInfo.ar_point;
		}

		public void SetBestPvpBestRankChangeGem()
		{
			_asyncBestPvpBestRankChangeGem = Parser.GetBestPvpBestRankChangeGem();
		}

		/// <summary>
		/// Returns the reset gem cost from the match rule table while a cooldown is active, and 0
		/// otherwise. The cooldown check goes through QueryData._BestHeroInfo.
		/// </summary>
		public int GetNeedJamCount()
		{
			PvpBestHeroMatchRule gameTable = GameData.GetTable<PvpBestHeroMatchRule>();
			int gemValue = gameTable.GetValue(PvpBestHeroMatchRule.eMatchRule.CoolTime_Reset_Gem);

			if (!QueryData._BestHeroInfo.IsCoolTime())
				return 0;

            return gemValue;
		}

		public bool IsCoolTime()
		{
			// A positive next_battle_time means a cooldown is running; zero or less means none is.
			return QueryData._BestHeroInfo._myInfo.next_battle_time > 0;
		}

		public bool IsFreeRefresh()
		{
			PvpBestHeroMatchRule gameTable = GameData.GetTable<PvpBestHeroMatchRule>();
			int challengeValue = QueryData._BestHeroInfo.ChallengerRefreshCount();
			int freeCount = gameTable.GetValue(PvpBestHeroMatchRule.eMatchRule.Refresh_Free_Count);
			
			// Refreshing is free while used refreshes are below the table limit. With a limit of
			// 3, a refresh_count of 2 gives true and 3 gives false.
			return freeCount > challengeValue;
		}
	}
}
