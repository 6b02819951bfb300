/*
 * Screen that hosts the match lobby. Setup picks the tag or death match child lobby for the mode,
 * shows only that one, and builds the tabs. It then links its own challenge label and grids into
 * the lobby before calling the lobby's Setup. Tab clicks, the start button and the reward button
 * all forward to the chosen lobby. Each tab's position is cast to eTabType, so the tab order must
 * follow the enum.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatchLobbyMain : UIBaseModel {
    public enum eTabType {
        Rank,
        Friend,
        Guild,
    }

    public MatchLobbyDeath _death;
    public MatchLobbyTag _tag;
    public GameObject _offset;
    public UILabel _challengeCount;
    public UIBaseGrid _rankingGrid;
    public UIBaseGrid _friendGrid;
    public UIBaseGrid _rewardGrid;
    public UITabButton_Control _tapControl;

    private MatchLobbyBase _lobby;
    eBattleModeType _mode;
    
    public override void Show() {
        base.Show();
        UIManager._Instance.ChattingActvice(true, SingletonMono<SceneLoader>.Instance.GetTargetScene(), eBLChatTargetAnchor.None);
    }

    public void Setup(eBattleModeType mode, int maxCallenge, int currentChallenge, int pvpTypeIdx) {
        // Both free match modes are folded into league AttDef before the mode is stored or used.
        if (mode == eBattleModeType.Warrior_Hall_FreeMatch_AttDef || mode == eBattleModeType.Warrior_Hall_FreeMatch_Domin) {
            mode = eBattleModeType.Warrior_Hall_League_AttDef;
        }
        _mode = mode;
		SetupMatchLobbyManager(mode);
		SetTabObject();
		// Linking must happen before _lobby.Setup, which reads the grids and the label.
		_lobby.LinkChallengeLabel(_challengeCount);
		_lobby.LinkObjectRankingGrid(_rankingGrid);
		_lobby.LinkObjectFriendGrid(_friendGrid);
		_lobby.LinkObjectRewardGrid(_rewardGrid);

		_lobby.Setup(mode, maxCallenge, currentChallenge, QueryData._Pvp._pvpUserInfo, pvpTypeIdx);
	}

	public void SetActive(bool isActive) {
		_offset.SetActive(isActive);
	}

	/// <summary>
	/// The Rank tab's text key depends on whether the mode is a league mode, and only that tab is
	/// enabled here. Every tab is shown and tagged with its position, which TabChange reads back.
	/// </summary>
	private void SetTabObject() {
		_tapControl.Setup(TabChange, null);
		List<UITabButton> tabs = _tapControl.GetTabObjects();
		for (int i = 0; i < tabs.Count; i++) {
			eTabType type = (eTabType)i;
			string tabTextContent = string.Empty;
            if (type == eTabType.Rank) {
                if (_mode == eBattleModeType.Warrior_Hall_League_AttDef || _mode == eBattleModeType.Warrior_Hall_League_Domin) {
                    tabTextContent = "PVP_Ranking_All_Server";
                }
                else {
                    tabTextContent = "PVP_Ranking_One_Server";
                }
                tabs[i].EnableTab();
            }
            else if (type == eTabType.Guild) {
                tabTextContent = "PlayerInfo_GuildInfo";
            }
            else if (type == eTabType.Friend) {
                tabTextContent = "heroset_pop_tap_friend_button";
            }

            tabs[i].Show();
            tabs[i].SetUniqueIndex(i);
			tabs[i].SetTabName(DataString.GetUIString(tabTextContent));
		}
	}


	/// <summary>
	/// Both child lobbies are toggled so that only the one for the mode is visible. Any other mode
	/// hides both and leaves _lobby as it was.
	/// </summary>
	private void SetupMatchLobbyManager(eBattleModeType mode) {
		_tag.gameObject.SetActive(mode == eBattleModeType.Arena_TagMatch);
        _death.gameObject.SetActive(mode == eBattleModeType.Arena_DeathMatch);
		switch (mode) {
			case eBattleModeType.Arena_TagMatch:
				_lobby = _tag;
                SetBattleModeType(mode);
                break;
			case eBattleModeType.Arena_DeathMatch:
				_lobby = _death;
                SetBattleModeType(mode);
                break;
		}
		SetContentTitle();
        SetTopMenuStyle();
	}


    public void BtnStart() {
        _lobby.StartGame();
    }

    /// <summary>
    /// With no reward rows for the mode, a dialogue with a notice string opens. Otherwise the
    /// reward popup gets the mode, own rank and rank percent.
    /// </summary>
    public void BtnShowReward() {
        List<Model.Pvp_WRanking_Reward> rewardInfo = GameData.GetTable<DataTable.PVPWRankingReward>().GetRewardListInfo(GetBattleModeType());
        if (rewardInfo.Count <= 0) {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("pvp_lobby_TeamMatch_Reward"));
        }
        else {
            GameObject popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.ResName._resPopPvpWrankingReward);
            UIPopWRankingReward ppup = popup.GetComponent<UIPopWRankingReward>();
            ppup.Setup(GetBattleModeType(), _lobby._myRank.rank, GetMyRankPersent(_lobby._myRank.rank, _lobby._pvpUserInfo.total_rank_count));
        }
    }

    /// <summary>
    /// For example, rank 25 of 200 gives 12.5. Rank 0 (unranked) gives 0 without dividing.
    /// </summary>
    public float GetMyRankPersent(float rank, float totalRankers) {
        return rank != 0 ? (rank / totalRankers) * 100 : 0;
    }

    public void TabChange(UITabButton bt) {
        eTabType type = (eTabType)bt.GetUniqueIndex();
        switch (type) {
            case eTabType.Rank:
                RunTab(true, _lobby.TabRanking);
                break;
            case eTabType.Friend:
                RunTab(true, _lobby.TabFriend);
                break;
            case eTabType.Guild:
                RunTab(true, _lobby.TabGuild);
                break;
        }
    }


	/// <summary>
	/// TabChange always passes true, so the tab handler always runs.
	/// </summary>
	private void RunTab(bool inChecked, System.Action runTab) {
		if (!inChecked) {
			return;
		}
		runTab();
	}
}
