/*
 * Popup confirming that a crest is taken out of a slate slot. Setup shows either a free button or
 * a gold button with the crest's removal cost. The free path reports at once; the gold path sends
 * RuneRemove for the stored page and slot and reports only when the server answers. Either way the
 * update callback receives the crest index, and then the popup destroys itself.
 */
using System;
using UnityEngine;

public class UIPopSlateDelete : UIButtonController
{
    public GameObject _btnFree;
    public GameObject _btnNeedGold;
    public UILabel _labelCrestInfo;
    public UILabel _needGold;

    Action<int> _onUpdate;
    int _currentCrestIndex;
    int _currentPage;
    int _currentSlateSlot;

    public void Setup(int currentPage, int crestIndex, int slateSlot, bool isFree ,Action<int> onUpdate)
    {
        // isFree picks which button is shown; the crest info text is set in both cases.
        if (isFree) SetFreeStyle();
        else
        {
            SetNeedGoldStyle(crestIndex);
        }
        SetCrestInfo(crestIndex);

        // Stored for the click handlers, which run later.
        _currentSlateSlot = slateSlot;
        _currentPage = currentPage;
        _currentCrestIndex = crestIndex;
        _onUpdate = onUpdate;
    }

    void SetFreeStyle()
    {
        BLUtils.SetGameObjectActive(_btnFree, true);
        BLUtils.SetGameObjectActive(_btnNeedGold, false);
    }

    void SetNeedGoldStyle(int crestIndex)
    {
        BLUtils.SetGameObjectActive(_btnFree, false);
        BLUtils.SetGameObjectActive(_btnNeedGold, true);
        DataForm.CrestBase data = GameData.GetTable<DataTable.CrestBase>().GetData(crestIndex);
        // The cost comes from the crest table row, not from the slot.
        BLUtils.SetLabelText(_needGold, BLUtils.SetCommaString(data._table.Crest_Remove_Cost));
    }

    void SetCrestInfo(int crestIndex)
    {
        BLUtils.SetLabelText(_labelCrestInfo, GameData.GetTable<DataTable.CrestBase>().GetCrestInfoString(crestIndex));
    }

    public void OnClickFree()
    {
        CallOnUpdate();
        DestorySelf();        
    }

    public void OnClickNeedGold()
    {
        // The popup stays open until the server replies, and then reports and closes.
        Network.ServerControl._RealServer.RuneRemove(_currentPage, _currentSlateSlot, result =>
        {
            CallOnUpdate();
            DestorySelf();
        });
    }

    public void OnExit()
    {
        DestorySelf();
    }

    void GoldWarning()
    {
        BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Dialogue_Less_Gold"));
    }

    bool EnoughtGold()
    {
        DataForm.CrestBase  data = GameData.GetTable<DataTable.CrestBase>().GetData(_currentCrestIndex);
        // Exactly enough gold counts as enough.
        return QueryData._HeroInfo._MemberInfo.gold >= data._table.Crest_Remove_Cost;
    }

    void CallOnUpdate()
    {
        if (_onUpdate != null) _onUpdate(_currentCrestIndex);
    }

    void DestorySelf()
    {
        // DestroyImmediate removes the popup at once, in the same frame.
        DestroyImmediate(gameObject);
    }
   
}
