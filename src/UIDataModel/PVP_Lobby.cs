/*
 * PVP lobby screen widgets: ranking rows, the match-start popup, the tag-match lobby, the weekly
 * reward popup, the map card, a wait countdown, rune-page slots, player portraits and the hero
 * info panel with skill tooltips. Grid rows (MatchLobbyObject, Simple_SlateSlotObject) are filled
 * through SetBaseGridData, which casts the object and returns a long key. State is shared through
 * statics. MatchLobbyTag.StartGame writes UIBattleInfoPvp._mapIndex and _PvPModeIndex, and
 * UIPvpJoinPlayerModel.SetWinCount reads _PvPModeIndex later. Rows also compare against
 * QueryData._HeroInfo to find the local player. Server calls are asynchronous, so these widgets
 * fill their labels only inside the callbacks.
 */
using DataTable;
using Model;
using Network;
using static QueryData;
using QueryForm;
using Share;
using Share.Standard.NGame.NLogic.NGroup;
using System;
using System.Collections.Generic;
using System.Linq;
using UI;
using UIDataModel;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Pvp 랭킹 리스트에 들어가는 아이템들
/// </summary>
public class MatchLobbyObject : UIGridBaseItem
{
    /// <summary>
    /// Rank mark objects ordered by rank: index rank-1 is shown, and the last entry covers every
    /// rank past the list's length, so it must not be empty when a positive rank arrives.
    /// </summary>
    public List<GameObject> _rankMarks;

    public UILabel _rank;

    public UILabel _point;
    /// <summary>
    /// Gets the same mode point value as _point; it is the label used inside the other-server
    /// layout.
    /// </summary>
    public UILabel _otherSeverPoint;

    public UISprite _pointText;
    public UISprite _otherPointText;

    public UILabel _level;

    public UILabel _nickName;

    public UIHeroFaceAnimation _heroFace;

    public UILabel _vipLevel;

    public GameObject _myInfo;

    public GameObject _challengerIcon;

    public UILabel _serverName;

    public UILabel _guildName;

    /// <summary>
    /// Exactly one of these two is active, chosen by isRankMode in SetServerInfo.
    /// </summary>
    public GameObject _sameSeverInfo;
    public GameObject _otherSeverInfo;

    public GameObject _plusButton;

    /// <summary>
    /// Index 0 is the online marker and index 1 the offline marker; both are indexed whenever the
    /// list is non-empty, so it needs at least two entries.
    /// </summary>
    public List<GameObject> _friendConnectionStatusObj;

    public SubTopRanking _Rank { get; set; }


    /// <summary>
    /// data must be a SubTopRanking; otherwise the as-cast yields null and SetData throws on its
    /// first field access.
    /// </summary>
    public override long SetBaseGridData(object data)
    {
        base.SetBaseGridData(data);
        return SetData(data as SubTopRanking);
    }

    /// <summary>
    /// _Rank is assigned before the setters run because SetRankMark reads _Rank._PvPMod and
    /// _Rank.rp rather than its argument. The returned BLUtils.GetUniqueIndex() value becomes this
    /// item's grid key.
    /// </summary>
    public long SetData(SubTopRanking rank)
    {
        _Rank = rank;

        SetRankingNumber(_Rank.rank);
        SetNickName(_Rank.nickname);
        SetLevel(_Rank.level);
        SetPoint(_Rank);
        SetPointText(_Rank._PvPMod);
        SetRankMark(_Rank.rank);
        SetHeroFace((eUnitName)_Rank.delegate_hero_index);
        // A row counts as the local player only when both server index and auth index match. The
        // same test feeds SetPlusButton, so the add-friend button is hidden on the player's own
        // row.
        SetMyInfo(rank.server_idx == QueryData._HeroInfo.GetServerIdx() && rank.auth_idx == QueryData._HeroInfo.GetAuthIdx());
        SetServerInfo(rank.isRankMode, rank.server_idx);
        SetPlusButton(rank.server_idx == QueryData._HeroInfo.GetServerIdx() && rank.auth_idx == QueryData._HeroInfo.GetAuthIdx());
        SetGuild(rank);

        if (_friendConnectionStatusObj != null && _friendConnectionStatusObj.Count > 0)
        {
            // This flag overrides the online state and hides both markers.
            if (rank._dontshowOnOfflineMark)
            {
                BLUtils.SetGameObjectActive(_friendConnectionStatusObj[0], false);
                BLUtils.SetGameObjectActive(_friendConnectionStatusObj[1], false);
            }
            else
            {
                BLUtils.SetGameObjectActive(_friendConnectionStatusObj[0], rank._onLine);
                BLUtils.SetGameObjectActive(_friendConnectionStatusObj[1], !rank._onLine);
            }
        }

        return BLUtils.GetUniqueIndex();
    }

