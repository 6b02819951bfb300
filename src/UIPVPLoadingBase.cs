/*
 * Shared flow for the PvP loading screens. Setup resets state, lets the subclass create one card
 * per player under anchors from UIPVPLoadingBaseModel, registers callbacks and starts the scene
 * load. Each progress report then updates the gauges and checks whether every card is done. Setup
 * must run before the overridable steps because Init creates the card list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;
using UIDataModel;
using UnityEngine;
using PVP;

public class UIPVPLoadingBase
{
    protected int redCounter;
    protected int blueCounter;
    protected int deathCounter;
    public UIPVPLoadingBaseModel _PVPBaseModel;
    /// <summary>
    /// Starts as an empty action, not null.
    /// </summary>
    public Action _OnFinshLoading = () => { };
    public bool _IsComplete { get; set; }

    protected List<UIPvpLoadingModel> _loadingModels;

    public virtual void StartLoading()
    {
       
    }

    protected virtual void SetupComplete()
    {
    }

    protected virtual void SetupModel(eBattleModeType pvpType)
    { }

    protected virtual void SetCallback()
    {
    }

    private void Init()
    {
        _IsComplete = false;
        _loadingModels = new List<UIPvpLoadingModel>();

        InitIndexCounter();
    }

    private void InitIndexCounter()
    {
        // Blue starts at 0, red at 3 and deathmatch at 0. For example, two blue and two red
        // players land on anchors 0, 1 and 3, 4.
        redCounter = 3;
        blueCounter = 0;
        deathCounter = 0;
    }

    public void Setup(eBattleModeType pvpType)
    {
        Init();
        ShowUI();

        SetupModel(pvpType);
        SetVSMark(pvpType);
		SetCallback();
		SceneLoader.SetLoadingCallback(UpdateMine);
		// This class is not a MonoBehaviour, so the coroutine runs on the base model's object.
		_PVPBaseModel.StartCoroutine(LoadTargetScene());
	}

    public void ShowUI()
    {
        if (_PVPBaseModel != null)
        {
            _PVPBaseModel._loadingOffset.SetActive(true);
        }
    }

    protected int GetAnchorIndex(eBattleModeType pvpType, E_Team.Enum team)
    {
        int anchorCounter = 0;

        // Deathmatch ignores team and numbers every player from one counter.
        if (pvpType == eBattleModeType.Arena_DeathMatch)
        {
            anchorCounter = deathCounter;
            deathCounter++;
        }
        else
        {
            if (team == E_Team.Enum.Blue)
            {
                anchorCounter = blueCounter;
                blueCounter++;
            }
            else
            {
                anchorCounter = redCounter;
                redCounter++;
            }
        }

        return anchorCounter;
    }

    protected virtual bool IsShowInfos(int counter, eBattleModeType pvpType)
    {
        return true;
    }

    protected UIPvpLoadingModel CreatePvPLoadingModel(GameObject parent)
    {
        var item = BLUtils.CopyGameObjectWithParent(_PVPBaseModel._loadingPrefabs, parent);
        return item.GetComponent<UIPvpLoadingModel>();
    }

    public void ReleaseLoading()
    {
        UIManager._Instance.ClearUILoading();
    }

    private void UpdateMine(float gagueValue)
    {
        UpdateLoadingGague(gagueValue);
        CheckComplete();
    }

    protected virtual void UpdateLoadingGague(float gagueValue)
    {
    }

    protected void CheckComplete()
    {
        if (IsAllComplete())
        {
            SetupComplete();
            // This runs on every check that finds all cards done, and repeated calls are not
            // guarded here.
            UIManager._Instance.EndLoading_InitChatting();
        }
    }

    protected bool IsAllComplete()
    {
        List<UIPvpLoadingModel> resultList = _loadingModels.FindAll(obj => { return obj._IsGagueDone; });
        // With no cards both counts are 0, so loading counts as complete.
        return resultList.Count == _loadingModels.Count;
    }

    protected IEnumerator LoadTargetScene()
    {
        // The load starts only after the end of the frame plus 0.2 seconds of scaled time.
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(0.2f);
        SceneLoader.LoadTargetScene(null);
    }

    private void SetVSMark(eBattleModeType pvpType)
    {
        _PVPBaseModel._vsMark.SetActive(pvpType != eBattleModeType.Arena_DeathMatch);
    }
}
