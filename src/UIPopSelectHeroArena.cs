/*
 * Reuses the generic hero selection popup to pick the arena line-up. Local save hooks are
 * disabled, the grid is sorted by war point, and Save sends the slot order to the server through
 * BestPVPHeroSet. The caller's list arrives through SetHeroSelected and is rewritten in place on
 * save. The back key and popup back both go to QuestionOut, which saves when the slots differ from
 * the loaded list and otherwise closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UIPopSelectHeroArena : UIPopSelectHero
{
    /// <summary>
    /// Left empty so the selection is never written to local user save data; the server call in
    /// BtnStartGame stores it instead.
    /// </summary>
    protected override void SetHeroSlotToUserSaveData() { }
    protected override void SaveData() { }

    public override void Setup(DataForm.StageInfo stageData = null)
    {
        base.Setup(stageData);
        SetBtnNameWithTitle();
        SetBtnPopUpBackReplace(QuestionOut);
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(QuestionOut);
    }

    protected override void SetStyle()
    {
        _component.SetAscedingSlotStyle();
    }

    public override bool CanEnterStageHero(UnitSlotData data)
    {
        return true;
    }

    protected override void CheckStartBtnActive()
    {
        if(_component._startBtnToogle != null)
        {
            _component.SetStarBtnToogle(IsFullSlot());
        }
    }

    private void SetBtnNameWithTitle()
    {
        _component.SetTitle(DataString.GetUIString("BHM_MSG_SelectHero"));
        _component.SetStartBtnName(DataString.GetUIString("BHM_UI_Save"));
    }

    public void SetHeroSelected(ref List<eUnitName> selectedHeroes)
    {
        // Stores the caller's list object itself, so SetupEnterHeroes later clears and refills
        // that same list, and the caller sees the change.
        _loadedUserDataList = selectedHeroes;
    }

    protected override void CreateGrid(eGridSortType eType)
    {
        var gridDataList = new ArrayList();

        current_grid_type = eType;
        UIUnitSorter.AddSaveSlotHeroSorter();
        UIUnitSorter.SortData(eUnitSort.WarPoint, ref _myTeamUnitList);

        SetGridSortType(ref gridDataList, eType, null);
        _heroGrid.SetData(gridDataList);
    }

    protected override void SetData()
    {
        _myTeamUnitList.Clear();
        _heroInfoList = QueryData._HeroInfo._HeroInfoDataList;

        _heroInfoList.ForEach(obj =>
        {
            var unitData = new UIDataModel.UIUnitData();
            // A hero is preselected when its hero_seq, cast to eUnitName, is in the loaded list;
            // an empty list preselects no one.
            bool isSelected = _loadedUserDataList.Count > 0 && _loadedUserDataList.Contains((eUnitName)obj._heroInfo.hero_seq);

            unitData._isSelected = isSelected;
            unitData.CreateHeroSelectObject(obj, isSelected, GetHeroStatus(obj));
            _myTeamUnitList.Add(unitData);
        });

        UIUnitSorter.AddSaveSlotHeroSorter();
        UIUnitSorter.SortData(eUnitSort.WarPoint, ref _myTeamUnitList);
    }

	public override void BtnStartGame()
	{
        if (IsEnterAble())
        {
            SetupEnterHeroes();

            // Once the server replies, the back-key hook and the popup-back override are removed
            // before the popup closes, so QuestionOut is no longer routed to.
            Network.ServerControl._RealServer.BestPVPHeroSet(_loadedUserDataList, result =>
            {
                SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(QuestionOut);

                ClearBtnPopUpBackReplace();
                BtnPopUpBack();
            });
        }
    }

    private void SetupEnterHeroes()
    {
        _loadedUserDataList.Clear();

        for (int i = 0; i < _slotList.Count; i++)
        {
            _loadedUserDataList.Add(_slotList[i]._currentSlotUnitName);
        }
    }

    /// <summary>
    /// Compares the loaded list with the slots position by position; an empty loaded list counts as
    /// unchanged.
    /// </summary>
    private bool IsChangeUnit()
    {
        bool isChange = false;

        for (int i = 0; i < _loadedUserDataList.Count; i++)
        {
            if(_loadedUserDataList[i] != _slotList[i]._currentSlotUnitName)
            {
                isChange = true;
                break;
            }
        }

        return isChange;
    }

    public override void Exit()
    {
        base.Exit();
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(QuestionOut);
    }

    private void QuestionOut()
    {
        // Changed slots are saved through BtnStartGame, which shows a notice and keeps the popup
        // open if any slot is empty.
        if (IsChangeUnit())
        {
            BtnStartGame();
        }
        else
        {
            SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(QuestionOut);
            ClearBtnPopUpBackReplace();
            BtnPopUpBack();
        }
    }

    private bool IsEnterAble()
    {
        bool ret = false;

        // The result is read right after this call. That works because the override below runs the
        // callback synchronously.
        EnableCheckGameStart(result=>
        {
            ret = result;
        });

        return ret;
    }

    protected override void EnableCheckGameStart(System.Action<bool> enterAble)
    {
        // A single slot with null unit data is enough to block entry.
        bool isEmpty = _slotList.Find(obj => obj._unitData == null) != null;

        if (isEmpty)
        {
            CreatePopNotice.LessArenaEnterHero();
            enterAble(false);
        }
        else
        {
            enterAble(true);
        }
    }
}