    private void SetGuild(SubTopRanking rank)
    {
        var guildName = rank.guild_name;

        // A guild name of "0" is treated like an empty one, so such rows show no guild.
        bool isExistGuildName = !String.IsNullOrEmpty(guildName) && !String.Equals(guildName, "0");
        if (!isExistGuildName)
        {  // 길드가 없다!
            _guildName.text = string.Empty;
        }
        else
        {  // 길드가 있다!
            _guildName.text = GuildHelper.GetDisplayGuildName(guildName, _guildName);
        }
    }

    private void SetPlusButton(bool isMyInfo)
    {
        _plusButton.SetActive(!isMyInfo);
    }

    private void SetHeroFace(eUnitName name)
    {
        _heroFace.SetHero(name, true);
    }
    private void SetRankingNumber(int rank)
    {
        // Ranks of 0 or below display as an empty label instead of a number.
        var rankString = rank <= 0 ? string.Empty : rank.ToString();
        BLUtils.SetLabelText(_rank, rankString);
    }

    private void SetNickName(string nickName)
    {
        BLUtils.SetLabelText(_nickName, nickName);
    }
    private void SetLevel(int level)
    {
        BLUtils.SetLabelText(_level, BLUtils.GetLevelString(level));
    }

    private void SetPoint(SubTopRanking rank)
    {
        // BLUtils.GetModePoint picks the point for rank._PvPMod; both layouts get the same
        // comma-formatted value.
        BLUtils.SetLabelText(_point, BLUtils.SetCommaString(BLUtils.GetModePoint(rank, rank._PvPMod)));
        BLUtils.SetLabelText(_otherSeverPoint, BLUtils.SetCommaString(BLUtils.GetModePoint(rank, rank._PvPMod)));
    }

    /// <summary>
    /// A level of 0 hides the label; the text is written either way.
    /// </summary>
    private void SetVipLevel(int level)
    {
        _vipLevel.gameObject.SetActive(level == 0 ? false : true);
        _vipLevel.text = level.ToString();
    }

    /// <summary>
    /// Tag match uses Icon_Ap, the two Warrior_Hall_League modes use Icon_Rp, and every other mode
    /// falls back to Icon_Bp.
    /// </summary>
    private void SetPointText(eBattleModeType mode)
    {
        string pointIconName = string.Empty;
        if (mode == eBattleModeType.Arena_TagMatch)
            pointIconName = "Icon_Ap";
        else if (mode == eBattleModeType.Warrior_Hall_League_AttDef || mode == eBattleModeType.Warrior_Hall_League_Domin)
            pointIconName = "Icon_Rp";
        else
            pointIconName = "Icon_Bp";

        BLUtils.NGUISpriteChange(_pointText, pointIconName);
        BLUtils.NGUISpriteChange(_otherPointText, pointIconName);
    }

    /// <summary>
    /// Hides all marks and the challenger icon, then shows one. With rank below 1, only league
    /// modes can show the challenger icon, when rank is 0 or rp is 0; for example rank -1 with rp 0
    /// shows it. Otherwise rank 3 with five marks lights index 2, and rank 12 with five marks
    /// lights the last one, index 4.
    /// </summary>
    private void SetRankMark(int rank)
    {
        _rankMarks.ForEach(obj => { obj.SetActive(false); });
        BLUtils.SetGameObjectActive(_challengerIcon, false);

        if (rank < 1)
        {
            if (_Rank._PvPMod == eBattleModeType.Warrior_Hall_League_AttDef || _Rank._PvPMod == eBattleModeType.Warrior_Hall_League_Domin)
                BLUtils.SetGameObjectActive(_challengerIcon, (rank == 0) || (_Rank.rp == 0));
            return;
        }

        if ((rank -1) < _rankMarks.Count)
            _rankMarks[rank - 1].SetActive(true);
        else
            _rankMarks[_rankMarks.Count - 1].SetActive(true);
    }

    private void SetMyInfo(bool isMyInfo)
    {
        _myInfo.SetActive(isMyInfo);
    }

