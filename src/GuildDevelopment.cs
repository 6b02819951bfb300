/*
 * Drives the guild development screen. It reads guild state from QueryData._Guild and draws the
 * level progress, contribution totals, weekly and total rankings, and the donation slots, and it
 * handles the donation buttons. Create caches the Guild_Base table and its row count once. Setup
 * then reloads donation and level data from the cached guild object, clears every ranking row and
 * redraws everything, so it must run after Create. A donation button finds its slot in the
 * filtered give-item list, checks the remaining count and the currency, then either donates
 * directly or asks for confirmation first. Each server reply shows a reward popup and runs Setup
 * again.
 */
using DataTable;
using Model;
using PacketModel;
using QueryForm;
using System.Collections.Generic;
using UnityEngine;
using Guild_Base = DataTable.Guild_Base;
using Guild_Give_Item = Model.Guild_Give_Item;

public class GuildDevelopment : GuildContentBase
{
    /// <summary>
    /// 길드 레벨
    /// </summary>
    public UILabel _guildLevelText;

    /// <summary>
    /// 길드 경험치
    /// </summary>
    public UILabel _guildExpText;

    /// <summary>
    /// 길드 경험치 프로그래스
    /// </summary>
    public UIProgressBar _guildExpProgress;

    /// <summary>
    /// 전체 기부 누계 Area
    /// </summary>
    public UILabel _allPointText;

    /// <summary>
    /// 주간 기부 랭킹 모델 리스트
    /// </summary>
    public List<GuildDevelopRankingModel> _rankingWeeklyModelList;

    /// <summary>
    /// 전체 기부 랭킹 모델 리스트
    /// </summary>
    public List<GuildDevelopRankingModel> _rankingTotalModelList;

    /// <summary>
    /// 오늘 나의 기부 Area
    /// </summary>
    public UILabel _todayMyPointText;

    /// <summary>
    /// 누적 나의 기부 Area
    /// </summary>
    public UILabel _totalMyPointText;

    /// <summary>
    /// 획득 기부 값 Area
    /// </summary>
    public UILabel[] _getPointText;

    /// <summary>
    /// 내기 기부 값 Area
    /// </summary>
    public UILabel[] _buyPointText;

    /// <summary>
    /// 앞/뒤 포인트 값 Area
    /// </summary>
    public UILabel[] _givePointText;

    /// <summary>
    /// 보수 아이템의 값
    /// </summary>
    public UILabel[] _rewardItemVaueText;

    /// <summary>
    /// 완료가 되었으면 노드 Area
    /// </summary>
    public GameObject[] _giveCompleteObj;

    /// <summary>
    /// This panel is redrawn through its own Setup as the last step of SetInfo.
    /// </summary>
    public GuildDonationClearManager _clearManager;

    /// <summary>
    /// The current guild level comes from the level contribution data, or is 1 when that data is
    /// null. It is used as the key into Guild_Base.
    /// </summary>
    private int _guildLevel;

    /// <summary>
    /// The Guild_Base row count is taken as the top level. When the guild reaches it, the progress
    /// bar is hidden.
    /// </summary>
    private int _maxLevel;

    /// <summary>
    /// The shared guild object is cached once in Create. SetChangeData reads its lists and reports
    /// again on every Setup.
    /// </summary>
    private GuildSystem _guildData;

    
    private Guild_Base _guildBase;
    
    private GuildLevelContribution             _levelInfo;

    /// <summary>
    /// Per-member donation counts, matched to give items by donation_idx. A missing entry means no
    /// donations yet for that slot.
    /// </summary>
    private List<GuildMemberDonationCheck>     _donationInfo;

    // 사용할 길드 Give Item 리스트
    //  1. 첫번째 아이템과 같은 보상 아이템 타입의 길드 기부 아이템들을 가지고 온다.
    //  2. 최대 _getPointText 개수만큼
    private List<Guild_Give_Item> _useReward;
    
    public override void Create()
    {
        // The base setup runs first, then the table data that does not change between redraws is
        // cached.
        base.Create();

        SetData();
    }

    public void Setup()
    {
        // Data is reloaded before the rows are cleared and redrawn, so the redraw uses the latest
        // lists. Ranking rows without a matching entry stay blank.
        SetChangeData();
        ResetInfo();
        SetInfo();
    }

    #region InterfaceMethod
    /// <summary>
    /// 길드 개발의 보너스 툴팁
    /// </summary>
    public void ButtonHelp()
    {
        UIManager._Instance.CreateGuildMgtBenefitPopup();
    }

    /// <summary>
    /// 일반 기부
    /// </summary>
    public void ButtonGiveFree()
    {
        // LowReward is the only type that ButtonGive sends without a confirmation popup.
        ButtonGive(eGuildGiveID.LowReward);
    }

