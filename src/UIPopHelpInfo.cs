/*
 * Shows one help text block under the popup's info anchor. The block is placed below the tab's
 * running offset, and its panel clip is sized to the label. The offset is then grown by the label
 * height so the next block stacks directly beneath it. Setup runs these steps in order, so the
 * position uses the offset from before this block is added.
 */
using UnityEngine;

public class UIPopHelpInfo : MonoBehaviour
{
    public UIPanel _panelInfo;
    public UILabel _labelInfo;

    public void Setup(string info,UIPopHelp compPop, UIPopHelpTap compTap)
    {
        SetPosition(compPop, compTap);
        SetInfoLabel(info);
        SetInfoPanel(compTap);
    }
    void SetPosition(UIPopHelp compPop, UIPopHelpTap compTap)
    {
        float startPosX;
        startPosX = compPop._infoStartPos.transform.localPosition.x;
        float startPosY;
        startPosY = compPop._infoStartPos.transform.localPosition.y;
        // _InfoPosY is the total height of the blocks already placed for this tab, so each block
        // starts where the previous one ends.
        float interval = startPosY - compTap._InfoPosY;

        this.transform.parent = compPop._infoAnchor.gameObject.transform;
        this.transform.localScale = compPop._infoStartPos.transform.localScale;
        this.transform.localPosition = new Vector3(startPosX, interval);
    }
    void SetInfoLabel(string info)
    {
        BLUtils.SetLabelText(_labelInfo, string.Format("{0}\n", info));
    }
    void SetInfoPanel(UIPopHelpTap comp)
    {
        Vector4 clip;
        Vector4 basePanel = _panelInfo.baseClipRegion;
        // Keeps the panel's x and width, and sets its height to the label height with the centre
        // at -height/2. This makes the clip run from the top of the block down. For example, a
        // label 120 high gives a centre at -60 and a height of 120.
        clip = new Vector4(basePanel.x, -(_labelInfo.localSize.y/2), _panelInfo.baseClipRegion.z, _labelInfo.localSize.y);

        float labelSizeY = _labelInfo.localSize.y;

        _panelInfo.baseClipRegion = clip;

        // Pushes the tab's running offset down by this block's height. With 120 here, the next
        // block starts 120 lower.
        comp._InfoPosY += labelSizeY;
    }
}