    private void SetServerInfo(bool isRankMode, int serverIdx)
    {
        _sameSeverInfo.SetActive(!isRankMode);
        _otherSeverInfo.SetActive(isRankMode);

        // Scans every channel; if several share the index the last one wins, and no match leaves
        // the label empty.
        var channels = Singleton<GameServerChannelManager>._Instance._channeles;
        string serverName = string.Empty;
        foreach (var channel in channels)
        {
            if (channel.server_idx == serverIdx)
                serverName = channel.server_name;
        }

        BLUtils.SetLabelText(_serverName, serverName);
    }

    public void Click_UserInfo()
	{
        // In rank mode the request goes to the auth server. The callback ignores its result
        // argument and builds the popup from QueryData._Pvp._otherServerUserInfo and
        // _otherServerUserRankInfo.
        if (_Rank.isRankMode)
        {
            Network.ServerControl._AuthServer.AnotherInfoForAuth(_Rank.auth_idx, _Rank.server_idx, (result) =>
            {
                UIManager._Instance.CreateOtherServerUserInfo(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), QueryData._Pvp._otherServerUserInfo, QueryData._Pvp._otherServerUserRankInfo, _Rank.isRankMode,false,false, true);
            });
        }
        else
        {
            // Outside rank mode the friend system fetches the profile and hands it to
            // AnotherUserInfoProtocolCallBack.
            FriendControll._Instance._FriendSystem.RequestAnotherInfo(_Rank.auth_idx, _Rank.server_idx,AnotherUserInfoProtocolCallBack);
        }
    }

    public void Click_AddFriend()
    {
        // Marks the user as a used recommendation, then sends the friend request with auth_idx as
        // a string. A notice appears on success.
        FriendControll._Instance.UseRecommendUser(_Rank.auth_idx);
        FriendControll._Instance._FriendSystem.RequestFriendWaitAdd(_Rank.auth_idx.ToString(), (result) =>
        {
            CreatePopNotice.FriendSendRequest();
        });
        // Assigning _OnError replaces any handler already on the shared friend system. It is set
        // after the request is issued.
        FriendControll._Instance._FriendSystem._OnError = (errorKey) =>
        {
            Singleton<NetWorkErrorManager>._Instance.CreateInstanceErroeMsg(errorKey);
        };
    }

    private void AnotherUserInfoProtocolCallBack(PacketModel.MemberInfo anotherMemberInfo, PacketModel.RankingInfos rankingInfos, PacketModel.AnotherMemberHeroInfo heroInfo)
    {
        UIManager._Instance.ShowFriendUserInfoPop(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), anotherMemberInfo, rankingInfos, heroInfo, _Rank.isRankMode);
    }
}

/// <summary>
/// Pvp 랭킹 매칭버튼 눌렀을때 나오는 창
/// </summary>
public class MatchLobbyStarter : RankingBase
{
    public UILabel _infoText;

    public UILabel _title;

    public GameObject _matchIconDeath;
    public GameObject _matchIconTag;

    public void Setup(eBattleModeType mode, PvpUserInfo userInfo)
    {
        // The rank is cast to int before it reaches the base class display.
        SetupMyRank((int)userInfo.rank);
        SetupMyRankPersent(userInfo.win_late);
        SetupMatchIcon(mode);
        SetupTitleText(mode);
        SetupInfoText(mode);
    }

    void SetupInfoText(eBattleModeType mode)
    {
        BLUtils.SetLabelText(_infoText, GetInfoText(mode));
    }

    string GetInfoText(eBattleModeType mode)
    {
        // DeathMatch and TagMatch share the BHM guide string; any other mode gets the team match
        // message.
        return ((mode == eBattleModeType.Arena_DeathMatch || mode == eBattleModeType.Arena_TagMatch))
            ? DataString.GetUIString("BHM_MSG_NoRankGuide")
            : DataString.GetUIString("pvp_lobby_TeamMatch_message");
    }

    void SetupTitleText(eBattleModeType mode)
    {
        // The title object is forced active before its text is set, in case it was hidden.
        BLUtils.SetGameObjectActive(_title.gameObject, true);
        BLUtils.SetLabelText(_title, GetTitleText(mode));
    }

    string GetTitleText(eBattleModeType mode)
    {
        return ((mode == eBattleModeType.Arena_DeathMatch || mode == eBattleModeType.Arena_TagMatch))
            ? DataString.GetUIString("BHM_MSG_RefreshRank")
            : DataString.GetUIString("pvp_lobby_TeamMatch_Info");
    }

