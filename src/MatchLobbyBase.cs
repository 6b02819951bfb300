/*
 * Runs the lobby panel for one PVP match mode. Setup stores the mode, the challenge counts and the
 * user info. It then fills the header (own rank, points, weekly scores, challenge counter, open
 * state and reward preview) and loads the shared rank list into the ranking grid. The tab methods
 * request ranking, friend or guild data from the server and refresh that same ranking grid in
 * their callbacks. The grids and the challenge label must be linked through the Link methods
 * before Setup, because Setup and the tab handlers use them. Subclasses override StartGame,
 * SetupWeeklyScores, SetupLegueReward and ShowDetail for per-mode behaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MatchLobbyBase : RankingBase {
	/// <summary>
	/// Pairs a tab with the placeholder object that SetNoData shows when that tab has no entries.
	/// </summary>
	[Serializable]
	public struct NoDataType {
		public eTabType _noDataType;
		public GameObject _gameobject;
	}

	public enum eTabType {
		Rank,
		Friend,
		Guild,
	}

	public UILabel _weeklyWinAverage;
	public UILabel _challengeCount;
	public GameObject _challengeMaxCount;
	public GameObject _challengeUnlimitCount;
	public UILabel _lockChallengeCount;

	public GameObject _matchIconDeath;
	public GameObject _matchIconTeam;
	public GameObject _matchIconTag;

	public MatchLobbyStarter _matchLobbyStarter;

	public GameObject _baseOffset;
	public GameObject _startBtn;
    public GameObject _stattDisableBtn;

    public GameObject _notOpenContent;
	public UILabel _openTime;
    public UILabel _vipLevel;
    public GameObject _rewarditemObj;
    public GameObject _noRewardObj;

	public UIRewardBase _rewardItem;

	public List<NoDataType> _noDataList;

	protected UIBaseGrid _rankingGrid;
	protected UIBaseGrid _friendGrid;
	protected UIBaseGrid _rewardGrid;
	public PvpUserInfo _pvpUserInfo;
    public PacketModel.TopRanking _myRank;

    /// <summary>
    /// A max count of 0 means unlimited attempts, both in SetupOpenCheck and in
    /// SetupChallengeCount.
    /// </summary>
    protected int _curreentChallengeCount;
	protected int _maxChallengeCount;

	protected eBattleModeType _pvpMode;
    /// <summary>
    /// _pvpTypeIndex selects the entry that SetupOpenCheck caches in _pvpInfo, and SetupOpenTime
    /// later reads that cached entry.
    /// </summary>
    protected int _pvpTypeIndex;
    protected PacketModel.PvpInfoList _pvpInfo;

    protected List<GameObject> _gridDatas;

	/// <summary>
	/// SetupCommonInfo runs first because it sets _myRank, which the rank and reward steps read.
	/// CreateGrid fills the ranking grid only while it is still empty, so a second Setup keeps the
	/// old grid data until a tab refresh.
	/// </summary>
	public virtual void Setup(eBattleModeType mode, int maxChallenge, int currentChallenge, PvpUserInfo pvpUserInfo , int pvpTypeIdx = 0) {
		_curreentChallengeCount = currentChallenge;
		_maxChallengeCount = maxChallenge;
		_pvpUserInfo = pvpUserInfo;
		_pvpMode = mode;
        _pvpTypeIndex = pvpTypeIdx;
		SetupCommonInfo(mode, maxChallenge, currentChallenge, pvpUserInfo);
		SetRankListMode(mode);
		InitGrid(_rankingGrid);
		HideOnOffLineMarkAll();
		CreateGrid(_rankingGrid, QueryData._Pvp._rankList);

        SetNoData(eTabType.Rank, false);

        SetupLeagueInfo(mode, pvpUserInfo);
    }

	/// <summary>
	/// Rank-tab entries never show the online marker. The friend and guild lists turn it back on in
	/// SetFriendGuildRankingList.
	/// </summary>
	protected virtual void HideOnOffLineMarkAll() {
		if (QueryData._Pvp._rankList == null || QueryData._Pvp._rankList.Count == 0) {
			return;
		}
		QueryData._Pvp._rankList.ForEach(o => o._dontshowOnOfflineMark = true);
	}

	/// <summary>
	/// Shows at most the placeholders for the given tab, and hides every other one. For example,
	/// SetNoData(Rank, false) hides them all.
	/// </summary>
	protected void SetNoData(eTabType type, bool isNoData) {
        _noDataList.ForEach(o => o._gameobject.SetActive(o._noDataType == type && isNoData == true));
	}

    protected void SetNoDataAllDisable() {
        _noDataList.ForEach(o => o._gameobject.SetActive(false));
    }

    /// <summary>
    /// The starter panel is shown only when the rank list is empty, and it is set up with the
    /// current mode and user.
    /// </summary>
    protected void SetupLeagueInfo(eBattleModeType mode, PvpUserInfo pvpUserInfo) {
        if (QueryData._Pvp._rankList.Count != 0) {
            _matchLobbyStarter.Hide();
            return;
        }
        _matchLobbyStarter.Show();
        _matchLobbyStarter.Setup(mode, pvpUserInfo);
    }

    /// <summary>
    /// Every entry gets the mode. isRankMode is set to true only for the two league modes and is
    /// never reset to false here.
    /// </summary>
    private void SetRankListMode(eBattleModeType mode) {
        QueryData._Pvp._rankList.ForEach(obj=> {
            if(mode == eBattleModeType.Warrior_Hall_League_AttDef || mode == eBattleModeType.Warrior_Hall_League_Domin) {
                obj.isRankMode = true;
            }
            obj._PvPMod = mode;
        });
    }

    public void LinkChallengeLabel(UILabel label) {
        _challengeCount = label;
    }

	public void LinkObjectRankingGrid(UIBaseGrid grid) {
		_rankingGrid = grid;
	}

	public void LinkObjectFriendGrid(UIBaseGrid grid) {
		_friendGrid = grid;
	}

	public void LinkObjectRewardGrid(UIBaseGrid grid) {
		_rewardGrid = grid;
	}

	/// <summary>
	/// Looks up the user's own entry by auth index. If the user is absent from the list, a
	/// synthetic entry is built that carries the user's score as rp.
	/// </summary>
	private void SetupMyRank(PvpUserInfo pvpUserInfo)
	{
		_myRank = QueryData._Pvp._rankList.Find(obj => obj.auth_idx.Equals(pvpUserInfo.auth_Idx));
		if (_myRank == null) {
			_myRank = GetNonePlayData(pvpUserInfo);
		}
	}

	private PacketModel.TopRanking GetNonePlayData(PvpUserInfo info) {
		PacketModel.TopRanking nonePlay = new PacketModel.TopRanking();
		nonePlay.rp = info.score;
		nonePlay.auth_idx = info.auth_Idx;
		return nonePlay;
	}

	protected string GetModePoint() {
		return GetModePoint(_pvpMode);
	}

	public void SetActive(bool isActive) {
		_baseOffset.SetActive(isActive);
	}

	/// <summary>
	/// Keeps only entries with a positive rank and a positive point field for the mode (ap for tag,
	/// bp for death match, rp otherwise). It sorts them by rank and renumbers them from 1. For
	/// example, kept ranks 7, 3 and 5 become 1, 2 and 3. The ref parameter is needed because
	/// FindAll and ToList produce new lists that replace the caller's variable.
	/// </summary>
	protected void SetRankingListData(ref List<SubTopRanking> data) {
		if (data == null || data.Count == 0) {
			return;
		}

		// 특정 피쳐만 걸러내기
		if (_pvpMode == eBattleModeType.Arena_TagMatch) {
			data = data.FindAll(o => o.ap > 0 && o.rank > 0);
		} else if (_pvpMode == eBattleModeType.Arena_DeathMatch) {
			data = data.FindAll(o => o.bp > 0 && o.rank > 0);
		} else {
			data = data.FindAll(o => o.rp > 0 && o.rank > 0);
		}

		// 데이터중 가장 높은 랭킹 순으로 정렬
		data = data.OrderBy(o => o.rank).ToList();
		// 순차적으로 등수 매기기
		int rank = 1;
		data.ForEach(obj => {
			obj._PvPMod = _pvpMode;
			obj.rank = rank;
			rank++;
		});
	}

    /// <summary>
    /// SetupOpenCheck must precede SetupOpenTime, because it caches the _pvpInfo that SetupOpenTime
    /// formats.
    /// </summary>
    private void SetupCommonInfo(eBattleModeType mode, int maxChallenge, int currentChallenge, PvpUserInfo pvpUserInfo) {
		SetupMyRank(pvpUserInfo);
		SetupMatchIcon(mode);
		SetupChallengeCount(maxChallenge, currentChallenge);

		SetupMatchIcon(mode);
		SetupMyRank(_myRank.rank);
		SetupMyRankPersent(_myRank.rank, pvpUserInfo.total_rank_count);
		SetupMyPoint(pvpUserInfo.score);
		SetupWeeklyScores(mode, pvpUserInfo);
		SetupWeeklyReward(mode, pvpUserInfo);
		SetupOpenCheck();
		SetupOpenTime();
        SetRewardItem();
    }

    /// <summary>
    /// Looks up a reward row index from the mode, own rank and rank percent. An index of 0 means no
    /// reward, so only the no-reward object is shown. Otherwise the row's items are split into
    /// parallel index and count arrays for the reward widget, and an empty item list leaves the
    /// widget untouched.
    /// </summary>
    private void SetRewardItem() {
        int b = GameData.GetTable<DataTable.PVPWRankingReward>().
            FindRankIdx(_pvpMode, _myRank.rank,
            BLUtils.GetRankPersent(_myRank.rank, _pvpUserInfo.total_rank_count));

        BLUtils.SetGameObjectActive(_rewarditemObj, !(b == 0));
        BLUtils.SetGameObjectActive(_noRewardObj, (b == 0));

        if (b != 0) {
            List<PacketModel.ItemInfo> rewardItem = GameData.GetTable<DataTable.PVPWRankingReward>().GetRewardItemList(b);
            List<int> itemIdx = new List<int>();
            List<int> itemCount = new List<int>();

            if (rewardItem == null || rewardItem.Count == 0) {
                return;
            }

            _rewardItem.Setup(null);

            for (int i = 0; i < rewardItem.Count; i++) {
                itemIdx.Add(rewardItem[i].item_index);
                itemCount.Add(rewardItem[i].item_count);
            }

            _rewardItem.SetItem(itemIdx.ToArray(), itemCount.ToArray(), eBattleModeType.Non);
        }
    }

    public void SetupOpenCheck() {
        // Caches the info entry for this lobby's type index; SetupOpenTime depends on this cached
        // value.
        _pvpInfo = QueryData._Pvp.FindPvpInfo(_pvpTypeIndex);
		// While the mode is open, start is allowed when the attempts are unlimited (max 0) or
		// attempts remain; a closed mode shows the not-open view and disables start.
		if (_pvpInfo.pvp_active == 1) {
			// For example, with max 5 and 0 remaining, the disabled button shows; with max 0,
			// start is always allowed.
			bool check = _maxChallengeCount == 0 || _curreentChallengeCount > 0;
			_startBtn.SetActive(check);
			_stattDisableBtn.SetActive(!check);
			BLUtils.SetGameObjectActive(_notOpenContent, false);
        }
        else {
			_startBtn.SetActive(false);
			_stattDisableBtn.SetActive(true);
			BLUtils.SetGameObjectActive(_notOpenContent, true);
        }
    }

    /// <summary>
    /// Converts both stored Unix times to local time and shows only the hour and minute of each,
    /// joined by "~".
    /// </summary>
    public void SetupOpenTime() {
        DateTime unixTimeSatrt = BLUtils.UnixTimeStampToLocalDateTimeForDB(_pvpInfo.Pvp_Start_Unix_Time);
        DateTime unixTimeEnd = BLUtils.UnixTimeStampToLocalDateTimeForDB(_pvpInfo.Pvp_End_Unix_Time);

        _openTime.text = string.Format("[i]{0:D2}:{1:D2} ~ {2:D2}:{3:D2}", unixTimeSatrt.Hour, unixTimeSatrt.Minute, unixTimeEnd.Hour, unixTimeEnd.Minute);
    }

    /// <summary>
    /// Each icon is optional and is toggled only if assigned. The team icon covers both league
    /// modes.
    /// </summary>
    private void SetupMatchIcon(eBattleModeType mode) {
		if (_matchIconDeath) {
			_matchIconDeath.SetActive(mode == eBattleModeType.Arena_DeathMatch);
		}
		if (_matchIconTeam) {
			_matchIconTeam.SetActive(mode == eBattleModeType.Warrior_Hall_League_AttDef || mode == eBattleModeType.Warrior_Hall_League_Domin);
		}
		if (_matchIconTag) {
			_matchIconTag.SetActive(mode == eBattleModeType.Arena_TagMatch);
		}
	}

	/// <summary>
	/// Any mode other than death match gets the tag match name.
	/// </summary>
	private string GetModeName(eBattleModeType mode) {
		string modeName = string.Empty;
		if(mode == eBattleModeType.Arena_DeathMatch) {
			modeName = DataString.GetUIString("pvp_menu_deathmatch");
		}
		else {
			modeName = DataString.GetUIString("pvp_menu_tagmatch");
		}
		return modeName;
	}



	protected virtual void SetupWeeklyScores(eBattleModeType mode, PvpUserInfo pvpUserInfo) {
		BLUtils.SetLabelText(_weeklyWinAverage, GetWeeklyWinAverage(pvpUserInfo.weekly_win, pvpUserInfo.weekly_lose));
	}

	protected string GetWeeklyWinAverage(float win, float lose) {
		return string.Format("({0} {1:N1}%)", DataString.GetUIString("BHM_UI_WinRate"), GetWeeklyWinAveragePersent(win, lose));
	}

	/// <summary>
	/// Win rate as a percent, with 0 when no games were played, so it never divides by zero. For
	/// example, 3 wins and 1 loss give 75, which is shown as 75.0% by the N1 format.
	/// </summary>
	private float GetWeeklyWinAveragePersent(float win, float lose) {
		return (win != 0 || lose != 0) ? (win / (win + lose)) * 100 : 0;
	}

	/// <summary>
	/// When a reward notice is pending and a reward is found, a popup opens and receives
	/// SetupLegueReward to run afterwards. Without a notice, SetupLegueReward runs at once. If a
	/// notice exists but no reward matches, neither happens.
	/// </summary>
	private void SetupWeeklyReward(eBattleModeType mode, PvpUserInfo pvpUserInfo) {
		if (ExistWeeklyReward(pvpUserInfo)) {
			Model.Pvp_WRanking_Reward rewardInfo = GetReward(mode, pvpUserInfo, (int)pvpUserInfo.rank, BLUtils.GetRankPersent(pvpUserInfo.rank, pvpUserInfo.weekly_total_rank_count));
			if (rewardInfo != null) {
				GameObject popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.ResName._resPopPVPWeeklyReward);
				MatchWeeklyReward weeklyReward = popup.GetComponent<MatchWeeklyReward>();
				weeklyReward.Setup(
					mode, rewardInfo.WReward_Item_Idx, (int)pvpUserInfo.rank,
					BLUtils.GetRankPersent(pvpUserInfo.rank, pvpUserInfo.weekly_total_rank_count),
					pvpUserInfo.late_rank_grade,
					GetModeName(mode),
					new Action(SetupLegueReward));
			}
		} else {
			SetupLegueReward();
		}
	}

	/// <summary>
	/// Tries the grade-fixed reward condition first and falls back to the top-class condition.
	/// Returns null if neither matches.
	/// </summary>
	private Model.Pvp_WRanking_Reward GetReward(eBattleModeType mode, PvpUserInfo pvpUserInfo,int rank, float rankPersent) {
		Model.Pvp_WRanking_Reward rewardInfo = GameData.GetTable<DataTable.PVPWRankingReward>().
			GetRewardInfo(mode, DataTable.eRankCndTypeIdx.Rank_GradeFix, rank, rankPersent);

		if (rewardInfo == null) {
			rewardInfo = GameData.GetTable<DataTable.PVPWRankingReward>().
				GetRewardInfo(mode,DataTable.eRankCndTypeIdx.Rank_TopClass, rank, rankPersent);
		}
		return rewardInfo;
	}

	protected bool ExistWeeklyReward(PvpUserInfo pvpUserInfo) {
		return pvpUserInfo.reward_notice == 1;
	}

	public virtual void StartGame() { }

    /// <summary>
    /// In the server callback, the starter visibility and the mode flags are re-applied to the
    /// fresh rank list, online markers are hidden, and the ranking grid is refreshed.
    /// </summary>
    public void TabRanking() {
        SetNoDataAllDisable();
        Network.ServerControl._AuthServer.PVPRankingInfo(result => {
            SetupLeagueInfo(_pvpMode, _pvpUserInfo);
            SetRankListMode(_pvpMode);
            List<string> names = new List<string>();
            for (int i = 0; i < QueryData._Pvp._rankList.Count; i++) {
                QueryData._Pvp._rankList[i]._dontshowOnOfflineMark = true;
                names.Add(QueryData._Pvp._rankList[i].nickname);
            }
            GridDataRefresh(QueryData._Pvp._rankList);
        }, GetPvpType(_pvpMode));
    }

    /// <summary>
    /// The request uses the mode's point name and the user's current rank grade; the result list is
    /// processed like the guild list.
    /// </summary>
    public void TabFriend() {
        SetNoDataAllDisable();
        _matchLobbyStarter.Hide();
        Network.ServerControl._RealServer.RankingInfoForFriend(GetModePoint(), QueryData._Pvp._pvpUserInfo.now_rank_grade,
            result => {
            SetFriendGuildRankingList(QueryData._Pvp._pvpMatchFriendRankList);
        }
        );
    }

    public void TabGuild() {
		// Membership requires loaded guild info with a non-empty guild number.
		bool isGuildMember = QueryData._Guild._guildInfo != null && !string.IsNullOrEmpty(QueryData._Guild._guildInfo.guild_no);

		SetNoDataAllDisable();
        _matchLobbyStarter.Hide();
		// Non-members skip the request. The guild list is cleared, the grid is emptied and the
		// guild placeholder is shown.
		if (!isGuildMember) {
            QueryData._Pvp._pvpMatchGuildRankList.Clear();
			GridDataRefresh(QueryData._Pvp._pvpMatchGuildRankList);
            SetNoData(MatchLobbyBase.eTabType.Guild, true);
            return;
		}

		Network.ServerControl._RealServer.RankingInfoForGuild(GetModePoint(), QueryData._Pvp._pvpUserInfo.now_rank_grade,
			result => {
			SetFriendGuildRankingList(QueryData._Pvp._pvpMatchGuildRankList);
		}
		);
	}

    /// <summary>
    /// The ref call replaces only this local parameter, so the grid gets the filtered, renumbered
    /// list while the stored list keeps its original contents. Online status is requested by
    /// nickname, and the results are matched to entries by position. A null result marks everyone
    /// offline. An empty list shows the Rank-type placeholder.
    /// </summary>
    private void SetFriendGuildRankingList(List<SubTopRanking> rankingList) {
        List<string> names = new List<string>();
        SetRankingListData(ref rankingList);
        for (int i = 0; i < rankingList.Count; i++) {
            rankingList[i]._dontshowOnOfflineMark = false;
            names.Add(rankingList[i].nickname);
        }
        UIManager._Instance.RequestCheckUserOnLine(names, resultObject => {
            List<WebSocketChat.OnLineUserInfo> onLineList = resultObject as List<WebSocketChat.OnLineUserInfo>;
            for (int i = 0; i < rankingList.Count; i++) {
                if (onLineList == null) {
                    rankingList[i]._onLine = false;
                }
                else {
                    rankingList[i]._onLine = onLineList[i].onLine == 1;
                }
            }
            GridDataRefresh(rankingList);
            SetNoData(eTabType.Rank, (rankingList == null || rankingList.Count == 0) );
        });
    }

    protected virtual void SetupLegueReward() { }

    protected virtual bool PrvStartCheck() {
        return true;
    }

    protected void InitGrid(UIBaseGrid grid) {
        grid._onClickActionGameObject = OnClickGrid;
    }

    /// <summary>
    /// Copies the typed list into an ArrayList only while the grid holds no data. Later updates go
    /// through GridDataRefresh.
    /// </summary>
    public virtual void CreateGrid<T>(UIBaseGrid grid, List<T> objects) {
        ArrayList arr = grid.GetDataList();
        if (arr == null || arr.Count == 0) {
            ArrayList dataList = new ArrayList();
            objects.ForEach((obj) => {
                dataList.Add(obj);
            });
            grid.SetData(dataList);
        }
    }

    /// <summary>
    /// A max of 0 shows the unlimited marker and hides the counter. Both labels read "current /
    /// max", for example "2 / 5".
    /// </summary>
    private void SetupChallengeCount(int maxCount, int currentCount) {
        BLUtils.SetGameObjectActive(_challengeMaxCount.gameObject, maxCount != 0);
        BLUtils.SetGameObjectActive(_challengeUnlimitCount.gameObject, maxCount == 0);
        BLUtils.SetGameObjectActive(_challengeCount.gameObject, maxCount != 0);
        BLUtils.SetLabelText(_challengeCount, $"{currentCount} / {maxCount}");
        BLUtils.SetLabelText(_lockChallengeCount, $"{currentCount} / {maxCount}");
    }
  
    /// <summary>
    /// Clicks on grid items without a MatchLobbyObject component are ignored. The base ShowDetail
    /// does nothing.
    /// </summary>
    protected virtual void OnClickGrid(GameObject go) {
        MatchLobbyObject target = go.GetComponent<MatchLobbyObject>();
        if (target == null) {
            return;
        }
        ShowDetail(target);
    }

    protected virtual void ShowDetail(MatchLobbyObject target) {

    }

    /// <summary>
    /// Always targets the ranking grid, so the rank, friend and guild tabs all share one grid.
    /// </summary>
    protected void GridDataRefresh(List<SubTopRanking> list) {
        ArrayList dataList = new ArrayList();
        list.ForEach((obj) => {
            dataList.Add(obj);
        });
        _rankingGrid.SetData(dataList);
    }
}
