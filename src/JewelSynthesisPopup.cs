/*
 * Runs the jewel synthesis popup. Setup reads the source jewel's table row and its synthesis
 * result, fills both slots and the owned counts, and starts at one synthesis if the player holds
 * enough jewels, otherwise at zero. The plus and minus buttons change the shared _currentCount,
 * and each change redraws the count labels and the gold cost. OK checks jewels and gold again,
 * then hands the jewel index and count to the caller. OK and cancel both unregister the back key
 * before destroying the popup.
 */
using DataForm;
using DataTable;
using Network;
using PacketModel;
using System;
using UnityEngine;

public class JewelSynthesisPopup : MonoBehaviour
{
    public UILabel _synthesisNoti;
    public UILabel _jewelBeforeCount;
    public UILabel _jewelAfterCount;
    public UILabel _sysnthesisCount;
    public UILabel _sysnthesisNeedCount;
    public UILabel _sysnthesisAddCount;
    public UITweenScore _cost;

    public Jewel_Slot_Info _jewelBefore;
    public Jewel_Slot_Info _jewelAfter;

    /// <summary>
    /// Row for the jewel being consumed. Setup fills it first, and every later method reads it
    /// without a null check.
    /// </summary>
    private DataForm.Jewel_Base_Table _beforeJewel;
    private DataForm.Jewel_Base_Table _afterJewel;
    /// <summary>
    /// Owned-item record for the source jewel, filled by SetHaveCount. The count helpers read its
    /// item_count, so SetHaveCount must run before them.
    /// </summary>
    private SubItemInfo _haveJewelData;

    private Action<int, int> _okCallBack;
    private Action _closeCallBack;

    /// <summary>
    /// Number of syntheses currently chosen. It drives the labels, the gold cost and the value
    /// passed to the OK callback.
    /// </summary>
    private int _currentCount;