    void SetupMatchIcon(eBattleModeType mode)
    {
        // Only DeathMatch and TagMatch have icons; any other mode leaves both hidden.
        _matchIconDeath.SetActive(mode == eBattleModeType.Arena_DeathMatch);
        _matchIconTag.SetActive(mode == eBattleModeType.Arena_TagMatch);
    }
}

public class MatchLobbyTag : MatchLobbyBase
{
    public UILabel _weeklyWinCount;
    public UILabel _weeklyLoseCount;

    /// <summary>
    /// Created anew in each StartGame callback, replacing any earlier instance.
    /// </summary>
    PVPNetworkTagMatch _networker;

    protected override void SetupWeeklyScores(eBattleModeType mode, PvpUserInfo pvpUserInfo)
    {
        base.SetupWeeklyScores(mode, pvpUserInfo);
        // The base weekly scores are set first, then this class adds the comma-formatted win and
        // lose counts.
        BLUtils.SetLabelText(_weeklyWinCount, BLUtils.SetCommaString(pvpUserInfo.weekly_win));
        BLUtils.SetLabelText(_weeklyLoseCount, BLUtils.SetCommaString(pvpUserInfo.weekly_lose));
    }

    public override void StartGame()
    {
        // The map is looked up by the inherited _pvpTypeIndex only after the server start
        // succeeds. The map index and the mode from that table row go into UIBattleInfoPvp
        // statics, which later screens read. The networker then uses the table's mode, not
        // anything passed in.
        Network.ServerControl._RealServer.PVPStart(540, (resultStart) =>
        {
            var mapList = GameData.GetTable<DataTable.Pvp_MapInfo>().FindPVPMapInfo(_pvpTypeIndex);

            UIBattleInfoPvp._mapIndex = mapList.Map_Index;
            UIBattleInfoPvp._PvPModeIndex = (eBattleModeType)mapList.Pvp_Mod_Idx;

            CreateNetWorker(UIBattleInfoPvp._PvPModeIndex);
        });
    }

    void CreateNetWorker(eBattleModeType eBattleMode)
    {
        _networker = new PVPNetworkTagMatch();
        // The connect-fail callback is empty, so a failed connection triggers no action from this
        // class.
        _networker.Setup(() =>
        {
            // NetworkConnectFail 받으면 실행됨
        }, true);

        // Opens the quick-matching popup for the mode that StartGame took from the map table.
        _networker.CreateQuickMatchingPop(eBattleMode);
    }
}

/// <summary>
/// Pvp 시즌 종료후 주간 보상
/// </summary>
public class MatchWeeklyReward : UIButtonController
{
    public UILabel _rankPesent;
    public UILabel _rank;
    public UILabel _noti;
    public UILabel _modeName;

    public GameObject _matchIconDeath;
    public GameObject _matchIconTeam;
    public GameObject _matchIconTag;

    public UIRewardBase _rewardItem;

    eBattleModeType _mode;

    Action _onExit;

    /// <summary>
    /// Stored inside the server callback, so it stays 0 until RankingNotice returns.
    /// </summary>
    int _nowRankingGrade = 0;

    /// <summary>
    /// Two requests are chained: RankingReward, then RankingNotice, both keyed by the mode's pvp
    /// type as a string. Labels and items are filled only inside the inner callback.
    /// _rewardItem.Setup(null) runs right after the first request is issued, before either callback
    /// arrives.
    /// </summary>
    public void Setup(eBattleModeType mode, int rewardItemIndex, int rank, float rankPersent, int nowRankingGrade, string modeName, Action onExit = null)
    {
        _onExit = onExit;
        _mode = mode;
        var type = RankingBase.GetPvpType(_mode);

        Network.ServerControl._RealServer.RankingReward((reward) =>
        {
            Network.ServerControl._AuthServer.RankingNotice((result) =>
            {
                _nowRankingGrade = nowRankingGrade;
                SetMatchMark(mode);
                SetItem(rewardItemIndex);
                SetupRank(rank);
                SetupRankPersent(rankPersent);
                SetModeName(modeName);
            }, type.ToString());
        }, type.ToString(), nowRankingGrade);

        _rewardItem.Setup(null);
    }

    void SetMatchMark(eBattleModeType mode)
    {
        BLUtils.SetGameObjectActive(_matchIconTag, mode == eBattleModeType.Arena_TagMatch);
        BLUtils.SetGameObjectActive(_matchIconTeam, (mode == eBattleModeType.Warrior_Hall_League_AttDef || mode == eBattleModeType.Warrior_Hall_League_Domin));
        BLUtils.SetGameObjectActive(_matchIconDeath, mode == eBattleModeType.Arena_DeathMatch);
    }

