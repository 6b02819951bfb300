/*
 * Drives the weekly donation panel, with its progress sliders, threshold labels and reward chests.
 * Guild state comes from QueryData._Guild and thresholds come from the contribution reward table.
 * Setup must run before any chest click: SetData caches the guild data and the maximum, and
 * SetChangeData reads how many rewards are claimed and how many donations were made this week.
 * Chests unlock in order, so a click counts only when its index equals the number of claimed
 * rewards and the weekly donations reach that row's threshold. An accepted click shows the reward,
 * adds the item locally and sends the claim, whose callback rereads the counts and redraws the
 * chests through UpdateUi.
 */
using System.Collections.Generic;
using UnityEngine;
using Model;
using DataTable;
using PacketModel;
using Network;
using QueryForm;
using Guild_Contribution_Reward = Model.Guild_Contribution_Reward;

public class GuildDonationClearManager : MonoBehaviour
{
    /// <summary>
    /// One slider per table row. SetSlider reads row i for slider i, so the table needs at least as
    /// many rows as there are sliders.
    /// </summary>
    public UISlider[] _slider;
    public UILabel _labelCurrentGive;
    /// <summary>
    /// Indexed by table row in SetDisplayGives, so it needs one label per row.
    /// </summary>
    public List<UILabel> _displayGiveNums = new List<UILabel>();
    /// <summary>
    /// Indexed by table row in SetRewardChest and by the clicked eGuildGiveID value in Button.
    /// </summary>
    public List<MapClearRewardBox> _rewardBoxList;

    /// <summary>
    /// Number of rewards already claimed, which is also the index of the only chest that can be
    /// claimed next.
    /// </summary>
    private int _openBoxCount;
    private int _giveCount;
    private int _maxCount;
    private GuildSystem _guildData;
    private List<Guild_Contribution_Reward> _rewardTable;

    public void Setup()
    {
        SetData();
        SetChangeData();
        SetCurrentGive(_giveCount, _maxCount);
        SetSlider();
        SetDisplayGives();
        SetChestIcons(_openBoxCount);
        SetRewardChest(_openBoxCount, _giveCount);
    }

    public void BtnChestBoxOpen_1(GameObject go) { Button(eGuildGiveID.LowReward); }
    public void BtnChestBoxOpen_2(GameObject go) { Button(eGuildGiveID.NormalReward); }
    public void BtnChestBoxOpen_3(GameObject go) { Button(eGuildGiveID.HighReward); }
    public void BtnChestBoxOpen_4(GameObject go) { Button(eGuildGiveID.RareReward); }

    void SetData()
    {
        _guildData = QueryData._Guild;
        // Needs a non-empty table. The last row's Contribution_Num becomes the maximum shown in
        // the "current/max" label.
        _maxCount = GuildContributionRewardTable()[GuildContributionRewardTable().Count - 1].Contribution_Num;
    }

    void SetChangeData()
    {
        // The size of the claimed list stands for how many chests are open, so chests are treated
        // as claimed in index order.
        _openBoxCount = _guildData._guildMemberDonationCountRewardList.Count;
        _giveCount = _guildData._guildMemberContributionReport.weekly_donation_cnt;
    }

    /// <summary>
    /// Refreshes only the chest state after a claim. The sliders and the current-give label keep
    /// the values drawn in Setup.
    /// </summary>
    void UpdateUi()
    {
        SetChangeData();
        SetChestIcons(_openBoxCount);
        SetRewardChest(_openBoxCount, _giveCount);
    }

    void SetCurrentGive(int currentGive, int maxGive)
    {
        // Caps the shown count at the maximum, e.g. 130 donations with a maximum of 100 shows
        // "100/100".
        int label = currentGive <= maxGive ? currentGive : maxGive;
        BLUtils.SetLabelText(_labelCurrentGive, string.Format("{0}/{1}", label, maxGive));
    }

    void SetSlider()
    {
        for (int i = 0; i < _slider.Length; i++)
        {
            bool isFirst = i == 0;
            float table = GuildContributionRewardTable()[i].Contribution_Num;
            float pastTable = !isFirst ? GuildContributionRewardTable()[i - 1].Contribution_Num : table;
            // Each slider shows progress inside its own segment, from the previous threshold up to
            // its own. With thresholds 10 and 30 and 20 donations, slider 0 gets 20/10 = 2 and
            // slider 1 gets (20-10)/(30-10) = 0.5. With 5 donations, slider 1 gets -0.25.
            float contribution = !isFirst ? _giveCount - pastTable : _giveCount;
            float initial = !isFirst ? (table - pastTable) : table;
            float value = contribution / initial;
            // 0/0 gives NaN, e.g. a first threshold of 0 with no donations, and that case is drawn
            // as an empty slider.
            _slider[i].value = !float.IsNaN(value) ? value : 0;
        }
    }

    void SetDisplayGives()
    {
        for (int i = 0; i < GuildContributionRewardTable().Count; i++)
        {
            BLUtils.SetLabelText(_displayGiveNums[i], GuildContributionRewardTable()[i].Contribution_Num.ToString());
        }
    }

