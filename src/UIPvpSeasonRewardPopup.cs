/*
 * Presents last season's league reward, chosen from the season reward table by the previous rank
 * and tier, and claims it with LeagueRankingRewardReceive. The back key is held for as long as the
 * popup lives. A server error handler is installed when the claim is sent, and Exit clears both
 * before destroying the popup.
 */
using DataTable;
using UnityEngine;
using System.Collections.Generic;

public class UIPvpSeasonRewardPopup : MonoBehaviour
{
    public List<UIDataModel.UIItemObject> _rewardItemList;
    public UILabel _rewardType;
    public UILabel _tierRewardName;
    public UILabel _rankRewardName;
    public UISprite _tierIcon;

    public void Setup(PacketModel.PvpLeagueUserInfo info)
    {
        var rewardTable = GameData.GetTable<PVPLeagueSeasonReward>();

        SetReward(info, rewardTable);
        SetUIText(rewardTable.GetRewardType(info.before_season_rank, info.before_season_tier), info);

        SingletonMono<AndroidBackKeyManager>.Instance._HoldBackKey = true;
    }

    private void SetReward(PacketModel.PvpLeagueUserInfo info, PVPLeagueSeasonReward dataTable)
    {
        // All reward slots are hidden first, and one is shown again per reward row; with no rows,
        // all stay hidden.
        _rewardItemList.ForEach(o => { o.gameObject.SetActive(false); });
        List<Model.Pvp_League_Season_Reward> data = dataTable.GetRewardByRankTier(info.before_season_rank, info.before_season_tier);
        
        if (data == null || data.Count == 0)
        {
            return;
        }

        for (int i = 0; i < data.Count; i++)
        {
            _rewardItemList[i].gameObject.SetActive(true);
            _rewardItemList[i].SetCommonStyle(data[i].Reward_Item_Idx, data[i].Reward_Item_Count);
            _rewardItemList[i].SetUseToolTip();
        }
    }

    private void SetUIText(ePVPLeagueSeasonRewardType rewardType, PacketModel.PvpLeagueUserInfo info)
    {
        var tierModel = GameData.GetTable<PVPLeaguePromotion>().GetData(info.before_season_tier);
        _tierRewardName.text = string.Empty;
        _rankRewardName.text = string.Empty;

        // The best type shows the rank number followed by the rank word, so rank 5 becomes "5" and
        // then the localized rank string. Other types show the tier name. The tier icon is set in
        // both cases.
        if (rewardType == ePVPLeagueSeasonRewardType.best)
        {
            _rewardType.text = DataString.GetUIString("league_rank_reward_type1");
            _tierRewardName.text = string.Format("{0}{1}", info.before_season_rank.ToString(), DataString.GetUIString("BHM_UI_Rank"));
        }
        else
        {
            _rewardType.text = DataString.GetUIString("league_rank_reward_type2");
            _tierRewardName.text = DataString.GetUIString(tierModel.League_Tier_String);
        }
        BLUtils.NGUISpriteChange(_tierIcon, tierModel.Icon_Resource_Name);
    }

    public void OnClickRecive()
    {
        // Replaces the shared server error handler, so a failed claim still closes this popup
        // before the error dialog appears.
        Network.ServerControl._RealServer._OnError = (errorCode) =>
        {
            Exit();
            Singleton<NetWorkErrorManager>._Instance.CreateDialogueErrorMsg(errorCode.ToString());
        };

        Network.ServerControl._RealServer.LeagueRankingRewardReceive((o) =>
        {
            Exit();

            UIManager._Instance.UpdateTopMenu();
            // Refreshes the PVP point display from member info once the reward is claimed.
            UIManager._Instance._TopMenu.SetContentPoint(eItem_Type_Idx.Pvp_Point, QueryData._HeroInfo._MemberInfo.hr_point);
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("league_rank_reward_get"));
        });
    }

    private void Exit()
    {
        Network.ServerControl._RealServer._OnError = null;
        SingletonMono<AndroidBackKeyManager>.Instance._HoldBackKey = false;
        Destroy(gameObject);
    }
}