    void SetItem(int rewardItemIndex)
    {
        // Flattens the package rows into two parallel arrays in the same order, so itemIdx[i] and
        // itemCnt[i] describe the same reward.
        var rewardList = GameData.GetTable<DataTable.Item_Package_List>().GetPackageList(rewardItemIndex);

        List<int> itemIdx = new List<int>();
        List<int> itemCnt = new List<int>();

        foreach (var item in rewardList)
        {
            itemIdx.Add(item.Item_Idx);
            itemCnt.Add(item.Item_Cnt);
        }

        _rewardItem.SetItem(itemIdx.ToArray(), itemCnt.ToArray());
    }

    void SetupRank(int rank)
    {
        BLUtils.SetLabelText(_rank, string.Format("{0}", rank.SetCommaString()));
    }

    void SetupRankPersent(float rankPersent)
    {
        // N3 gives three decimals with group separators; 12.5 becomes "12.500" and replaces the
        // <>value<> placeholder in the localized string.
        BLUtils.SetLabelText(_rankPesent, DataString.GetUIString("Pvp_contents_Ranking", "<>value<>", string.Format("{0:N3}",rankPersent)));
    }

    void SetModeName(string modeName)
    {
        BLUtils.SetLabelText(_modeName, modeName);
    }

    public void BtnConfirm()
    {
        // The exit callback runs first. Unity defers Destroy until the end of the frame, so the
        // callback can still reach this object.
        OnExitCallback();
        Destroy(gameObject);
    }

    void OnExitCallback()
    {
        if (_onExit != null)
            _onExit();
    }
}

/// <summary>
/// PVP 매칭 시작시 맵셀렉트
/// </summary>
public class LobbyMapSelecter : MonoBehaviour
{
    public UISprite _mapIcon;
    public UILabel _mapName;
    public UILabel _mapDesc;

    public void SetMapInfo(string mapName, string mapDesc,string mapIcon)
    {
        // The icon is looked up by name in the small PVP map background atlas; name and
        // description are set directly.
        BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg, _mapIcon, mapIcon);
        _mapName.text = mapName;
        _mapDesc.text = mapDesc;
    }
}

/// <summary>
/// 대기시간 표시
/// </summary>
public class PvpMatching_TimeLimit : MonoBehaviour
{
    public UILabel _timeLimit;

    public TweenScale _teimScale;

    const int _maxTimeLimit = 20;

    int _currentTime = 0;

    /// <summary>
    /// Stop runs first so a second call cancels the old repeating tick instead of running two
    /// counters; it also hides the object, which Show then reactivates. The zero delay shows
    /// waitTime at once and then one step each second.
    /// </summary>
    public void StartTimeCount(int waitTime)
    {
        Stop();
        Show();

        _currentTime = waitTime;
        InvokeRepeating("SetLabel", 0f, 1f);
    }

    public void Stop()
    {
        CancelInvoke("SetLabel");
        Hide();
    }

    void Show()
    {
        gameObject.SetActive(true);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the value, restarts the scale tween, then decrements. For waitTime 3 it shows 3, 2, 1,
    /// 0; after 0 the counter reaches -1 and Stop cancels and hides.
    /// </summary>
    void SetLabel()
    {
        _timeLimit.text = string.Format("{0}", _currentTime);
        _teimScale.ResetToBeginning();
        _teimScale.PlayForward();

        _currentTime--;

        if (_currentTime < 0)
        {
            Stop();
        }

    }
}

namespace UIDataModel
{
    /// <summary>
    /// 룬북 선택화면에 세팅
    /// </summary>
    public class Simple_SlateSlotObject : UIGridBaseItem
    {
        /// <summary>
        /// One object per rune page, indexed by page - 1.
        /// </summary>
        public List<GameObject> _slotNumbersObj;

        public GameObject _select;
        public GameObject _nonSelect;

        /// <summary>
        /// Holds the grid's own data object, so isSelect changes persist in the shared data.
        /// </summary>
        SimpleSlatePageInfo _data;

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetUI(data as SimpleSlatePageInfo);
        }

        /// <summary>
        /// Page numbers are one-based: page 1 lights index 0. A page outside 1..Count throws. The
        /// page is returned as the grid key.
        /// </summary>
        long SetUI(SimpleSlatePageInfo data)
        {
            _data = data;

            _slotNumbersObj.ForEach(obj => { obj.SetActive(false); });
            _slotNumbersObj[data.page - 1].SetActive(true);

            BLUtils.SetGameObjectActive(_select, data.isSelect);
            BLUtils.SetGameObjectActive(_nonSelect, !data.isSelect);
            return data.page;
        }

