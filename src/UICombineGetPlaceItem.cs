/*
 * Builds one entry in a list of places to obtain an item: either a stage or a button that moves to
 * the store. Setup stores the stage and its click callback, fills both title labels, picks the
 * open or locked view and then shows the decoration group for the stage's battle mode.
 * StoreBtnItemSetup instead hides both stage views and shows the store object. OnClick runs the
 * stage callback first, followed by the static _actOnclick; only if no stage callback is set does
 * it run the store callback.
 */
using UnityEngine;
using DataForm;
using DataTable;
using System.Collections.Generic;
using System;
using StageInfo = DataForm.StageInfo;


public class UICombineGetPlaceItem : MonoBehaviour
{
    private enum eStageOrder
    {
        normal,
        elite,
        deathRoom,
        destroy,
    }
    public GameObject _enableStage;
    public GameObject _lockStage;
    public GameObject _storeMoveObj;
    public List<GameObject> _normalStageObj;
    public List<GameObject> _eliteStageObj;
    public List<GameObject> _deathRoomObj;
    public List<GameObject> _destroyObj;

    public UILabel _stageLabel;
    public UILabel _lockstageLabel;


    StageInfo _stageData = null;
    Action<StageInfo> _onClick = null;
    Action _onStoreClick = null;

    /// <summary>
    /// Static, so one action is shared by every instance; it is called after any stage click that
    /// had a stage callback, but never after a store click.
    /// </summary>
    public static Action _actOnclick;

    public void Setup(StageInfo stageInfo, Action<StageInfo> onClick = null)
    {
        _onClick = onClick;
        // _stageData must be assigned before the calls below, because the non-element paths of
        // SetStageLabel and SetStageActive read this field rather than their parameter.
        _stageData = stageInfo;

        SetStageLabel(_stageData);
        SetStageActive(_stageData);
        SetMode(_stageData);
    }

    public void StoreBtnItemSetup(Action onClick = null)
    {
        _enableStage.SetActive(false);
        _lockStage.SetActive(false);
        _storeMoveObj.SetActive(true);
        _onStoreClick = onClick;
    }

    private void SetMode(StageInfo stageInfo)
    {
        // Each group is active only when the battle mode matches, so a mode outside these four
        // hides every group.
        _normalStageObj.ForEach(delegate (GameObject obj) { BLUtils.SetGameObjectActive(obj, (stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Story_Normal)); });
        _eliteStageObj.ForEach(delegate (GameObject obj) { BLUtils.SetGameObjectActive(obj, (stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Story_Elite)); });
        _deathRoomObj.ForEach(delegate (GameObject obj) { BLUtils.SetGameObjectActive(obj, (stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Daily_Dungeon_DeathRoom)); });
        _destroyObj.ForEach(delegate (GameObject obj) { BLUtils.SetGameObjectActive(obj, (stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Daily_Dungeon_Destroyer)); });
    }

    private void SetStageLabel(StageInfo stageInfo)
    {
        // Element stages show a content title looked up by the battle mode index, and the locked
        // label gets the same text as the open one.
        if (QueryData._StageInfo.IsElementStage(stageInfo.Battle_Mode_Type_Idx))
        {
            string stageTitle = DataString._BaseString.GetString(eStringTableName.String_Content_Title, (int)stageInfo.Battle_Mode_Type_Idx);
            _stageLabel.text = stageTitle;
            _lockstageLabel.text = stageTitle;
            return;
        }

        _stageLabel.text = _stageData.StageTitle;
        _lockstageLabel.text = _stageData.StageTitle;
    }

    private void SetStageActive(StageInfo stageInfo)
    {
        bool open = false;
        bool elementStage = QueryData._StageInfo.IsElementStage(stageInfo.Battle_Mode_Type_Idx);
        if (elementStage)
        {
            open = true;
        }
        else
        {
            bool thisStageClear = QueryData._StageInfo.IsClearStage(_stageData.Stage_Idx);
            bool beforeStageClear = QueryData._StageInfo.IsClearStage(_stageData.Before_Stage);
            // A stage counts as open once it or its preceding stage is cleared. For example, if
            // stage 5 has Before_Stage 4 and stage 4 is cleared, stage 5 opens even though it is
            // not cleared yet.
            open = thisStageClear || beforeStageClear;
        }

        _enableStage.SetActive(open);
        _lockStage.SetActive(!open);
        // Setup hides the store object, so a reused entry does not keep showing the store button.
        _storeMoveObj.SetActive(false);
    }

    public void OnClick()
    {
        if (_onClick != null)
        {
            _onClick(_stageData);
                if (_actOnclick != null)
                {
                    _actOnclick();
                }
            return;
        }
        if (this._onStoreClick != null)
        {
            _onStoreClick();
            return;
        }
    }
}
