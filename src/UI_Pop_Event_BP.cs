/*
 * Shows the attack power ranking event. It has a grid of ranked players paired with the rewards
 * for their rank, the player's hero count, total power and own rank, the time left, and a hero
 * spine. Setup builds the grid and labels from data already loaded in QueryData, then checks
 * whether a rank reward may be due. That check asks the server and opens a reward popup when the
 * reply holds a rank greater than zero.
 */
using System.Collections.Generic;
using System.Linq;
using DataForm;
using DataTable;
using UIDataModel;
using UnityEngine;

public class UI_Pop_Event_BP : UI_Pop_Event_Base
{
    /// <summary>
    /// One grid row: a rank entry and the reward list looked up for that rank.
    /// </summary>
    public class EventBPData
    {
        public List<DataForm.Attack_Power_Reward> _rewardList;
        public PacketModel.EventPowerRankList _rank;

    }
    public UIBaseGrid _baseGrid;

    public UILabel _lblInfo;

    public UILabel _lblHero_count;

    public UILabel _lblPower;

    public UILabel _lblEndTime;

    public UILabel _lblNotice;

    public UILabel _lblMyRanking;

    public GameObject _anchorHeroSpine;

    public UIHeroSpine _uiHeroSpine;

    public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        base.Setup(eventIdx, parentSmall);
        UpdateGrid();
        SetUpUI();
        CheckGetRankReward();
    }

    public override void RefreshUI()
    {
    }

    public void UpdateGrid()
    {
        var dataList = new System.Collections.ArrayList();
        QueryData._EventInfo._EventPowerRankList.ForEach((obj) =>
        {
            var data = new EventBPData();
            // Rewards come from the Attack_Power_Reward table keyed by the entry's rank, so rank 2
            // gets whatever GetData(2) returns.
            var reward = GetAttack_Power_Reward().GetData(obj.rank);

            data._rank = obj;

            data._rewardList = reward;

            dataList.Add(data);
        });

        _baseGrid.SetData(dataList);
    }

    void SetUpUI()
    {
        SetEventDate();
        _lblHero_count.text = QueryData._HeroInfo._HeroInfoDataList.Count.ToString();
        _lblPower.text = BLUtils.SetCommaString(QueryData._HeroInfo.GetTotalWarPoint());

        // The player is found by nickname match; with no match, the none text is shown instead of
        // a rank.
        var ranker = QueryData._EventInfo._EventPowerRankList.Find(o => o.nickname.Equals(QueryData._HeroInfo._MemberInfo.nickname));
        if (ranker == null)
        {
            _lblMyRanking.text = DataString.GetUIString("BHM_UI_Ranking_None"); 
        }
        else
        {
            _lblMyRanking.text = string.Format("{0}", ranker.rank);
        }

        SetHeroSpine(QueryData._HeroInfo._MemberInfo.delegate_hero_idx);
    }

    void SetEventDate()
    {
        var eventData = SingletonMono<EventController>.Instance.GetData(5);

        var now = System.DateTime.Now;
        // The end timestamp is converted to local time so it can be compared with local now.
        var rDate = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventData.event_progress_end_time);
        if (rDate > now)
        {
            // Days, Hours and Minutes are TimeSpan components, not totals, so 1 day 3 hours 20
            // minutes left shows 1, 3 and 20.
            var timeSpan = rDate - now;
            _lblEndTime.text = DataString.GetUIString("Attack_Power_ProgressTime_Info", "<>Value1<>", timeSpan.Days.ToString(), "<>Value2<>", timeSpan.Hours.ToString(), "<>Value3<>", timeSpan.Minutes.ToString());
        }
        else
        {
            _lblEndTime.text = DataString.GetUIString("Attack_Power_ProgressTime_End");
        }

        _lblInfo.text = eventData.explain_text;
        // The notice uses the month and day of the same progress end time.
        _lblNotice.text = DataString.GetUIString("Attack_Power_RewardTime_Info", "<>Value1<>", rDate.Month.ToString(), "<>Value2<>", rDate.Day.ToString());
    }
    DataTable.Attack_Power_Reward GetAttack_Power_Reward()
    {
        return GameData.GetTable<DataTable.Attack_Power_Reward>();
    }

    void SetHeroSpine(int unitIdx)
    {
        var heroData = QueryData._HeroInfo.FindHeroInfoUnitName(unitIdx);
        _uiHeroSpine.SetHeroSpine(_anchorHeroSpine, heroData, heroData.GetUseWeaponSkinIndex(), 0, eUnitAnimation.attack01);
    }

    void CheckGetRankReward()
    {
        var eventData = SingletonMono<EventController>.Instance.GetData(5);

        int curPowerScore = QueryData._HeroInfo.GetTotalWarPoint();
        // The threshold is the power of the entry GetEventPowerRankList returns for the list's
        // count.
        int rankPower = QueryData._EventInfo.GetEventPowerRankList(QueryData._EventInfo._EventPowerRankList.Count).power;

        var now = System.DateTime.Now;
        var rDate = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventData.event_give_reward_time);

        // Both must hold: the player's total power reaches the threshold and the reward give time
        // has passed. Otherwise no server request is made.
        bool isRewooardTime = (curPowerScore >= rankPower
                                && now > rDate);

        if (!isRewooardTime)
            return;

        Network.ServerControl._RealServer.EventPowerRankRewardInfo((result) =>
        {
            bool isReward = QueryData._EventInfo.GetEventPowerRankRewardInfo() > 0;
            if (isReward)
                CreateRewardPopup();
        });
    }

    void CreateRewardPopup()
    {
        var rank = QueryData._EventInfo.GetEventPowerRankRewardInfo();
        UIPopRewardGet pop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations,
                                                   null, UIPopup.ePopLayer.Layer_Error);

        var reward = GetAttack_Power_Reward().GetData(rank);
        List<int> rewardItemIdx = new List<int>();
        List<int> rewardItemCount = new List<int>();
        // The same rank drives both the comment value and the reward table lookup.
        var commentText = DataString.GetUIString("Power_Ranking_Event_Result_Info", "<>Value<>", BLUtils.SetCommaString(rank));
        string btnText = DataString.GetUIString("common_pop_button_ok_button");

        pop._RewardModel.SetRewardComment(commentText, string.Empty, string.Empty);
        pop._RewardModel.SetBtnLabel(btnText);

        for (int i = 0; i < reward.Count; i++)
        {
            rewardItemIdx.Add(reward[i].Reward_Item_Idx);
            rewardItemCount.Add(reward[i].Reward_Item_Count);
        }
        pop._RewardModel.SetItem(rewardItemIdx.ToArray(), rewardItemCount.ToArray(), eBattleModeType.Non);

        UIManager._Instance.UpdateTopMenu();
    }
}