        public void isSelect(bool isSelect)
        {
            // Calls made before the first SetUI are ignored.
            if (_data == null)
                return;

            _data.isSelect = isSelect;
            BLUtils.SetGameObjectActive(_select, _data.isSelect);
            BLUtils.SetGameObjectActive(_nonSelect, !_data.isSelect);
        }

        public int RunePage()
        {
            // Returns 0 before any data is set, which no one-based page can equal.
            if (_data == null)
                return 0;

            return _data.page;
        }
    }
}

/// <summary>
/// 상단에 플레이어 정보 표시
/// </summary>
public class UIPvpJoinPlayerModel : MonoBehaviour
{
    #region 배틀시작 전 팀 인물 초상화와 이름

    public List<GameObject> _sprStarList = new List<GameObject>();

    public UIButtonToogle _teamColor;

    public UILabel _myNickName;
    public UILabel _otherNickName;
    public UILabel _winCount;

    //자신을 대표하는 이미지, 영웅들이, 다른 유저와 다른 색의 플래그
    public UIButtonToogle _mineFlag;

    public UIButtonToogle _readyFlag;

    public UISprite _illustSpr;
    public UISprite _roleType;

    public PVP.PlayerInfo _info;

    /// <summary>
    /// True after SetSelected, false after Init or SetUnSelected.
    /// </summary>
    public bool _InsertHero;

    public void Init(PVP.PlayerInfo info, bool isMineTeamColorMustBlue)
    {
        // authIndex is cast to long before comparing with the local member's auth_idx.
        bool isMyInfo = (long)info.authIndex == QueryData._HeroInfo._MemberInfo.auth_idx;
        _InsertHero = false;
        _info = info;
        _mineFlag.Setup(isMyInfo);

        if (isMineTeamColorMustBlue)
        {
             // Convert.ToBoolean(1) is true, so the local player gets the true toggle state and
             // everyone else false, whatever team they are on.
             int colorIndex = isMyInfo ? 1 : 0;
            _teamColor.Setup(Convert.ToBoolean(colorIndex));
        }
        else
        {
            // Otherwise the toggle follows the actual team: true only for Blue.
            _teamColor.Setup(info.team == E_Team.Enum.Blue);
        }

        _readyFlag.Setup(false);
        SetNickName(isMyInfo,info.name);
        _sprStarList.ForEach(o => o.SetActive(false));
    }

    void SetNickName(bool isMine, string nickName)
    {
        // Both labels are cleared first so only the one matching ownership shows text.
        _otherNickName.text = string.Empty;
        _myNickName.text = string.Empty;

        if (isMine)
        {
            _myNickName.text = nickName;
        }
        else
        {
            _otherNickName.text = nickName;
        }
    }

    //상단에 선택된 영웅표시
    public void SetSelected(eUnitName name, int starIndex)
    {
        _InsertHero = true;
        _illustSpr.gameObject.SetActive(true);
        BLUtils.SetHeroIllustSprite(_illustSpr, name);
        // The illustration is positioned and scaled from the HeroPosition table for the PVPMatch
        // layout.
        GameData.GetTable<DataTable.HeroPosition>().SetupImagePositionWithScale(_illustSpr.transform, name, PositionType.PVPMatch);
        _roleType.gameObject.SetActive(true);
        // The role icon comes from the hero's Role_Idx in the Stats table.
        BLUtils.SetupHeroRoleIcon(_roleType, GameData.GetTable<DataTable.Stats>().GetData(name).Role_Idx);

        _sprStarList.ForEach(o => o.SetActive(false));
        // The win count refreshes on each selection, using the mode that StartGame stored
        // statically.
        SetWinCount();
    }

    void SetWinCount()
    {
        _winCount.text = string.Empty;

        // Only tag match shows a streak; a streak of 5 shows "5" followed by the localized suffix.
        // Other modes leave the label empty.
        if (UIBattleInfoPvp._PvPModeIndex == eBattleModeType.Arena_TagMatch)
        {
            BLUtils.SetLabelText(_winCount, string.Format("{0}{1}", BLUtils.SetCommaString((int)_info.arenaWinningStreak), DataString.GetUIString("Pvp_contents_WinningStreak")));
        }
    }

