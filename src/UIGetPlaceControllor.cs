/*
 * Popup that, for one item, lists every stage rewarding it, makes each row clickable only when the
 * player can reach that stage, and may append a store button. Setup fills the explanation text,
 * rebuilds the grid and shows the item; the active callback is only read on click. A stage click
 * hides the objects in _hideList and reports false through the callback. It then opens either the
 * daily dungeon shortcut or the stage info popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIDataModel;
using UnityEngine;

public class UIGetPlaceControllor : UIBaseModel
{
	public UIItemObject _targetItem;
	public GameObject _prefab;
	public UIGrid _grid;
	public UILabel _itemExplain;

	public List<GameObject> _hideList;

	private Action<bool> _isActiveCallback;

	private List<GameObject> _gridObjects = new List<GameObject>();
	
	public void RegisterActiveCallback(Action<bool> isActive)
	{
		_isActiveCallback = isActive;
	}
	
	public void Setup(int itemIdx)
	{
		DataForm.ItemHeader itemheaderTable = DataForm.ItemHeader.GetItemAccGearData(itemIdx);
		_itemExplain.text = itemheaderTable._Item_Explain;
		
		CreateGrid(itemIdx);
		_targetItem.SetupGearBaseItem(itemIdx);
	}

	private void CreateGrid(int itemIdx)
	{
		var stageIdxList = GetRewardStageList(itemIdx);

		ClearGridObjects();
		
		// Ends as the mode of the last listed stage; only that stage decides whether the store row
		// is added.
		eBattleModeType lastElementType = eBattleModeType.Non;
		foreach (var stageKey in stageIdxList)
		{
			DataForm.StageInfo stageInfo = GameData.GetTable<DataTable.StageInfo>().GetData(stageKey);
			GameObject obj = BLUtils.CopyGameObjectWithParent(_prefab, _grid.gameObject);
			bool isAbleMove = IsAbleMove(stageKey, stageInfo);

			if (isAbleMove)
				obj.GetComponent<UICombineGetPlaceItem>().Setup(stageInfo, OnClickMoveStage);
			else
				obj.GetComponent<UICombineGetPlaceItem>().Setup(stageInfo, null);

			_gridObjects.Add(obj);
			lastElementType = stageInfo.Battle_Mode_Type_Idx;
		}

		if (!QueryData._StageInfo.IsElementStage(lastElementType))
		{
			GameObject obj = BLUtils.CopyGameObjectWithParent(_prefab, _grid.gameObject);
			obj.GetComponent<UICombineGetPlaceItem>().StoreBtnItemSetup(OnClickMoveStore);
			_gridObjects.Add(obj);
			
			_grid.Reposition();
		}
	}

	private bool IsAbleMove(int stageKey, DataForm.StageInfo stageInfo)
	{
		bool isElementType = QueryData._StageInfo.IsElementStage(stageInfo.Battle_Mode_Type_Idx);
		if (isElementType)
			return true;
		
		//해당 스테이지를 클리어 했으면 바로 갈수있음.
		bool isClear = QueryData._StageInfo.IsClearStage(stageKey);
		
		//첫 챕터 첫 스테이지이거나 이전 스테이지를 클리어 했으면 갈수있음. 
		bool isFirstChapterFirstStage = stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Story_Normal
		                                && stageInfo.Area_Front_Idx == 1 && stageInfo.Area_Stage_Idx == 1;
		// E.g. a Story_Normal stage at area 1, stage 1 is reachable with no clears; any other
		// stage needs itself or its Before_Stage cleared.
		bool isBeforeOk = isFirstChapterFirstStage || QueryData._StageInfo.IsClearStage(stageInfo.Before_Stage);
		return isClear || isBeforeOk;
	}
	
	private void ClearGridObjects()
	{
		_gridObjects.ForEach(obj => 
		{
			// DestroyImmediate removes old rows at once, so they are not still under the grid
			// while the new copies are added.
			UnityEngine.Object.DestroyImmediate(obj);
		});
		_gridObjects.Clear();
	}

	private void OnClickMoveStage(DataForm.StageInfo stageInfo)
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Btn_Ok, 1.0f);
		
		_hideList.ForEach(obj => 
		{
			obj.SetActive(false);
		});
		
		if (_isActiveCallback != null)
		{
			_isActiveCallback(false);
		}

		if (QueryData._StageInfo.IsElementStage(stageInfo.Battle_Mode_Type_Idx))
		{
			SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Daily_Dungeon_Main, null);
		}
		else
		{
			UIManager._Instance.CreatePveStageInfo(stageInfo);
		}
	}

	public List<int> GetRewardStageList(int itemIdx)
	{
		List<int> placeIdx = new List<int>();
		var stageItemTable = GameData.GetTable<DataTable.Stage_Reward_Item>().GetAll();
		for (int i = 0; i < stageItemTable.Count; i++)
		{
			var data = stageItemTable[i];
			// Table rows are scanned in order; a stage is kept only once even if several rows list
			// it.
			if (data.Item_Idx == itemIdx && !placeIdx.Contains(data.Stage_Idx) && IsAbleAdd(placeIdx, data.Stage_Idx))
			{
				placeIdx.Add(data.Stage_Idx);
			}
		}
		return placeIdx;
	}

	//일일 던전 리스트는 한개만 허용.
	private bool IsAbleAdd(List<int> stageIdxLst, int stageIdx)
	{
		// A daily element stage is added only while the list is still empty, so at most one daily
		// entry appears and only as the first; non-element or non-daily stages always pass.
		var dailyData = GetDailyBase(stageIdx);

		if (dailyData == null || !QueryData._StageInfo.IsElementStage((eBattleModeType) dailyData.Battle_Mode_Type_Idx))
		{
			return true;
		}

		if (stageIdxLst.Count > 0)
			return false;

		return true;
	}
	
	private Model.Daily_Base GetDailyBase(int stageIdx)
	{
		return GameData.GetTable<DataTable.Daily_Base>().FindToDailyIdx(stageIdx);
	}

	private void OnClickMoveStore()
	{
		// The store popup opens once the package list request answers; the result itself is not
		// read.
		Network.ServerControl._RealServer.ShopPackageList(2, 
			(result) =>
			{
				UIManager._Instance.CreateStorePopup(eStoreType.Shop_Menu_Package, eStoreCategory.Package, ()=>{});
			}
		);
	}
	
	public void Click_Close()
	{
		BtnPopUpBack();
	}
}
