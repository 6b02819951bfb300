/*
 * Popup that unlocks a locked slot on a slate page with gems. Setup shows the slot's unlock cost
 * and open level from the slot table and keeps the arrangement panel for checking unsaved changes.
 * OnClick sends RuneSlotOpen only when IsCanBuy returns true; the server reply then reports the
 * slot index through the update callback and destroys the popup.
 */
using System;
using UnityEngine;

public class UIPopSlateOpen : UIButtonController
{
    public UILabel _openLevelInfo;
    public UILabel _needGem;

    int _currentSlot;
    Action<int> _onUpdate;
    int _currentSlatePage;
    SlateArrangeMent _arrangMent;

    public void Setup(int slatePageIndex, int slot, SlateArrangeMent arrangMent,Action<int> onUpdate)
    {
        Model.Slate_Slot_Base_Table data = GameData.GetTable<DataTable.CrestSlateSlotBase>().GetData(slot);
        BLUtils.SetLabelText(_needGem, BLUtils.SetCommaString(data.Slate_Slot_Unlock_Cost));
        // The format argument array pairs the placeholder "{0}" with the comma-formatted open
        // level.
        BLUtils.SetLabelText(_openLevelInfo, DataString.GetUIString("ui_team_level_open_inbo", new string[] { "{0}", BLUtils.SetCommaString(data.Slate_Slot_Open_Level) }));

        _currentSlot = slot;
        _onUpdate = onUpdate;

        _currentSlatePage = slatePageIndex;
        _arrangMent = arrangMent;
    }

    public void OnClick()
    {
        if(IsCanBuy())
        {
            Network.ServerControl._RealServer.RuneSlotOpen(_currentSlatePage, _currentSlot, result =>
            {
                CallOnUpdate();
                DestorySelf();
            });
        }
    }

    public void OnExit()
    {
        DestorySelf();
    }

    void CallOnUpdate()
    {
        if (_onUpdate != null) _onUpdate(_currentSlot);
    }

    void DestorySelf()
    {
        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// When there are unsaved changes, the gem check runs inside the warning callback, which
    /// sends the open request itself; this then returns false.
    /// </summary>
    bool IsCanBuy()
    {
        // The price is looked up again from the table on each click.
        int price = GameData.GetTable<DataTable.CrestSlateSlotBase>().GetData(_currentSlot).Slate_Slot_Unlock_Cost;
        bool isHavePrice=false;
        if (_arrangMent.IsSlateChanged())
        {
            _arrangMent.CreateSaveSlateWarning(_arrangMent._currentSlateTab, () => {
                // OnExit is handed to the gem check along with the lack-of-gem text.
                isHavePrice = UIContentChecker.EnoughtGemLessGemCreatePop(price, DataString.GetUIString("Jam_Lack_Popup"), new Action(OnExit));
                if (isHavePrice)
                {
                    Network.ServerControl._RealServer.RuneSlotOpen(_currentSlatePage, _currentSlot, result =>
                    {
                        CallOnUpdate();
                        DestorySelf();
                    });
                }
            });
            return false;
        }
        else
        {
        return UIContentChecker.EnoughtGemLessGemCreatePop(price, DataString.GetUIString("Jam_Lack_Popup"), new Action(OnExit));
        }
    }
}