    public void SetUnSelected()
    {
        _InsertHero = false;
        _illustSpr.gameObject.SetActive(false);
        _roleType.gameObject.SetActive(false);
        _sprStarList.ForEach(o => o.SetActive(false));
    }

    //팀팩트에서 영웅 선택되지 않았으면 레디를 표시하는 용도
    public void SetReady(bool isReady)
    {
        _readyFlag.Setup(isReady);
    }

    #endregion
}

/// <summary>
/// 영웅 선택 팝업
/// 하단에 출력되는 스킬, 전투력 등 표시
/// </summary>
public class UIPvpMatch_HeroInfo : MonoBehaviour
{
    #region
    public GameObject _toolTipFrefab;
    public GameObject _toolTipAnchor;
    public UILabel _heroName;
    public UILabel _heroLv;
    public List<GameObject> _sprStarList = new List<GameObject>();

    public UISprite[] _skillSprite;
    public UILabel[] _skillLv;
    public GameObject _heroSeleectDescLabel;

    public UISprite _unitRoleType;
    public GameObject _warPointOffset;
    public UILabel _warPoint;

    UIUnitData _data;

    UISkillToolTipControl _skillInfos;

    void Awake()
    {
        // Awake runs before Start, so the tooltip control exists when Start wires the press
        // handlers.
        _skillInfos = new UISkillToolTipControl();
        _skillInfos.Init(_toolTipFrefab, _toolTipAnchor);
    }

    void Start()
    {
        // The panel starts hidden. The first three skill sprites get press handlers, so
        // _skillSprite needs at least three entries.
        Hide();
        _warPointOffset.SetActive(false);
        UIEventListener.Get(_skillSprite[0].gameObject).onPress += Click_Slot1;
        UIEventListener.Get(_skillSprite[1].gameObject).onPress += Click_Slot2;
        UIEventListener.Get(_skillSprite[2].gameObject).onPress += Click_Slot3;
    }

    int GetSkillIndex(eSkillSlot slot)
    {
        // Subtracts one to turn the slot enum into a zero-based array index; slot01 maps to 0 only
        // if its enum value is 1.
        return (int)slot - 1;
    }

    public void Click_Slot1(GameObject obj, bool isPress)
    {
        SkillClick(isPress, GetSkillIndex(eSkillSlot.slot01));
    }

    public void Click_Slot2(GameObject obj, bool isPress)
    {
        SkillClick(isPress, GetSkillIndex(eSkillSlot.slot02));
    }

    public void Click_Slot3(GameObject obj, bool isPress)
    {
        SkillClick(isPress, GetSkillIndex(eSkillSlot.slot03));
    }

