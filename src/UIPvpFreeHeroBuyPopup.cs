/*
 * Lists the free-match heroes and sells them for a gem price taken from the team match rule table.
 * A purchase goes through a confirm dialog, a gem check and the PvPFreeHeroBuy request. The reply
 * opens either the hero summon screen or a reward popup with pieces. Both close through
 * OnClickExit, which runs the exit callback given to Create.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIPvpFreeHeroBuyPopup : MonoBehaviour
{
    public UILabel _cost;
    public UITable _table;
    private System.Action _onExit;

    public void Create(System.Action exitCallback
        , List<PacketModel.PvpFreeHeroList> heroInfo)
    {
        _onExit = exitCallback;
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
        CreateTable(heroInfo);
        SetCost();
    }

    private void CreateTable(List<PacketModel.PvpFreeHeroList> heroInfo)
    {
        // Each list entry gets its own model under the table, and repositionNow then makes the
        // table lay them out.
        heroInfo.ForEach(o =>
        {
            var obj = BLUtils.CreateGameObjectWithParent(_table.gameObject, ConstValues.ResName._resFreeHeroExperienceModel);
            var model = obj.GetComponent<UIPvpEventHeroExperienceModel>();
            model.Setup(o.hero_idx);
        });
        _table.repositionNow = true;
    }

    private void SetCost()
    {
        _cost.text = BLUtils.SetCommaString(GetCost());
    }

    /// <summary>
    /// Reads the table on every call, so the label, the dialog and the gem check all use the same
    /// current value.
    /// </summary>
    private int GetCost()
    {
        int cost = GameData.GetTable<DataTable.PvpTeamMatchRule>().GetValue(DataTable.PvpTeamMatchRule.eTeamMatchRule.Free_Hero_Buy_Value);
        return cost;
    }

    public void OnClickExit()
    {
        Exit();
    }
    public void OnClickBuy()
    {
        BLUtils.CreateDialoguePopEtcItem(UIPopup.ePopLayer.Layer_2
            , DataString.GetUIString("freematch_hero_buy_title")
            , DataString.GetUIString("freematch_hero_buy_check")
            , DataString.GetUIString("Dialogue_Yes")
            , DataString.GetUIString("Dialogue_No")
            , DataForm.ItemHeader.GetEtcItemByType(eItem_Type_Idx.Cash_Free)
            , BLUtils.SetCommaString(GetCost())
            , (isYes) =>
            {
                if (isYes == true)
                {
                    BuyFreeHero();
                }
            });
    }

    private void BuyFreeHero()
    {
        // When the helper reports too few gems, the purchase stops here and no request is sent.
        if (UIContentChecker.EnoughtGemLessGemCreatePop(GetCost(), DataString.GetUIString("Jam_Lack_Popup")) == false)
        {
            return;
        }

        Network.ServerControl._RealServer.PvPFreeHeroBuy((o) =>
        {
            // A completed free hero set hides this popup and shows the summon screen. Otherwise
            // the piece item index and count stored in QueryData are shown as a reward.
            if(QueryData._Pvp.IsCompleteFreeHero())
            {
                gameObject.SetActive(false);
                CreateHeroSummon();
            }
            else
            {
                CreateHeroPeicePop(QueryData._Pvp._freeHeroBuyPieceInfo.change_item_index, QueryData._Pvp._freeHeroBuyPieceInfo.change_item_count);
            }
        });
    }

    private void CreateHeroSummon()
    {
        UIManager._Instance.CreateHeroSummon(QueryData._Pvp.GetFreeHeroInfo(), false, OnClickExit, DataString.GetUIString("freematch_hero_buy_reward_1"));
    }

    private void CreateHeroPeicePop(int itemIdx, int count)
    {
        UIPopRewardGet pop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, OnClickExit, UIPopup.ePopLayer.Layer_1);

        List<int> rewardItem;
        List<int> rewardCount;

        rewardItem = new List<int>() { itemIdx };
        rewardCount = new List<int>() { count };

        pop._RewardModel.SetRewardComment(DataString.GetUIString("Gacha_Result_Overlap_Info1"), string.Empty, string.Empty);
        pop._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
        pop._RewardModel.SetItem(rewardItem.ToArray(), rewardCount.ToArray(), eBattleModeType.Non);
    }

    public void Exit()
    {
        // Destroy only takes effect at the end of the frame, so the back-key removal and the exit
        // callback below still run.
        Destroy(gameObject);
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);

        if (_onExit != null)
        {
            _onExit();
        }
    }
}
