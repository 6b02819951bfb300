using UnityEngine;

// 유물/유닛 정보 툴팁 처리
public class ToolTipManager : SingletonScene<ToolTipManager>
{
    private ToolTipPlay_Base _tooltip = null;
    /// <summary>
    /// Two or more fingers on screen close the tooltip.
    /// </summary>
    private const int _twoTouchPrevention = 2;

    // 툴팁 지우기
    public void HideToolTip()
    {
        if (ReferenceEquals(_tooltip, null))
            return;

        _tooltip.HideToolTip();
    }

    // 아이템 툴팁 보여주기
    public void ShowToolTip(GameObject anchor_ItemInfo, GameObject clickObject, DataForm.ItemHeader data, GameObject popAnchor = null)
    {
        // Only one tooltip exists at a time, and the old one is destroyed before the new one is
        // made.
        HideToolTip();
        _tooltip = new ToolTipPlay_Item();
        _tooltip.ShowToolTip(anchor_ItemInfo, clickObject, data, popAnchor);
    }

    // 유닛 툴팁 보여주기
    public void ShowToolTip(GameObject anchor_ItemInfo, GameObject clickObject, UIDataModel.UIUnitData data, GameObject popAnchor = null)
    {
        HideToolTip();
        _tooltip = new ToolTipPlay_Unit();
        _tooltip.ShowToolTip(anchor_ItemInfo, clickObject, data, popAnchor);
    }

    // 화면에 두번 이상 터치 들어 왔을 시, ToolTip 삭제
    void Update()
    {
        if(Input.touchCount >= _twoTouchPrevention)
        {
            HideToolTip();
        }
    }
}
