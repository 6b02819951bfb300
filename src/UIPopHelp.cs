/*
 * Builds the help popup from the help text table. Each row marked as a tab name adds a new tab
 * button, stacked downward from the tab start position. Each help row that follows it adds one
 * text entry to that newest tab. While rows are read, the tab and the entry number that match the
 * requested battle mode are remembered. SetSelectData then makes that tab start active, opening at
 * that entry, and points the tab scroller at it. The Android back key is registered on open and
 * removed on close, and guild lobby movement is turned off while the popup is shown.
 */
using UnityEngine;

public class UIPopHelp : UIBaseModel
{
    /// <summary>
    /// Spacing between tab buttons, measured in tab label heights.
    /// </summary>
    public int _leftTabInterval;
    private int _selectInfo;
    /// <summary>
    /// Set to 1 in Setup and added to the hero info tab type in SetSelectInfo.
    /// </summary>
    private int _deleteNone;

    public GameObject _tapStartPos;
    public GameObject _tapAnchor;
    public GameObject _infoStartPos;
    public GameObject _infoAnchor;
    public Transform _infoObj;
    public Transform _tapObj;
    public UITargetToLast _targetInfo;
    public UITargetToLast _targetTap;

    /// <summary>
    /// The tab created most recently; non-tab rows attach their text to it.
    /// </summary>
    Transform _tapPrefab;
    UIPopHelpTap _selectComp;

	public override void Exit ()
    {
        base.Exit();
	}

    public void Setup(eBattleModeType selectType)
    {
        // Must be set before SetUseData, because SetSelectInfo reads it while the rows are read.
        _deleteNone = 1;
        SetUseData(selectType);
        SetSelectData();

        //안드로이드 백버튼 리스트에 추가
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Btn_ClickClose);

        UIManager._Instance.SetGuildLobbyMove(false);
    }
    public void	Btn_ClickClose ()
    {
        BtnPopUpBack();

        //안드로이드 백버튼 리스트에서 제거
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Btn_ClickClose);

        UIManager._Instance.SetGuildLobbyMove(true);
    }
    /// <summary>
    /// Reads rows in table order, so a tab-name row has to come before the help rows of its tab;
    /// otherwise _tapPrefab has no tab yet.
    /// </summary>
    void SetUseData( eBattleModeType selectType)
    {
        int idx = 1;
        int titleIdx = 0;
        int setTitle = 0;
        // One-based position of the current help entry within its tab, passed on as the entry to
        // open.
        int cntNum = 0;
        DataTable.Help_Text_Table table = GameData.GetTable<DataTable.Help_Text_Table>();

        for (int cnt = 0; cnt < table.GetDataCount(); ++cnt)
        {
            Model.Help_Text_Table data = table.GetData(cnt);

            // Restarts the entry count when a row's tab index differs from the row before it; the
            // row whose Idx equals 1 skips this check.
            if (data.Idx != idx && data.HelpTap_Idx != table.GetData(cnt - idx).HelpTap_Idx)
                cntNum = 0;

            if (data.Use_Check == (int)eHelpType.TapName)
            {
                titleIdx = data.String_Content_Title_Idx;
                SetTabInfo(setTitle);
                ++setTitle;
            }
            UIPopHelpTap myComp = _tapPrefab.GetComponent<UIPopHelpTap>();

            // The row with Idx 1 makes the newest tab the default selection when no row matches
            // the requested mode.
            if (data.Idx == idx)
                _selectComp = myComp;
            
            // Only UseHelp rows add text. A row with any other check value only opens a tab or is
            // skipped.
            if (data.Use_Check != (int)eHelpType.TapName && data.Use_Check == (int)eHelpType.UseHelp)
            {
                ++cntNum;
                // Each call appends one text to the tab, so the order of the rows sets the order
                // of the entries.
                myComp.BaseSetup(titleIdx, SetInfoText(data.String_Idx), this);

                if (data.Battle_Mode_Type_Idx == (int)selectType)
                    SetSelectInfo(data.Battle_Mode_Type_Idx, cntNum);
            }
        }
    }
    /// <summary>
    /// Picks which entry the tab opens on. For example, if the matching row is the third help row
    /// of its tab, boxNum is 3 and the default case stores 3.
    /// </summary>
    void SetSelectInfo(int modeType, int boxNum)
    {
        eBattleModeType selectMode = (eBattleModeType)modeType;

        switch (selectMode)
        {
            case eBattleModeType.Shop:
                // If a store popup is open, the store type is used as the entry number instead of
                // the row position.
                _selectInfo = UIPopStore._currentStore ? (int)UIPopStore._currentStore._storeType : boxNum;
                break;
            case eBattleModeType.Hero_List_Info:
                // Uses the open hero info controller's tab type plus _deleteNone (1), so tab type
                // 0 opens the first entry.
                _selectInfo = UI.UIHeroInfoController._current ? (int)UI.UIHeroInfoController._current._curTapType + _deleteNone : boxNum;
                break;
            default:
                _selectInfo = boxNum;
                break;
        }
        // Makes the tab being built the selected tab, replacing the Idx 1 default.
        _selectComp = _tapPrefab.GetComponent<UIPopHelpTap>();
    }
    /// <summary>
    /// Places a new tab at the start x and at startY - cnt * labelHeight * _leftTabInterval. For
    /// example, with a label height of 40, an interval of 2 and cnt 3, the tab sits 240 below the
    /// start.
    /// </summary>
    void SetTabInfo(int cnt)
    {
        float sizeY;
        Vector2 labelSize = _tapObj.GetComponent<UIPopHelpTap>()._lblTab[0].GetComponent<UILabel>().localSize;
        sizeY = labelSize.y * _leftTabInterval;

        float startPosX;
        startPosX = _tapStartPos.transform.localPosition.x;
        float startPosY;
        startPosY = _tapStartPos.transform.localPosition.y;
        float interval = startPosY - cnt * sizeY;

        _tapPrefab = Instantiate(_tapObj);
        _tapPrefab.transform.parent = _tapAnchor.gameObject.transform;
        _tapPrefab.transform.localScale = _tapStartPos.transform.localScale;
        _tapPrefab.transform.localPosition = new Vector3(startPosX, interval);
        
    }
    void SetSelectData()
    {
        // Set after every BaseSetup call has finished. BaseSetup resets _InfoStart to 1, so
        // setting it earlier would be lost.
        _selectComp._InfoStart = _selectInfo;
        _selectComp._toggle.startsActive = true;
        // Aligns the selected tab with the tab start height through the target scroller.
        _targetTap.targetPosition.y = _tapStartPos.transform.localPosition.y;
        _targetTap.targetObject = _selectComp.gameObject;
    }
    string SetInfoText(int idx)
    {
        string _infoText;
        _infoText = DataString._BaseString.GetString(eStringTableName.String_Help_Text, idx);
        return _infoText;
    }

    enum eHelpType
    {
        NoneHelp = 0,
        UseHelp = 1,
        TapName = 99,
    }
}