    void SkillClick(bool isPress, int slotIdx)
    {
        int PanelDepth = 970;
        // Press shows and release hides the tooltip for that slot, drawn at panel depth 970.
        _skillInfos.ShowSkillToolTip(isPress, slotIdx, PanelDepth);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // The panel and the description label are mutually exclusive: Show hides the label and
        // Hide shows it.
        BLUtils.SetGameObjectActive(_heroSeleectDescLabel, false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        BLUtils.SetGameObjectActive(_heroSeleectDescLabel, true);
    }

    public void SetHeroInfo(UIUnitData unitData, int currentCrestPageIndex, bool isMoba = false)
    {
        // Shows itself when inactive. _data is set before the setters, which all read it.
        if (!gameObject.activeInHierarchy)
            Show();
        _data = unitData;

        SetName(_data._baseUnitData._UnitName);
        SetLv(_data._HeroData._heroInfo.hero_level);
        _data.SetStartWithPromotion(_sprStarList);
        SetUnitRoleType(_data._baseUnitData.Unit_Idx);

        UpdateSkill(currentCrestPageIndex, isMoba, true);
    }

    public void UpdateSkill(int currentCrestPageIndex, bool isMoba, bool applyPassive = true)
    {
        SetSkills(currentCrestPageIndex, isMoba, applyPassive);
        SetWarPoint();
    }

    void SetUnitRoleType(eUnitName name)
    {
        BLUtils.SetupHeroRoleIcon(_unitRoleType, GameData.GetTable<DataTable.Stats>().GetData(name).Role_Idx);
    }

    void SetName(string name)
    {
        _heroName.text = name;
    }

    void SetLv(int lv)
    {
        _heroLv.text = "";

        // Level text stays empty unless the unit data allows detailed PVP hero info.
        if (_data.IsShowPVPHeroDetailInfo())
        {
            _heroLv.text = BLUtils.GetLevelString(lv);
        }
    }

    void SetWarPoint()
    {
        // The war point row appears only under the same detailed-info condition as the level.
        if (_data.IsShowPVPHeroDetailInfo())
        {
            _warPointOffset.SetActive(true);
            _warPoint.text = BLUtils.SetCommaString(_data._stat.CalcWarPoint());
        }
        else
        {
            _warPointOffset.SetActive(false);
        }
    }

    int GetActiveSkillLevel_Moba(int level = 1)
    {
        // Multiplies the team-match skill scale by level. With the default level 1 the result is
        // the scale itself, e.g. scale 3 gives 3.
        int scale = GameData.GetTable<DataTable.PvpTeamMatchRule>().GetValue(DataTable.PvpTeamMatchRule.eTeamMatchRule.Skill_Up_Scale);
        return scale*level;
    }

    void SetSkills(int crestPageIndex, bool isMoba, bool applyPassive) 
    {
        // Tooltip slots are cleared so AddInfo refills them from the start for this hero.
        _skillInfos.ClearInfo();
        var heros = _data._HeroData._heroSkillList;

        // 현재선택된 룬 북 설정
        if (isMoba)
            _data._HeroData._crestList = QueryData._CrestInfo.GetRuneMastery(crestPageIndex);

        for (int i = 0; i < heros.Count; i++)
        {
            var skill = heros[i];
            if (BLUtils.IsActiveSkill(skill))
            {
                // The level choice uses IsMoba(), from _data._selectBattleModeType, while the
                // crest step above uses the isMoba parameter.
                int skillLv = (IsMoba()) ? GetActiveSkillLevel_Moba() : skill.skill_level;
                SetSkill(_data._name, skill.skill_index, skillLv, _data._HeroData, isMoba, applyPassive);
            }
        }
    }

    void SetSkill(eUnitName unitName, int skillIdx, int skillLV, QueryForm.HeroInfoData heroInfoData, bool isMoba, bool applyPassive)
    {
        int slotIdx = _skillInfos.AddInfo(unitName, skillIdx, skillLV, heroInfoData, isMoba, applyPassive);
        // A negative slot means AddInfo placed nothing, so the sprite and level label stay
        // unchanged.
        if (slotIdx >= 0)
        {
            SetSkillSprite(slotIdx, _skillInfos.GetIconName(unitName, skillIdx));
            SetSkillLv(slotIdx, skillLV);    
        }
    }

    bool IsMoba()
    {
        return BLUtils.IsMoba(_data._selectBattleModeType);
    }

    void SetSkillSprite(int slotIdx, string sprite)
    {
        BLUtils.SetHeroSkillIconFromAssetBundle(_skillSprite[slotIdx], sprite);
    }

    void SetSkillLv(int slotidx, int lv)
    {
        // Moba hides the per-slot level labels; other modes show the formatted level.
        if (IsMoba())
        {
            _skillLv[slotidx].gameObject.SetActive(false);
            return;
        }

        _skillLv[slotidx].gameObject.SetActive(true);
        _skillLv[slotidx].text = BLUtils.GetLevelString(lv);
    }

    #endregion
}

/// <summary>
/// Skill tooltip view: name, description, cooldown and point labels set as strings by its caller,
/// with a panel depth setter so it draws over the hero panel and a toggle for an extra object.
/// </summary>
public class UIPVPMatch_SkillToolTip : MonoBehaviour
{
    #region
    public UILabel _skillName;
    public UILabel _skillDesc;
    public UILabel _skillCoolTime;
    public UILabel _skillPoint;
    public UIPanel _panel;
    public GameObject _EtcObject;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetSkillLabel(string name, string desc)
    {
        BLUtils.SetLabelText(_skillName, name);
        BLUtils.SetLabelText(_skillDesc, desc);
    }

    public void SetSkillCoolTime(string coolTimeValue)
    {
        BLUtils.SetLabelText(_skillCoolTime, coolTimeValue);
    }

    public void SetSkillPoint(string PointValue)
    {
        BLUtils.SetLabelText(_skillPoint, PointValue);
    }

    public void SetPanelDepth(int depth)
    {
        _panel.depth = depth;
    }

    public void SetVisibleEtcObject(bool isShow)
    {
        BLUtils.SetGameObjectActive(_EtcObject, isShow);
    }

    #endregion
}

/// <summary>
/// Rune page entry for Simple_SlateSlotObject: page is one-based, and isSelect is changed in place
/// by the slot's isSelect method.
/// </summary>
public class SimpleSlatePageInfo
{
    public int page;
    public bool isSelect;
}