    void SetChestIcons(int openBoxCount)
    {
        for (int i = 0; i < _rewardBoxList.Count; i++)
        {
            if (i < openBoxCount)
            {
                _rewardBoxList[i].Open();
            }
            else
            {
                _rewardBoxList[i].Close();
            }
            // Every highlight is cleared here, and SetRewardChest then turns on at most one.
            _rewardBoxList[i].EnableReward(false);
        }
    }

    void SetRewardChest(int openBoxCount, int currentGive)
    {
        for (int i = 0; i < GuildContributionRewardTable().Count; i++)
        {
            // Only row openBoxCount can pass, so at most one chest lights. With thresholds 10, 30
            // and 60, one claimed reward and 35 donations, chest 1 lights.
            if (currentGive >= GuildContributionRewardTable()[i].Contribution_Num
                && openBoxCount == i)
            {
                _rewardBoxList[i].EnableReward(true);
            }
        }
    }

    /// <summary>
    /// Uses the same test as SetRewardChest plus a check that the clicked chest is the next one in
    /// order, so an accepted click matches the lit chest.
    /// </summary>
    bool IsBoxOpenAble(int currentGive, int openBoxCount, int currentClickIndex)
    {
        if (openBoxCount != currentClickIndex)
        {
            return false;
        }
        for (int i = 0; i < GuildContributionRewardTable().Count; i++)
        {
            if (currentGive >= GuildContributionRewardTable()[i].Contribution_Num
                && openBoxCount == i)
            {
                return true;
            }
        }
        return false;
    }

    void Button(eGuildGiveID reward)
    {
        // The enum's integer value is used directly as both the table row and the chest index.
        int index = (int)reward;
        if (IsBoxOpenAble(_giveCount, _openBoxCount, index))
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Select);
            // The popup and the local item grant happen before the request is sent, not in its
            // callback.
            CreateGetPossibleRewardPopup(index);
            SendQuery(index);
        }
        else
        {
            // An index at or past the claimed count is not yet claimed, either because its
            // threshold is unmet or because an earlier chest is still unclaimed. A lower index was
            // already claimed.
            bool isLocked = _openBoxCount <= index;
            if (isLocked)
            {
                UIPopAreaReward uiPopAreaReward = CreateRewardPopup(index);
                string dialog = DataString.GetUIString("guild_develop_donate_bonus_1");
                string message = string.Format("{0} {1} {2}", DataString.GetUIString("guild_develop_ui_9"), dialog, DataString.GetUIString("Daily_Tower_compensation_button"));
                uiPopAreaReward.ImpossibleGetReward(message, dialog);
            }
            else
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Tower_reward_ok_popup_reward_compl"));
            }
        }
    }

    void CreateGetPossibleRewardPopup(int index)
    {
        UIPopRewardGet uiPopReward = UIManager._Instance.CreateRewardPop(eRewardType.Item,
                                                                         eRewardTitle.congratulations,
                                                                         null,
                                                                         UIPopup.ePopLayer.Layer_1);
        Guild_Contribution_Reward reward = GuildContributionRewardTable()[index];
        uiPopReward._RewardModel.SetRewardComment(DataString.GetUIString("guild_develop_donate_bonus_1"), string.Empty, string.Empty);
        uiPopReward._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
        List<int> itemIndexes = new List<int>();
        List<int> itemAmounts = new List<int>();
        itemIndexes.Add(reward.Reward_Item_Idx);
        itemAmounts.Add(reward.Reward_Item_Count);
        uiPopReward._RewardModel.SetItem(itemIndexes.ToArray(), itemAmounts.ToArray());
        // Adds the item to the local hero inventory right away.
        QueryData._HeroInfo.UpdateItem(reward.Reward_Item_Idx, reward.Reward_Item_Count);
    }

    void SendQuery(int idx)
    {
        // The result is ignored. The callback refreshes the top menu and rereads the counts from
        // QueryData._Guild.
        ServerControl._RealServer.GuildMemberDonationCountReward((result) =>
        {
            UIManager._Instance.UpdateTopMenu();
            UpdateUi();
        }, _guildData._guildInfo.guild_no, GuildContributionRewardTable()[idx].Guild_Contribution_Reward_Idx);
    }

    UIPopAreaReward CreateRewardPopup(int index)
    {
        // The locked-chest popup shows that row's reward.
        GameObject newObject = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopAreaRewardPop);
        UIPopAreaReward uiPopAreaReward = newObject.GetComponent<UIPopAreaReward>();
        uiPopAreaReward.SetAreaRewardItemInfo(GuildContributionRewardTable()[index]);
        return uiPopAreaReward;
    }

    List<Guild_Contribution_Reward> GuildContributionRewardTable()
    {
        // Loaded on first use and then reused for the life of this component.
        if (_rewardTable == null)
            _rewardTable = GameData.GetTable<DataTable.Guild_Contribution_Reward>().GetData();
        return _rewardTable;
    }
}