    public void Setup(int jewelIdx, Action<int, int> okCallBack, Action closeCallBack)
    {
        _beforeJewel = GameData.GetTable<DataTable.Jewel_Base_Table>().GetData(jewelIdx);
        // If the jewel index is unknown, the popup stops here with no callbacks stored and no back
        // key registered.
        if(_beforeJewel == null)
        {
            return;
        }

        // The target jewel is the row named by the source's Result_Synthesis_Item_Idx.
        _afterJewel = GameData.GetTable<DataTable.Jewel_Base_Table>().GetData(_beforeJewel._table.Result_Synthesis_Item_Idx);

        SetNotice();
        SetJewelInfo(_jewelBefore, _beforeJewel);
        SetJewelInfo(_jewelAfter, _afterJewel);
        // This call must come before GetSysnthesisCount because it fills _haveJewelData.
        SetHaveCount();

        SetSysnthesisCount(GetSysnthesisCount());
        // The tween is initialised before SetSysnthesisCost starts counting it up to the total.
        _cost.Init();
        SetSysnthesisCost();


        _okCallBack = okCallBack;
        _closeCallBack = closeCallBack;

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickCancel);
    }

    public void SetJewelInfo(Jewel_Slot_Info jewelInfo, DataForm.Jewel_Base_Table table)
    {
        jewelInfo.SetJewelIcon(table._table.Jewel_Icon);
        jewelInfo.SetName(table._Item_Name);
        jewelInfo.SetDesc(table._Item_Explain);
        jewelInfo.SetJewelGrade(table._table.Jewel_Grade);

    }

    public void SetSysnthesisCount(int count)
    {
        _currentCount = count;

        BLUtils.SetLabelText(_sysnthesisCount, _currentCount.ToString());

        string value = string.Format("+{0}", _currentCount);
        BLUtils.SetLabelText(_sysnthesisAddCount, value);

        // The needed jewels are the per-synthesis need times the count. For example, a need of 3
        // and a count of 2 shows "6", and a count of 0 shows "0".
        string needCount = _currentCount != 0 ? string.Format("{0}", _beforeJewel._table.Need_Synthesis_Count * _currentCount) : "0";
        BLUtils.SetLabelText(_sysnthesisNeedCount, needCount);
    }

    public void SetSysnthesisCost()
    {
        // The cost is linear in the count, so 500 gold per synthesis times 2 gives 1000.
        // SetCostColor compares this total with the player's gold.
        int total = _beforeJewel._table.Synthesis_Cost * _currentCount;
        BLUtils.SetCostColor(_cost.uiText, QueryData._HeroInfo._MemberInfo.gold, total);
        _cost.StartCounter(total);
    }

    public void SetHaveCount()
    {
        _haveJewelData = QueryData._HeroInfo.GetItemData(_beforeJewel._table.Jewel_Idx);
        BLUtils.SetLabelText(_jewelBeforeCount, _haveJewelData.item_count.ToString());

        // The result jewel may not be owned yet, so a missing record shows 0. Its count comes from
        // _itemHeader._HaveCount, not item_count.
        SubItemInfo info = QueryData._HeroInfo.GetItemData(_afterJewel._table.Jewel_Idx);
        int count = info == null ? 0 : info._itemHeader._HaveCount;
        BLUtils.SetLabelText(_jewelAfterCount, count.ToString());
    }

    public void SetNotice()
    {
        string noti = DataString.GetUIString("Jewel_synthesis_Info",
            "<>value1<>", _beforeJewel._table.Jewel_Grade.ToString(),
            "<>value2<>", _beforeJewel._table.Need_Synthesis_Count.ToString(),
            "<>value3<>", _afterJewel._table.Jewel_Grade.ToString()
            );

        BLUtils.SetLabelText(_synthesisNoti, noti);
    }


    public int GetSysnthesisCount()
    {
        // The starting count is only ever 0 or 1: it is 1 when at least one full batch of source
        // jewels is owned.
        int result = _haveJewelData.item_count < _beforeJewel._table.Need_Synthesis_Count ? 0 : 1;
        return result;
    }

    public bool CheckSysnthesisCount(int count)
    {
        // Integer division gives the number of whole batches affordable. Holding 7 with a need of
        // 3 gives 2, so a request for 3 returns false.
        int result = _haveJewelData.item_count / _beforeJewel._table.Need_Synthesis_Count;
        return result >= count;
    }

   
    public void OnClickPlus()
    {
        // The count goes up only if one more batch is affordable. Otherwise it stays unchanged,
        // and the labels are still redrawn.
        _currentCount = !CheckSysnthesisCount(_currentCount + 1) ? _currentCount : _currentCount + 1;

        SetSysnthesisCount(_currentCount);
        SetSysnthesisCost();
    }

    public void OnClickMinus()
    {
        // Nothing happens when not even one batch is owned. The count never drops below 1 here.
        if(GetSysnthesisCount() < 1)
        {
            return;
        }

        _currentCount = _currentCount > 1 ? _currentCount - 1 : 1;

        SetSysnthesisCount(_currentCount);
        SetSysnthesisCost();
    }

    public void OnClickCancel()
    {
        if(_closeCallBack != null)
        {
            _closeCallBack();
        }

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickCancel);
        Destroy(gameObject);
    }

    public void OnClickOk()
    {
        // The jewel check is repeated at confirm time. The gold check after it uses the same cost
        // formula as SetSysnthesisCost.
        if(GetSysnthesisCount() < 1)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("weapon_skin_jewel_shortage_error"));
            return;
        }

        int spendGold = _beforeJewel._table.Synthesis_Cost * _currentCount;
        if(spendGold > QueryData._HeroInfo._MemberInfo.gold)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("common_gold_buy_check_error"));
            return;
        }

        if(_okCallBack != null)
        {
            // The caller receives the source jewel index and the chosen count. This popup does not
            // contact the server.
            _okCallBack(_beforeJewel._table.Jewel_Idx, _currentCount);
        }

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickCancel);
        Destroy(gameObject);
    }


}
