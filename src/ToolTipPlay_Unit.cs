/*
 * Builds the unit info popup the same way as the item tooltip, except that hero units get no popup
 * at all.
 */
using UnityEngine;

public class ToolTipPlay_Unit : ToolTipPlay_Base
{
    UIPopUnitInfo _popUnitInfo = null;

    private void CreateToolTip(eUnitType type, GameObject popAnchor = null)
    {
        // 영웅은 TTT 룰
        if (eUnitType.hero == type)
            return;

        if(null == popAnchor)
        {
            popAnchor = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2);
        }

        _goTiiltip = BLUtils.CreateGameObjectWithParent(popAnchor, ConstValues.ResName._resUI_popUnitInfo);
        _popUnitInfo = _goTiiltip.GetComponent<UIPopUnitInfo>();

        _popUnitInfo.CreateGameObject(type);
    }

    protected override void Destroy()
    {
        if (!_goTiiltip)
            return;

        _popUnitInfo.Destroy();
        Object.Destroy(_goTiiltip);
        _goTiiltip = null;
    }

    /// <summary>
    /// Heroes return here before anything is built. _goTiiltip then stays null, and a later
    /// HideToolTip returns at its field check without doing anything.
    /// </summary>
    public override void ShowToolTip(GameObject anchor_ItemInfo, GameObject clickObject, UIDataModel.UIUnitData data, GameObject popAnchor = null)
    {
        // 영웅은 TTT 룰
        if (eUnitType.hero == data._baseUnitData.UnitType)
            return;

        if (false == _goTiiltip)
        {
            // The unit type is passed on so the popup can pick its inner unit prefab before
            // SetData fills it.
            CreateToolTip(data._baseUnitData.UnitType, popAnchor);
            _popUnitInfo.SetData(data);

            SetToolTipPos(anchor_ItemInfo, clickObject);
        }
    }
}
