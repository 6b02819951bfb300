/*
 * Shows the normal areas as a grid of chapters, each marked with whether the team level allows it
 * and whether the area is open. Setup stores the caller's callback, fills the grid and ties the
 * Android back key to closing. Choosing an open chapter closes the popup, then hands the area
 * index to the callback.
 */
using System;
using System.Collections;
using UIDataModel;
using UnityEngine;

public class UIChapterChangePopup : UIBaseModel
{
	public UIBaseGrid _chapterGrid;

	private Action<int> _callBack;

	public void Setup(Action<int> changeCallBack)
	{
		_callBack = changeCallBack;
		CreateGrid();
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickClose);
	}

	public void CreateGrid()
	{
		var datas = new ArrayList();
		var areaList = GameData.GetTable<DataTable.AreaInfo>().GetNormalAreaList();
		var clearAreaList = BLUtils.GetClearNormalAreaList();
		var initStage = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.First_Start_Stage);
		var initStageInfo = GameData.GetTable<DataTable.StageInfo>().GetData(initStage);

		foreach (var data in areaList)
		{
			var chapterData = new AreaIteminfo();
			chapterData._table = data;
			chapterData._isLevelOk = BLUtils.IsOpenContentsBaseTeamLevel(data);

			//첫 시작 스테이지가 속한 지역은 항상 열림.
			bool isInitArea = data._tableInfo.Area_Idx == initStageInfo.Area_Idx;

			chapterData._isAreaOpen = isInitArea || clearAreaList.Contains(data._tableInfo.Area_Idx);
			
			datas.Add(chapterData);
		}
		
		_chapterGrid.SetData(datas);

		var items = _chapterGrid.GetAllItemObject();
		// Callbacks are wired after SetData, since the item objects exist only once the grid has
		// been filled.
		foreach (var item in items)
		{
			UIChaperListObject chaperItem = item as UIChaperListObject;
			chaperItem.RegisterCallBack(CallBack);
		}
	}

	public void CallBack(int mapIdx)
	{
		// Destroy is deferred to the end of the frame, so _callBack still runs after closing.
		OnClickClose();
		
		if(_callBack != null)
			_callBack(mapIdx);
	}

	public void OnClickClose()
	{
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickClose);
		Exit();
	}

	public override void Exit()
	{
		base.Exit();
		
		Destroy(this.gameObject);
	}
}
