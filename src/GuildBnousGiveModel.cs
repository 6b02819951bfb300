/*
 * Wires one bonus-giving entry. Setup stores the refresh and scramble-tab callbacks and enables
 * the toggle, and SetDisable turns the toggle off. A give click opens GuildBonusGivePopup on popup
 * layer 1 with this entry's _type, and finishing that popup runs the stored refresh.
 */
using System;
using DataForm;
using DataTable;
using UnityEngine;

public class GuildBnousGiveModel : MonoBehaviour
{
    public eGuildBnousGiveType _type;
    public UIButtonToogle _toogle;

    private Action _updateAll;
    private Action _onMoveScrambleTab;

    public void Setup(Action updateAll, Action OnMoveScrambleTab)
    {
        _updateAll = updateAll;
        _onMoveScrambleTab = OnMoveScrambleTab;
        _toogle.Setup(true, null);
    }

    public void SetDisable()
    {
        _toogle.Setup(false, null);
    }

    public void OnClickGive()
    {
        GameObject obj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.Guild._uI_Pop_GuildBouns_Give);
        GuildBonusGivePopup popup = obj.GetComponent<GuildBonusGivePopup>();
        // Setup must run first, because this lambda calls _updateAll with no null check.
        popup.Create(() => { _updateAll(); });
        popup.Setup(_type, _onMoveScrambleTab);
    }

    public void OnClickDisable()
    {
        BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_bonus_payments_error1"));
    }
}
