/*
 * Popup for buying skill points with gems. Setup uses the count of purchases already spent to look
 * up the cost and gain in the cumulative price table, shows both with the daily usage, and stores
 * the caller's callback. Click_Ok checks the gem balance and closes the popup if it falls short.
 * Otherwise it sends the buy request; when the server answers, it shows a confirmation, runs the
 * stored callback and closes.
 */
using System;
using UnityEngine;

public class UIPopSkillPointBuy : UIBaseModel
{
    public UILabel _skillPointAdd;
    public UILabel _skillPointCost;
    public UILabel _dailyBuyInfo;

    private Action _buyResultCallBack;

    /// <summary>
    /// Cost and gain are both keyed by the current spend count, so each successive purchase can
    /// have a different price and amount.
    /// </summary>
    public void Setup(Action onBuy)
    {
        int buyCount = UIVipManager.Instance.GetSpendContentBuyCount(eVIPContent.skilPoint);
        int skillPointCost = GameData.GetTable<DataTable.CumulativeSellItemPrice>().GetBuyCost(eVIPContent.skilPoint, buyCount);
        int skillPointAddCount = GameData.GetTable<DataTable.CumulativeSellItemPrice>().GetGainCount(eVIPContent.skilPoint, buyCount);

        _skillPointCost.text = BLUtils.SetCommaString(skillPointCost);
        _buyResultCallBack = onBuy;

        BLUtils.SetLabelText(_skillPointAdd, DataString.GetUIString("skill_pointBuy_Count", new string[] { "<>value<>", skillPointAddCount.ToString() }));
        SetDailyBuyInfo();

    }

    private void SetDailyBuyInfo()
    {
        int useCnt = UIVipManager.Instance.GetSpendContentBuyCount(eVIPContent.skilPoint);
        int maxCnt = UIVipManager.Instance.GetMaxContentBuyCount(eVIPContent.skilPoint);
        // 스킬 포인트 충전 구매 횟수 : (진행 횟수 / 최대 횟수 )
        _dailyBuyInfo.text = DataString.GetUIString("Meat_Charge_Use_Info", new string[] { "<>Value1<>", useCnt.ToString(), "<>Value2<>", maxCnt.ToString() });
    }
    public void Click_Cancel()
    {
        BtnPopUpBack();
    }

    public void Click_Ok()
    {
        int cost = UIVipManager.Instance.GetCost(eVIPContent.skilPoint);

        // The two handlers passed here let the gem-shortage popup hide and restore the hero info
        // controller while it is open.
        if (UIContentChecker.EnoughtGemLessGemCreatePop(cost, DataString.GetUIString("Jam_Lack_Popup")
            , ParentSelfActive, ParentSelfInActive) == false)
        {
            BtnPopUpBack();
            return;
        }



        //서버에 구매성공 한 경우..
        Network.ServerControl._RealServer.SkillPointBuy(
            result =>
            {
                // The gain shown is read from UIVipManager when the reply arrives, not taken from
                // the value Setup displayed.
                string getGem = UIVipManager.Instance.GetGainCount(eVIPContent.skilPoint).ToString();

                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("SkillPoint_Carge_Buy_Info", new string[] { "<>Value<>", getGem }));
                // The callback is optional; Setup may have been given null.
                if (_buyResultCallBack != null)
                    _buyResultCallBack();

                BtnPopUpBack();
                return;
            }) ;
    }

    private void ParentSelfActive()
    {
        // Both handlers require UI.UIHeroInfoController._current to be set whenever this popup is
        // used.
        UI.UIHeroInfoController._current.gameObject.SetActive(true);
    }

    private void ParentSelfInActive()
    {
        UI.UIHeroInfoController._current.gameObject.SetActive(false);

    }
}
