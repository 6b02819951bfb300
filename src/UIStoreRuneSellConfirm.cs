/*
 * Confirmation popup for selling one rune. Setup shows the confirm message with the crest name and
 * the resale price, and stores the OK callback. It also registers Close with the Android back-key
 * manager, and Close unregisters it and destroys the object, so OK, Cancel and back all end there.
 * When no loose copies remain but the crest is on a rune page, an extra notice names the page that
 * holds it.
 */
using UnityEngine;

public class UIStoreRuneSellConfirm : MonoBehaviour
{
    public UISprite _sellTypeImg;
    public UILabel _sellCost;
    public UILabel _sellConfitmMsg;
    public UILabel _sellEquipMsg;    
    private System.Action _okCallBack;

    public void Setup(ShopRuneInfo info, System.Action okCallBack)
    {
        var crestIdx = info._table._item_Idx;
        var sellMsg = DataString.GetUIString("Crest_Sell_PopUp_Normal_Info1", "<>Crest_Name<>", info._table._Item_Name);
        BLUtils.SetLabelText(_sellConfitmMsg, sellMsg);
        BLUtils.SetLabelText(_sellCost, BLUtils.SetCommaString(info._table._table.Resell_Item_Cost));
        _okCallBack = okCallBack;
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Close);

        if (info._table._HaveCount <= 0 && info._isRunePageEquip)
        {
            var slotName = string.Empty;
            int slateslot = 0;
            // The starting 9 is overwritten on each pass. Only slateslot, which stays 0 when no
            // page matches, reaches the message.
            int page = 9;
            var pages = QueryData._CrestInfo._runePages;
            // Walks the pages from last to first and stops at the first one whose masteries
            // include this crest. A crest on several pages therefore reports the one latest in the
            // list.
            for (int i = pages.Count - 1; i >= 0; i--)
            {
                page = pages[i].rune_page_idx;
                var runeMasteries = QueryData._CrestInfo.FindRuneMastery(page);
                var rmInfo = runeMasteries.Find(obj => obj.rune_idx == crestIdx);
                if (rmInfo != null)
                {
                    slotName = QueryData._CrestInfo.FindSlotName(page);
                    slateslot = page;
                    break;
                }
            }
            var sellEMsg = DataString.GetUIString("Crest_Sell_PopUp_Equip_Info", "<>Crest_Name<>", info._table._Item_Name, "<>Slate_Slot_name<>", slotName, "<>Value<>", slateslot.ToString());
            BLUtils.SetGameObjectActive(_sellEquipMsg.gameObject, true);
            BLUtils.SetLabelText(_sellEquipMsg, sellEMsg);
        }        
    }

    void Close()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Close);
        Destroy(this.gameObject);
    }

    public void OnClickOk()
    {
        // The callback runs before the popup is destroyed.
        if (_okCallBack != null)
        {
            _okCallBack();
        }
        Close();
    }

    public void OnClickCancel()
    {
        Close();
    }
}
