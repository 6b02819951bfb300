/*
 * Shows a confirmation popup for a jewel in one of two modes, change or unequip. Setup stores the
 * OK callback and the jewel's table row, fills the slot display from that row, shows the object
 * and label for the chosen mode, and picks the button text key. OK runs the callback, if there is
 * one, and then destroys the popup. Cancel only destroys it.
 */
using UnityEngine;

public class UIPopJewelConfirm : MonoBehaviour
{
    public Jewel_Slot_Info _jewelInfo;
    public GameObject _changeObj;
    public GameObject _unequipObj;
    public UILabel _unequipLabel;
    public UILabel _changeLabel;
    public UILabel _unequipCost;
    public UISprite _unequipCostType;
    public UILabel _btnLabel;

    private DataForm.Jewel_Base_Table _jewelTableInfo;
    private System.Action _okCallBack;

    void SetJewelInfo()
    {
        // The background, icon and grade all come from the stored table row, so Setup must assign
        // it before calling this.
        _jewelInfo.SetJewelBackground((eJewelType)_jewelTableInfo._table.Jewel_Slot_Type_Idx);
        _jewelInfo.SetJewelIcon(_jewelTableInfo._table.Jewel_Icon);
        _jewelInfo.SetJewelGrade(_jewelTableInfo._table.Jewel_Grade);
        _jewelInfo.SetJewelData(_jewelTableInfo);
    }

    public void Setup(DataForm.Jewel_Base_Table jewelInfo, bool isChange, System.Action okCallback)
    {
        _okCallBack = okCallback;
        _jewelTableInfo = jewelInfo;
        SetJewelInfo();

        BLUtils.SetGameObjectActive(_changeObj, isChange);
        BLUtils.SetGameObjectActive(_unequipObj, !isChange);
        BLUtils.SetLabelText(_unequipLabel, DataString.GetUIString("Jewel_Remove_PopUp", new string[] { "<>value<>", jewelInfo._Item_Name }));
        // Both labels are filled whatever the mode, but only the one whose parent object is active
        // is visible.
        BLUtils.SetLabelText(_changeLabel, DataString.GetUIString("Jewel_Remove_Change_PopUp", new string[] { "<>value<>", jewelInfo._Item_Name }));

        string labelKey = isChange ? "weapon_skin_button_equip" : "acc_separate_button";
        BLUtils.SetLabelText(_btnLabel, DataString.GetUIString(labelKey));
    }

    public void OnClickOk()
    {
        if (_okCallBack != null)
        {
            // The callback runs before the popup is destroyed.
            _okCallBack();
        }
        GameObject.Destroy(gameObject);
    }

    public void OnClickCancel()
    {
        GameObject.Destroy(gameObject);
    }
}
