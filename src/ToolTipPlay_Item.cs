/*
 * Builds and removes the item info popup. ShowToolTip creates the popup, fills it and places it.
 * Destroy removes the inner item object first, then the popup, and clears the field.
 */
using UnityEngine;

public class ToolTipPlay_Item : ToolTipPlay_Base
{
    UIPopItemInfo _popItemInfo = null;

    /// <summary>
    /// With no parent given, the popup goes under pop layer 2. CreateGameObject must run before
    /// SetData, because it is where the item component is fetched.
    /// </summary>
    private void CreateToolTip(GameObject popAnchor = null)
    {
        if (null == popAnchor)
        {
            popAnchor = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2);
        }

        _goTiiltip = BLUtils.CreateGameObjectWithParent(popAnchor, ConstValues.ResName._resUI_popItemInfo);
        _popItemInfo = _goTiiltip.GetComponent<UIPopItemInfo>();

        _popItemInfo.CreateGameObject();
    }

    protected override void Destroy()
    {
        if (!_goTiiltip)
            return;

        _popItemInfo.Destroy();
        Object.Destroy(_goTiiltip);
        _goTiiltip = null;
    }

    public override void ShowToolTip(GameObject anchor_ItemInfo, GameObject clickObject, DataForm.ItemHeader data, GameObject popAnchor = null)
    {
        // Builds only when no popup exists, so a repeat call on the same instance does nothing
        // until Destroy clears the field.
        if (false == _goTiiltip)
        {
            CreateToolTip(popAnchor);
            _popItemInfo.SetData(data);

            // 유물 툴팁 프리팹 set
            SetToolTipPos(anchor_ItemInfo, clickObject);
        }
    }
}
