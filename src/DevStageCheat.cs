/*
 * Toggles the all-stages-open cheat on the stage-select map. Turning it on fills the client clear
 * list and redraws the current area in Story_Normal mode. Turning it off waits for the server
 * stage list, points the map at it and redraws area 100 before the label flips back. Start hides
 * the label's parent object when a label is assigned.
 */
using UnityEngine;
using DataForm;
using PacketModel;
using QueryForm;

public class DevStageCheat : UIButtonController
{
    public UIPopMapStageSelect _map;
    public UILabel _btnName;

    void Start()
    {
        GameObject pGO = null;
        if (_btnName != null)
        {
            pGO = _btnName.gameObject.transform.parent.gameObject;
        }
        

        if (null != pGO)
        {
            pGO.SetActive(false);
        }
    }

    bool _isOpenAll = false;
    public void DevCheatStageAllOpen()
    {
        if (!_isOpenAll)
        {
            DevCheatStage.ActiveCheat();
            DevCheatStage.SetupActiveStageAllOpen();

            _map.SetAreaType(eBattleModeType.Story_Normal);
            _map.SetMapInfo(_map._currentAreaData._tableInfo.Area_Idx);

            _isOpenAll = true;
            StBtnName();
        }
        else
        {   
            DevCheatStage.DeActiveCheat();
            DevCheatStage.SetupDeActiveStageAllOpen(() =>
            {
                // The map is given the clear list refreshed from the server before it redraws.
                _map._stageClearInfoList = QueryData._StageInfo._stageClearInfo;
                _map.SetAreaType(eBattleModeType.Story_Normal);
                _map.SetMapInfo(100);
                
                _isOpenAll = false;
                StBtnName();
            });
        }
    }

    void StBtnName()
    {
        _btnName.text = DataString.GetUIString(_isOpenAll ? "ui_all_close_string" : "ui_all_open_string");
    }
}
