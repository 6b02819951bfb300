/*
 * Shared base for one on-screen tooltip. A subclass builds the popup into _goTiiltip, and
 * HideToolTip routes to that subclass's Destroy, so a caller can hide any tooltip without knowing
 * its type.
 */
using UnityEngine;

public abstract class ToolTipPlay_Base
{
    protected GameObject _goTiiltip = null;

    public void HideToolTip()
    {
        Destroy();
    }

    public virtual void ShowToolTip(GameObject anchor_ItemInfo, GameObject clickObject, DataForm.ItemHeader data, GameObject popAnchor = null) { }
    public virtual void ShowToolTip(GameObject anchor_ItemInfo, GameObject clickObject, UIDataModel.UIUnitData data, GameObject popAnchor = null) { }

    protected abstract void Destroy();

    /// <summary>
    /// Needs _goTiiltip to exist already. A null or destroyed anchor falls back to the clicked
    /// object's position.
    /// </summary>
    protected void SetToolTipPos(GameObject anchor_ItemInfo, GameObject clickObject)
    {
        if (false == anchor_ItemInfo)
        {
            _goTiiltip.transform.position = clickObject.gameObject.transform.position;
            return;
        }

        _goTiiltip.transform.position = anchor_ItemInfo.transform.position;
    }
}