    // 일반 기부
    public void ButtonGiveGold()
    {
        ButtonGive(eGuildGiveID.NormalReward);
    }

    // 소액 결제
    public void ButtonGiveSmallGem()
    {
        ButtonGive(eGuildGiveID.HighReward);
    }

    // 고액 결제
    public void ButtonGiveBigGem()
    {
        ButtonGive(eGuildGiveID.RareReward);
    }
    #endregion


    #region SetDate
    private void SetData()
    {
        _guildData     = QueryData._Guild;

        _guildBase     = GameData.GetTable<Guild_Base>();
        // The number of level rows is used as the maximum level.
        _maxLevel      = _guildBase.GetData().Count;
    }

    private void SetChangeData()
    {
        _donationInfo  = _guildData._guildMemberDonationCheckList;
        _levelInfo     = _guildData._guildLevelContribution;
        // Without level contribution data, the guild is shown as level 1.
        _guildLevel    = _levelInfo == null ? 1 : _levelInfo.level;
    }
    #endregion


    #region Give
    /// <summary>
    /// The price rises with each donation already made to this slot: needPrice = Buy_Item_Value +
    /// Buy_Value_add × donationCnt. For example, base 1,000 with add 500 after 2 donations gives
    /// 2,000.
    /// </summary>
    private void ButtonGive(eGuildGiveID type)
    {
        // The enum value is used as the position in the filtered item list, so the slot order in
        // that list decides which item each button donates.
        var curItem = GuildGiveItemTable()[(int)type];
        var temp = _donationInfo.Find(o => o.donation_idx == curItem.Donation_Idx);
        var donationCnt = temp == null ? 0 : temp.donation_cnt;
        var needPrice = curItem.Buy_Item_Value + (curItem.Buy_Value_add * donationCnt);

        // IsCanGive runs first and short-circuits. A slot at its limit shows the count error and
        // skips the currency check and its popup.
        if (IsCanGive(donationCnt, curItem) &&
           (IsHavePrice(type, needPrice)))
        {
            // LowReward goes straight to the server. The other types go through a popup that shows
            // the price first.
            if (type == eGuildGiveID.LowReward)
                GiveEvent(curItem);
            else
                CreateGivePop(curItem);
        }
    }

    /// <summary>
    /// Donation_Idx is cast to eGuildGiveID to pick the type label from this map. The price is
    /// recomputed the same way as in ButtonGive, so the popup matches the checked amount.
    /// </summary>
    private void CreateGivePop(Guild_Give_Item curItem)
    {
        Dictionary<eGuildGiveID, string> giveName = new Dictionary<eGuildGiveID, string>();
        giveName.Add(eGuildGiveID.NormalReward, "guild_develop_donate_1");
        giveName.Add(eGuildGiveID.HighReward, "guild_develop_donate_2");
        giveName.Add(eGuildGiveID.RareReward, "guild_develop_donate_3");
        giveName.Add(eGuildGiveID.UniqueReward, "guild_develop_donate_4");

        var giveTypeName = DataString.GetUIString(giveName[(eGuildGiveID)curItem.Donation_Idx]);

        var temp = _donationInfo.Find(o => o.donation_idx == curItem.Donation_Idx);
        var donationCnt = temp == null ? 0 : temp.donation_cnt;
        var baseValue = curItem.Buy_Item_Value;
        var addValue = curItem.Buy_Value_add * donationCnt;

        BLUtils.CreateDialoguePopStoreItem(UIPopup.ePopLayer.Layer_2,
                                           DataString.GetUIString("Dialogue_popup_notice"),
                                           DataString.GetUIString("guild_develop_give_Popup"),
                                           giveTypeName,
                                           curItem.Item_Type_Idx,
                                           baseValue + addValue,
                                           DataString.GetUIString("common_pop_button_ok_button"),
                                           DataString.GetUIString("common_pop_button_cancel_button"),
                                           (isOk) =>
                                           {
                                               // Cancelling the popup sends nothing to the server.
                                               if (isOk)
                                                   GiveEvent(curItem);
                                           });
    }

