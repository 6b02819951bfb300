/*
 * One tab of the help popup. It collects its help texts through repeated BaseSetup calls. When its
 * toggle is checked, it replaces the info blocks under the anchor with its own and scrolls to the
 * starting entry. After each selection the start entry goes back to 1, so only the first opening
 * uses the entry chosen by the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPopHelpTap : ui_tab_button
{
    /// <summary>
    /// The entry used whenever the start entry is reset; BaseSetup sets it to 1.
    /// </summary>
    private int _firstIndex;
    List<string> _textInfo = new List<string>();

    UIPopHelp _popHelp;
    /// <summary>
    /// Child index under the info anchor to scroll to. It is one-based because child 0 is kept.
    /// </summary>
    public int _InfoStart { get; set; }
    /// <summary>
    /// Running height of the blocks placed so far, written by UIPopHelpInfo.
    /// </summary>
    public float _InfoPosY { get; set; }
    public void BaseSetup(int tabTypeIdx, string info, UIPopHelp comp)
    {
        // BaseSetup runs once for each help row of this tab. Each call resets the start entry and
        // sets the tab title again.
        _firstIndex = 1;
        ResetStartInfo();
        SetTapName(tabTypeIdx);
        SetBaseInfo(info, comp);
    }
    /// <summary>
    /// Clear, rebuild, target, then reset. Targeting must come after rebuilding, because it looks
    /// up the new child by index.
    /// </summary>
    public void SelectSetup(int infoStart)
    {
        ResetSelectInfo();
        SetSelectInfo();
        SetSelectInfoTarget(infoStart);
        ResetStartInfo();
    }
    public void Tap_Click(bool inChecked)
    {
        if (inChecked)
            SelectSetup(_InfoStart);
    }
    void SetTapName(int idx)
    {
        // If the title string is empty, the tab labels keep their current text.
        string tabName = DataString._BaseString.GetString(eStringTableName.String_Content_Title, idx);

        if (!string.IsNullOrEmpty(tabName))
        {
            for (int cnt = 0; cnt < _lblTab.Length; ++cnt)
            {
                BLUtils.SetLabelText(_lblTab[cnt], tabName);
            }
        }

    }
    void ResetStartInfo()
    {
        _InfoStart = _firstIndex; 
    }
    void SetBaseInfo(string info, UIPopHelp comp)
    {
        _popHelp = comp;
        _textInfo.Add(info);
    }

    void SetSelectInfo()
    {
        _toggle.startsActive = true;
        for (int i = 0; i < _textInfo.Count; ++i)
        {
            Transform infoUI = Instantiate(_popHelp._infoObj);
            UIPopHelpInfo myComp = infoUI.GetComponent<UIPopHelpInfo>();
            myComp.Setup(_textInfo[i], _popHelp, this);
        }
    }
    void ResetSelectInfo()
    {
        _InfoPosY = 0.0f;
        Transform anchorTrans = _popHelp._infoAnchor.transform;

        // Stops at 1 so the anchor's first child is kept; only earlier info blocks are detached and destroyed.
        for (int cnt = anchorTrans.childCount - 1; cnt >= 1; --cnt)
        {
            Transform child = anchorTrans.GetChild(cnt);
            // Destroy only takes effect at the end of the frame. Detaching first makes childCount
            // drop at once, so the new blocks start at index 1 within the same call.
            child.SetParent(null);
            Destroy(child.gameObject);
        }
    }

    void SetSelectInfoTarget(int info)
    {
        float startPosY = _popHelp._infoStartPos.transform.localPosition.y;
        // With child 0 kept, an index of 1 is the first block of this tab. For example, an index
        // of 3 selects its third text.
        GameObject tartget = _popHelp._infoAnchor.transform.GetChild(info).gameObject;

        _popHelp._targetInfo.targetPosition.y = startPosY;
        _popHelp._targetInfo.targetObject = tartget;
    }
}
