/*
 * Stamina-charge popup. Setup fills the cost, the remaining and maximum uses, and the charge
 * amount, all read from UIVipManager for the stamina content type. BtnCharge closes the popup if
 * gems are short. Otherwise it requests the purchase; on reply it shows a confirmation, refreshes
 * the top menu and reruns Setup so every label reflects the new count.
 */
using UnityEngine;

public class UIPopStminaCharge : UIBaseModel
{
    public UILabel _cost;
    public UILabel _gainCount;
    public UILabel _spendInfo;

    /// <summary>
    /// Cached by GainCount so the confirmation after a purchase can show the amount.
    /// </summary>
    int _chargeStminaValue;

    eVIPContent _applyType { get { return eVIPContent.stamina; } }

    public void Setup()
    {
        // 비용 계산
        SetCost();

        // 이용현황 계산
        SpendInfo();

        // 충전량 계산
        GainCount();
    }

    void SetCost()
    {
        _cost.text = BLUtils.SetCommaString(UIVipManager.Instance.GetCost(_applyType));
    }

    void SpendInfo()
    {
        int useCnt = UIVipManager.Instance.GetSpendContentBuyCount(_applyType);
        int maxCnt = UIVipManager.Instance.GetMaxContentBuyCount(_applyType);
        // Remaining uses equal the maximum minus the uses spent; for example, a maximum of 5 with
        // 2 used shows 3.
        int remainCnt = maxCnt - useCnt;

        // 고기 충전 이용 현황 : (남은 횟수 / 최대 횟수 )
        _spendInfo.text = DataString.GetUIString("SkillPoint_Carge_Use_Info", new string[] { "<>Value1<>", remainCnt.ToString(), "<>Value2<>", maxCnt.ToString() });
    }

    void GainCount()
    {
        _chargeStminaValue = UIVipManager.Instance.GetGainCount(_applyType);
        _gainCount.text = BLUtils.SetCommaString(_chargeStminaValue);
    }    

    public void Btn_ClickClose()
    {
        BtnPopUpBack();
    }

    public void BtnCharge()
    {
        //젬체크
        if (UIContentChecker.EnoughtGemLessGemCreatePop(UIVipManager.Instance.GetCost(eVIPContent.stamina), DataString.GetUIString("Jam_Lack_Popup")) == false)
        {
            BtnPopUpBack();
            return;
        }

        Network.ServerControl._RealServer.StaminaBuy(reust =>
        {
            // The message is built before Setup runs again, so it uses the amount cached for this
            // purchase.
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Meat_Charge_Complete", new string[] { "<>Value<>", this._chargeStminaValue.ToString() }));

            UIManager._Instance.UpdateTopMenu();
            Setup();
        });
    }
}