    /// <summary>
    /// Sends the donation for this guild and slot. In the reply, a reward popup shows the donation
    /// points and the bonus amount, and closing that popup runs the guild level-up check.
    /// </summary>
    private void GiveEvent(Guild_Give_Item curItem)
    {
        Network.ServerControl._RealServer.GuildMemberDonation(result =>
        {
            var popup = UIManager._Instance.CreateRewardPop(eRewardType.GuildCenter,
                                                            eRewardTitle.congratulations,
                                                            () =>
                                                            {
                                                                _guildData.CheckGuildLevelUp();
                                                            },
                                                            UIPopup.ePopLayer.Layer_1);
            var comment = DataString.GetUIString("guild_develop_benefit_12", new string[] { "<>value1<>", BLUtils.SetCommaString(curItem.Donation_Point) });
            var amount = string.Format("+{0}", BLUtils.SetCommaString(curItem.Bonus_Item_Value));
            popup._RewardModel.SetRewardComment(comment, amount, string.Empty);
            popup._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));

            // Setup reloads the data and redraws the whole screen, so counts, prices and rankings
            // reflect the new donation. The top menu is refreshed as well.
            Setup();
            UIManager._Instance.UpdateTopMenu();
        }, _guildData._guildInfo.guild_no, curItem.Donation_Idx);
    }
    #endregion

    #region SetUIByCheck
    private void ResetInfo()
    {
        // Every row is blanked first because SetContributionRank fills only as many rows as there
        // are entries.
        _rankingWeeklyModelList.ForEach(o => o.ClearRank());
        _rankingTotalModelList.ForEach(o => o.ClearRank());
    }

    private void SetInfo()
    {
        OnProgressExpValueChange();
        SetLabelInfo();
        SetContributionRank();
        SetDonationList();
        SetContributionReward();
    }

    /// <summary>
    /// Guild_Base contributions act as thresholds. The bar shows (total − need[level]) /
    /// (need[level+1] − need[level]); for example, level 3 needing 1,000, level 4 needing 2,500 and
    /// a total of 1,600 gives 600 / 1,500 = 0.4. At max level, the span becomes need[level] −
    /// need[level−1]. Any exception, such as from a missing row, ends the update silently.
    /// </summary>
    private void OnProgressExpValueChange()
    {
        try
        {
            bool isMaxLevel    = _maxLevel == _guildLevel;
            int sumOfMinExp    = _guildLevel == 1 ? 0 : _guildBase.GetData(_guildLevel - 1).Need_Guild_Contribution;
            int myCurrentExp   = _guildBase.GetData(_guildLevel).Need_Guild_Contribution;
            int sumOfMaxExp    = _maxLevel == _guildLevel ? 0 : _guildBase.GetData(_guildLevel + 1).Need_Guild_Contribution;
            int curLevelExp    = _levelInfo != null ? _levelInfo.guild_total_contribution - myCurrentExp : 0;
            int maxLevelExp    = isMaxLevel ? myCurrentExp - sumOfMinExp : sumOfMaxExp - myCurrentExp;

            // The value is clamped so that a total beyond the next threshold never pushes the bar
            // past full.
            if (curLevelExp > maxLevelExp)
                curLevelExp = maxLevelExp;

            // Multiplying by 1f forces float division, so the result is a fraction between 0 and
            // 1.
            _guildExpProgress.value = curLevelExp / (maxLevelExp * 1f);
            BLUtils.SetLabelText(_guildExpText, string.Format("{0} / {1}", BLUtils.SetCommaString(curLevelExp), BLUtils.SetCommaString(maxLevelExp)));

            // At max level the bar object is hidden, while the label still gets the text.
            BLUtils.SetGameObjectActive(_guildExpProgress.gameObject, !isMaxLevel);
        }
        catch { }
    }

    /// <summary>
    /// A missing report counts as zero contribution. The guild's total for today replaces the
    /// &lt;&gt;value1&lt;&gt; token in a localized template.
    /// </summary>
    private void SetLabelInfo()
    {
        var todayRankData = _guildData._guildTodayContributionReport;
        // 본인 기여도 정보
        var myTodayRankData = _guildData._guildMemberContributionReport;

        int todayContribute = myTodayRankData != null ? myTodayRankData.daily_contribution : 0;
        int totalContribute = myTodayRankData != null ? myTodayRankData.total_contribution : 0;

        int todayTotalContribute = todayRankData != null ? todayRankData.contribution_value : 0;
        string todayText = DataString.GetUIString("guild_develop_ui_11", new string[] { "<>value1<>", BLUtils.SetCommaString(todayTotalContribute) });

        BLUtils.SetLabelText(_guildLevelText,  BLUtils.SetCommaString(_guildLevel));
        BLUtils.SetLabelText(_allPointText,    todayText);
        BLUtils.SetLabelText(_todayMyPointText, BLUtils.SetCommaString(todayContribute));
        BLUtils.SetLabelText(_totalMyPointText, BLUtils.SetCommaString(totalContribute));
    }

    /// <summary>
    /// Rows are filled by index, so each server list must have no more entries than its row list.
    /// Weekly rows show weekly_contribution and total rows show total_contribution.
    /// </summary>
    private void SetContributionRank()
    {
        var weeklyList= _guildData._guildWeeklyContributionRankList;
        var totalList = _guildData._guildTotalContributionRankList;

        for (int i = 0; i < weeklyList.Count; i++)
        {
            _rankingWeeklyModelList[i].Setup(weeklyList[i].auth_idx, weeklyList[i].nickname, weeklyList[i].weekly_contribution);
        }

        for (int i = 0; i < totalList.Count; i++)
        {
            _rankingTotalModelList[i].Setup(totalList[i].auth_idx, totalList[i].nickname, totalList[i].total_contribution);
        }
    }

    /// <summary>
    /// For each slot this shows the current price, the points gained, the remaining count as
    /// left/max, and the bonus amount. The complete marker appears once the count reaches
    /// Gift_Buy_Num; for example, Gift_Buy_Num 5 with 2 donations shows 3/5 and no marker.
    /// </summary>
    private void SetDonationList()
    {
        var useItemList = GuildGiveItemTable();

        for (int i = 0; i < useItemList.Count; i++)
        {
            var temp         = _donationInfo.Find(o => o.donation_idx == useItemList[i].Donation_Idx);
            var donationCnt  = temp == null ? 0 : temp.donation_cnt;
            var goodsMaxCnt  = useItemList[i].Gift_Buy_Num;

            // A zero base price leaves the price label untouched for that slot.
            if (useItemList[i].Buy_Item_Value != 0)
            {
                var baseValue = useItemList[i].Buy_Item_Value;
                var addValue = useItemList[i].Buy_Value_add * donationCnt;
                BLUtils.SetLabelText(_buyPointText[i], string.Format("x {0}", BLUtils.SetCommaString(baseValue + addValue)));
            }

            BLUtils.SetLabelText(_getPointText[i], string.Format("+{0}", BLUtils.SetCommaString(useItemList[i].Donation_Point)));
            BLUtils.SetLabelText(_givePointText[i], string.Format("{0}/{1}", BLUtils.SetCommaString(goodsMaxCnt - donationCnt), BLUtils.SetCommaString(goodsMaxCnt)));
            BLUtils.SetLabelText(_rewardItemVaueText[i], string.Format("{0}", BLUtils.SetCommaString(useItemList[i].Bonus_Item_Value)));

            BLUtils.SetGameObjectActive(_giveCompleteObj[i], donationCnt >= goodsMaxCnt);
        }
    }

    private void SetContributionReward()
    {
        _clearManager.Setup();
    }
    #endregion


    #region IsComfirmCheck
    /// <summary>
    /// 금액가지 가지고 하니?
    /// </summary>
    private bool IsHavePrice(eGuildGiveID giveType, int needPrice)
    {
        // NormalReward checks gold, and HighReward and RareReward check gems. Any other type,
        // including LowReward, passes without a currency check.
        switch (giveType)
        {
            case eGuildGiveID.NormalReward : return UIContentChecker.EnoughtGoldLessGoldCreatePop(needPrice);
            case eGuildGiveID.HighReward   :
            case eGuildGiveID.RareReward   : return (UIContentChecker.EnoughtGemLessGemCreatePop(needPrice, DataString.GetUIString("Jam_Lack_Popup")));
            default                        : return true;
        }
    }

    /// <summary>
    /// Giving is allowed while the count is below Gift_Buy_Num. At or above it, an error popup is
    /// shown and false is returned.
    /// </summary>
    private bool IsCanGive(int giveCnt, Guild_Give_Item curItem)
    {
        var isCanGive = giveCnt < curItem.Gift_Buy_Num;

        if (isCanGive == false)
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_develop_give_count_error_1"));

        return isCanGive;
    }
    #endregion

    #region Count Check
    /// <summary>
    /// Built on the first call and cached in _useReward. It keeps table items whose
    /// Bonus_Item_Type_Idx matches the first item's, in table order, capped at
    /// _getPointText.Length. For example, 6 matching items and 4 labels give 4 slots. All per-slot
    /// label arrays are indexed by these positions.
    /// </summary>
    private List<Guild_Give_Item> GuildGiveItemTable()
    {
        if (_useReward == null)
        {
            _useReward = new List<Guild_Give_Item>();

            var allItemList      = GameData.GetTable<DataTable.Guild_Give_Item>().GetData();
            var useItemList      = allItemList.FindAll(o => o.Bonus_Item_Type_Idx == allItemList[0].Bonus_Item_Type_Idx);
            var useItemCnt       = useItemList.Count >= _getPointText.Length ? _getPointText.Length : useItemList.Count;

            for (int i = 0; i < useItemCnt; i++)
            {
                _useReward.Add(useItemList[i]);
            }
        }

        return _useReward;
    }
    #endregion
}
