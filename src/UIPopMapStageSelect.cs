/*
 * Runs the story map stage-select popup. It picks an area in normal or elite mode, instantiates
 * that area's map prefab under an outside anchor, fills the prefab's stage slots with icons bound
 * to stage data and clear stars, and handles area and mode switching. Callers first use
 * SetAreaType to load the list of cleared areas for the mode, then SetMapInfo, which rebuilds the
 * map and everything derived from _currentAreaData. _clearAreasModeList, together with the _mapSeq
 * position inside it, drives the next and previous buttons, and _stageClearInfoList supplies star
 * counts. One-time effects are tracked by lists of area indices saved through BLUtils user data,
 * and an effect is shown only while its area is absent from the list.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;

using ConstValues;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DataTable;

using Model;


public class UIPopMapStageSelect : UIBaseModel
{

    public UILabel      label_map_name;
    public UILabel		label_map_Number;
	public UILabel		label_map_botton_Numer;

    public UIButtonToogle _btnNextMap;
    public UIButtonToogle _btnPreviousMap;
	public UIButtonToogle _normalModeBtn;
	public UIButtonToogle _eliteModeBtn;

	public GameObject _normalObj;
	public GameObject _eliteObj;

	public MapClearRewardManager _rewardManager;

	public GameObject _chapterOpenEff;
	public GameObject _eliteOpenEff;
	public UILabel _labelEliteOpenEff;
	public GameObject _nextChapterOpenEff;
    public AnimationEventFunction _areaOpenEff;

	/// <summary>
	/// Set by CreateArea and SetMap. Every later step of SetMapInfo reads it, so CreateArea has to
	/// run first.
	/// </summary>
	public DataForm.AreaInfo _currentAreaData;
	public DataForm.AreaInfo _currentEliteAreaData;

    public Animator _eliteOpenAnim;

	/// <summary>
	/// Holds every stage of the current area in both modes, as loaded by SetMapInfoData. The setup
	/// loops filter it by battle mode.
	/// </summary>
	List<DataForm.StageInfo> _stageList;

	GameObject _attachMapObjAnchor;

	/// <summary>
	/// Rebuilt by SetMapStage from the components in the map prefab's normal and elite containers,
	/// then sorted by SortIndex so that the list position follows stage order.
	/// </summary>
	List<UIDataModel.UIObjectMap> _nomalMapObjectList;
	List<UIDataModel.UIObjectMap> _eliteMapObjectList;

	GameObject _mapObject;
	UISelectMapInfo _mapInfo;

    /// <summary>
    /// Assigned in InitLastPlayMap. GetClearStarRate, GetTotalClearStarCount and the last-map
    /// lookups read it, so InitLastPlayMap must run before them.
    /// </summary>
    public List<PacketModel.StageClearInfo> _stageClearInfoList;

    /// <summary>
    /// Set by SetAreaType. btnMapNext checks it to decide whether the lock notice also reports the
    /// elite requirement.
    /// </summary>
    eStageAreaType _currentAreaType = eStageAreaType.None;

	/// <summary>
	/// Position of the current area inside _clearAreasModeList, or 0 when the area is not in the
	/// list.
	/// </summary>
	int _mapSeq = 0;

	/// <summary>
	/// Area indices cleared in the current mode. SetAreaType and SetMap replace it.
	/// </summary>
	List<int> _clearAreasModeList = new List<int>();

    /// <summary>
    /// While true, onClickMapStage, btnMapNext and btnMapPrevious return at once.
    /// </summary>
    bool _inputDisable = false;
	int _lastStageIdx = 0;

    public eUnitAnimation _bossAnimation = eUnitAnimation.run;

	/// <summary>
	/// Set by SetMapMode. The two mode click handlers return early when the popup is already in the
	/// requested mode.
	/// </summary>
	private bool _isNormalMapMode = false;

	public enum eStageAreaType
	{
		None,
		Normal,
		Elite,
	}

	/// <summary>
	/// Removes the instantiated map prefab before the base teardown runs.
	/// </summary>
	public override void Destroy()
	{
		if(_mapObject != null)
		{
			DestroyImmediate(_mapObject);
		}
		base.Destroy();
	}
	public override void Create()
	{
		base.Create(); 
	}

	/// <summary>
	/// Entry point. The anchor is stored before SetMapInfo because CreateArea parents the new map
	/// prefab to it. While a story stage has not just ended, the mode comes from the last entered
	/// area and the focus comes from the last cleared stage of that mode. Otherwise lastMap
	/// supplies both the mode and the area.
	/// </summary>
	public void InitLastPlayMap(GameObject uIAttachAnchor, GameObject attachMapObjAnchor, DataForm.StageInfo lastMap)
	{
		_lastStageIdx = lastMap.Stage_Idx;
		_attachMapObjAnchor = attachMapObjAnchor;

		_stageClearInfoList = QueryData._StageInfo._stageClearInfo;

        // SetMapInfo rewrites this saved area index on every call, so it always names the last
        // area shown.
        DataForm.AreaInfo lastArea = GameData.GetTable<DataTable.AreaInfo>().GetData(PlayerPrefsKey._LastStoryMapEnterAreaIdx);

        if (!GameData._IsStoryStageEnd)
        {
            DataForm.StageInfo stage = null;
            if (lastArea._tableInfo.Battle_Mode_Type_Idx == (int)eBattleModeType.Story_Normal)
            {
                stage = QueryData._StageInfo.FindLastClearModeStage((int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.First_Start_Stage));
            }
            else
            {
                // A saved value of 0 means no elite stage is stored, so the search falls back to
                // the fixed stage index 121.
                int eliteLastPlayStage = PlayerPrefsKey._LastPlayEliteStageIndex == 0 ? 121 : PlayerPrefsKey._LastPlayEliteStageIndex;
                stage = QueryData._StageInfo.FindLastClearModeStage(eliteLastPlayStage);
            }
            SetAreaType((eBattleModeType)lastArea._tableInfo.Battle_Mode_Type_Idx);
            SetMapInfo(stage.Area_Idx);
        }
        else
        {
            SetAreaType(lastMap.Battle_Mode_Type_Idx);
            SetMapInfo(lastMap.Area_Idx);
        }
        // Cleared so that later opens take the saved-area branch above.
        GameData._IsStoryStageEnd = false;
    }

	/// <summary>
	/// Any type other than Story_Normal is treated as elite. This has to run before SetMapInfo,
	/// because SetMapSeq and the navigation buttons read the list it loads.
	/// </summary>
	public void SetAreaType(eBattleModeType type)
	{
		if(type == eBattleModeType.Story_Normal)
		{
			_clearAreasModeList = BLUtils.GetClearNormalAreaList();
		}
		else
		{
			_clearAreasModeList = BLUtils.GetClearEliteAreaList();
		}
		_currentAreaType = (type == eBattleModeType.Story_Normal) ? eStageAreaType.Normal : eStageAreaType.Elite;
	}

	/// <summary>
	/// The order matters. CreateArea sets _currentAreaData and _mapObject, SetMapInfoData needs
	/// _currentAreaData, and SetMapStage needs _mapObject. The slot setup then needs both sorted
	/// lists and _stageList.
	/// </summary>
	public void SetMapInfo(int areaIdx)
	{
        PlayerPrefsKey._LastStoryMapEnterAreaIdx = areaIdx;
		CreateArea(areaIdx);

		SetMapInfoData();
		SetMapStage();

		// GetComponentsInChildren returns components in hierarchy order. Sorting by the 1-based
		// SortIndex from InsertStageIcon lines the lists up with the anchor order.
		SortMapNumber(_nomalMapObjectList);
        SortMapNumber(_eliteMapObjectList);

		if(_currentAreaData._tableInfo.Battle_Mode_Type_Idx == (int)eBattleModeType.Story_Normal)
		{
			SetupNormalMap(_lastStageIdx);
		}
		else
		{
			SetupEliteMap(_lastStageIdx);
		}

		SetMapName(_currentAreaData.Area_Title_Name, _currentAreaData._tableInfo.Area_Title_Name_Idx);

		SetMapSeq(_currentAreaData);
		SetMapControllBtn();

		SetupMapClearReward(_currentAreaData);

		DataForm.AreaInfo nextArea = GameData.GetTable<DataTable.AreaInfo>().GetNextArea(areaIdx);
		// When there is no next area, the fixed index 100 is used for the lookup instead.
		int nextAreaIdx = nextArea == null ? 100 : nextArea._tableInfo.Area_Idx;
        DataForm.StageInfo nextAreaFirstStage = GameData.GetTable<DataTable.StageInfo>().GetFirstAreaInStage( nextAreaIdx );
		CheckAreaNextAreaEnableEffect(nextAreaFirstStage);

		CheckEliteOpenEffect();
	}

	/// <summary>
	/// Fills the list with the children "Stage_Object_1" through "Stage_Object_N", where N is 10
	/// for normal and 6 for elite, and each of these children must exist. A list that already has
	/// entries is left as is, so repeated calls add no duplicates.
	/// </summary>
	private void CollectionStageAnchorList(List<GameObject> stageList, GameObject stageType, bool isNormalStage)
	{
		int stageObjRange = 6;
		if(isNormalStage == true)
			stageObjRange = 10;

		if(0 < stageList.Count)
			return;

		for(int i = 0; i < stageObjRange; ++i)
			stageList.Add(stageType.transform.Find(string.Format("Stage_Object_{0}", i + 1)).gameObject);
	}
		
	/// <summary>
	/// One template icon is created under the map, copied into every anchor, and then destroyed, so
	/// only the copies remain.
	/// </summary>
	public void SetStatgeIcon(UISelectMapInfo selectMapInfo)
	{
		GameObject stageIcon = BLUtils.CreateGameObjectWithParent(selectMapInfo.gameObject, ConstValues.ResName._resStageIcon);

		CollectionStageAnchorList(selectMapInfo.normalMapList, selectMapInfo._nomalObj, isNormalStage:true);
		InsertStageIcon(stageIcon, selectMapInfo.normalMapList, isNormalStage:true);

		CollectionStageAnchorList(selectMapInfo.eliteMapList, selectMapInfo._eliteObj, isNormalStage:false);
		InsertStageIcon(stageIcon, selectMapInfo.eliteMapList, isNormalStage:false);

		DestroyImmediate(stageIcon);
	}

	/// <summary>
	/// SortIndex is the anchor's 1-based position, so the third anchor gets SortIndex 3. Each copy
	/// is also tagged with the mode of its list.
	/// </summary>
	public void InsertStageIcon(GameObject stageIcon, List<GameObject> stageList, bool isNormalStage = true)
	{
		int stageCnt = stageList.Count;
		for(int i = 0; i < stageCnt; ++i)
		{
			var icon = BLUtils.CopyGameObjectWithParent(stageIcon, stageList[i]).GetComponent<UIDataModel.UIObjectMap>();
			icon.SortIndex = i + 1;
			icon._battleMode = isNormalStage?eBattleModeType.Story_Normal : eBattleModeType.Story_Elite;
		}
	}

	/// <summary>
	/// Shows the chapter-open effect for a newly opened area only the first time. The area index is
	/// then saved so the effect does not show again.
	/// </summary>
	private void CheckAreaFirstEnterEffect(DataForm.StageInfo lastMap)
	{
		// 새로 오픈된 맵이면
		if(QueryData._StageInfo.IsOpenNewArea(lastMap))
		{
			List<int> firstEnterEffList = LoadFirstAreaEffectList();
			// 처음 들어온맵이면
			if(firstEnterEffList.Contains(lastMap.Area_Idx) == false)
			{
				BLUtils.SetGameObjectActive(_chapterOpenEff, true);

				firstEnterEffList.Add(lastMap.Area_Idx);
				SaveList(firstEnterEffList, ConstValues.FileSave._file_save_PveFirstAreaEnter);
			}
		}
	}

	/// <summary>
	/// Shows the next-chapter effect when the next area's first stage is unlocked, meaning its
	/// Before_Stage is cleared while the stage itself is not. An elite next area also needs its
	/// Elite_Open_Stage cleared. The effect appears once per area: on the first such call the area
	/// is saved, and on later calls the effect is hidden.
	/// </summary>
	private void CheckAreaNextAreaEnableEffect(DataForm.StageInfo nextFirst)
	{
		bool preStageClear = QueryData._StageInfo.IsClearStage(nextFirst.Before_Stage);
		bool clear = QueryData._StageInfo.IsClearStage(nextFirst.Stage_Idx);
		if(preStageClear == true && clear == false)
		{
			if(nextFirst.Battle_Mode_Type_Idx == eBattleModeType.Story_Elite)
			{
				DataForm.AreaInfo info = GameData.GetTable<DataTable.AreaInfo>().GetData(nextFirst.Area_Idx);
				bool eliteOpen = QueryData._StageInfo.IsClearStage(info._tableInfo.Elite_Open_Stage);
				if(eliteOpen == false)
				{
					BLUtils.SetGameObjectActive(_nextChapterOpenEff, false);
					return;
				}
			}

			List<int> firstEnterEffList = LoadNextAreaBtnEffectList();
			if(firstEnterEffList.Contains(nextFirst.Area_Idx) == false)
			{
				BLUtils.SetGameObjectActive(_nextChapterOpenEff, true);

				firstEnterEffList.Add(nextFirst.Area_Idx);
				SaveList(firstEnterEffList, ConstValues.FileSave._file_save_PveNextAreaBtnEff);
			}
			else
			{
				BLUtils.SetGameObjectActive(_nextChapterOpenEff, false);
			}
		}
		else
		{
			BLUtils.SetGameObjectActive(_nextChapterOpenEff, false);
		}
	}

	/// <summary>
	/// Acts only in normal mode, and in elite mode leaves the effect as it is. It finds the elite
	/// counterpart of the current area. If that area's Area_Open_Stage is cleared and the area is
	/// not yet in the saved list, it fills the label with the elite area number, saves the index
	/// and plays the animation.
	/// </summary>
	private void CheckEliteOpenEffect()
	{
		// 노말 모드일때만
		if(_currentAreaData._tableInfo.Battle_Mode_Type_Idx == (int)eBattleModeType.Story_Normal)
		{
			int mapIdx = GameData.GetTable<DataTable.AreaInfo>().GetElitAreaIndex(_currentAreaData._tableInfo.Area_Idx);
			DataForm.AreaInfo eliteArea = GameData.GetTable<DataTable.AreaInfo>().GetData(mapIdx);

			// 노말 맵에서 클리어 했으면

			bool open = QueryData._StageInfo.IsClearStage(eliteArea._tableInfo.Area_Open_Stage);

			if(open)
			{
				List<int> firstEnterEffList = LoadEliteOpenEffectList();
				// 처음 들어온맵이면
				if(firstEnterEffList.Contains(mapIdx) == false)
				{
					BLUtils.SetGameObjectActive(_eliteOpenEff, true);
					BLUtils.SetLabelText(_labelEliteOpenEff, DataString.GetUIString("Eilte_Stage_Open", "<>value<>", eliteArea._tableInfo.Area_Title_Name_Idx.ToString()));
					firstEnterEffList.Add(mapIdx);
					SaveList(firstEnterEffList, ConstValues.FileSave._file_save_PveEliteOpenEff);

					AnimatorWrapper.Play(_eliteOpenAnim, "play");
				}
				else
				{
					BLUtils.SetGameObjectActive(_eliteOpenEff, false);
				}
			}
			else
			{
				BLUtils.SetGameObjectActive(_eliteOpenEff, false);
			}
		}
	}

	/// <summary>
	/// Returns lastMap when its stage is in the clear list. With no clears at all it returns the
	/// balance table's first start stage, and otherwise the highest cleared stage from
	/// FindClearStage.
	/// </summary>
	private DataForm.StageInfo LastMapCheck(DataForm.StageInfo lastMap)
	{
		foreach(PacketModel.StageClearInfo info in _stageClearInfoList)
		{
			if(info.Stage_Idx == lastMap.Stage_Idx)
			{
				return lastMap;
			}
		}

		DataForm.StageInfo firstClearStage = _stageClearInfoList.Count <= 0 
			                     ? GetStageInfoTable().GetData((int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.First_Start_Stage)) : FindClearStage();

		return firstClearStage;
	}

	/// <summary>
	/// Starts from the first start stage and keeps the cleared stage with the largest Stage_Idx,
	/// skipping both hero dungeon modes. For example, clears 101, 105 and 103 yield 105.
	/// </summary>
	private DataForm.StageInfo FindClearStage()
	{
		DataForm.StageInfo lastClearStage = GetStageInfoTable().GetData((int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.First_Start_Stage));

		foreach(PacketModel.StageClearInfo info in _stageClearInfoList)
		{
			DataForm.StageInfo stage = GetStageInfoTable().GetData(info.Stage_Idx);
			if(stage.Battle_Mode_Type_Idx != eBattleModeType.Hero_Dungeon_Book && stage.Battle_Mode_Type_Idx != eBattleModeType.Hero_Dungeon) 
			{
				if(lastClearStage.Stage_Idx < info.Stage_Idx)
				{
					lastClearStage = stage;
				}
			}
		}

		return lastClearStage;
	}

	DataTable.StageInfo GetStageInfoTable()
	{
		return GameData.GetTable<DataTable.StageInfo>();
	}
	/// <summary>
	/// True when no area has been cleared in the current mode.
	/// </summary>
	bool IsFirstPlay()
	{
		return _clearAreasModeList.Count == 0;
	}

	/// <summary>
	/// Destroys any previous instance first, so only one map exists at a time. The caller stores
	/// the returned object.
	/// </summary>
	GameObject LoadMapPrefabs(string mapRes, GameObject parent)
	{
		if(_mapObject != null)
		{
			DestroyImmediate(_mapObject);
		}

		GameObject mapLobj = BLUtils.CreateGameObjectWithParent(parent, mapRes);

		return mapLobj;
	}

	/// <summary>
	/// The default GetComponentsInChildren skips inactive objects. That is why the collection runs
	/// before SetMapMode hides one of the containers.
	/// </summary>
	void SetMapStage()
	{
		_mapInfo = _mapObject.GetComponent<UISelectMapInfo>();

		UIDataModel.UIObjectMap[] normalList = _mapInfo._nomalObj.GetComponentsInChildren<UIDataModel.UIObjectMap>();
		_nomalMapObjectList = new List<UIDataModel.UIObjectMap>(normalList);

		UIDataModel.UIObjectMap[] eliteList = _mapInfo._eliteObj.GetComponentsInChildren<UIDataModel.UIObjectMap>();
		_eliteMapObjectList = new List<UIDataModel.UIObjectMap>(eliteList);

		SetMapMode(_currentAreaData._tableInfo.Battle_Mode_Type_Idx == (int)eBattleModeType.Story_Normal);
	}

	void SortMapNumber(List<UIDataModel.UIObjectMap> maps)
	{
		maps.Sort((UIDataModel.UIObjectMap x, UIDataModel.UIObjectMap y) =>
		          {
			return x.SortIndex.CompareTo(y.SortIndex);
		});
	}

	/// <summary>
	/// Walks the area's normal stages, skipping the intro tutorial stage, and fills slots in order
	/// until the slots run out. focusState becomes 1 at the first zero-star stage and 2 at the next
	/// zero-star stage, and a slot is focused while it is 1. Stars 3,0,3,0 give states 0,1,1,2, so
	/// the second and third slots are focused.
	/// </summary>
	void SetupNormalMap(int focusStageIdx)
	{
		int focusState = 0;

		int mapIndex = 0;
		for(int i = 0; i < _stageList.Count; ++i)
		{
			if(_stageList[i].Battle_Mode_Type_Idx != eBattleModeType.Story_Normal)
				continue;
			if( _stageList[i].Stage_Idx == SingletonMono<TutorialManager>.Instance._introTutorialStage )
				continue;
			if(mapIndex >= _nomalMapObjectList.Count)
				break;
			
			var clearStarCount = GetClearStarRate(_stageList[i].Stage_Idx);

			// 클리어 스타가 0개이면 플레이
			if(clearStarCount == 0)
			{
				// 처음이면 0
				if(mapIndex == 0)
				{
					focusState = 1;
				}
				else
				{
					focusState = (focusState != 0) ? 2 : 1;
				}
			}

			int confirmMark = 0;
			
			// confirmMark is always passed as 0.
			_nomalMapObjectList[mapIndex].SetObject((focusState == 1), clearStarCount, confirmMark, _stageList[i], onClickMapStage);
			mapIndex++;
		}
	}

	/// <summary>
	/// Uses the same focus rule as SetupNormalMap. Here a stage's position in _stageList picks its
	/// slot, and the loop stops once that position reaches the slot count.
	/// </summary>
	void SetupEliteMap(int focusStageIdx)
	{
		int focusState = 0;

		for(int i = 0; i < _stageList.Count; ++i)
		{
			if(_stageList[i].Battle_Mode_Type_Idx != eBattleModeType.Story_Elite)
				continue;
			if(i >= _eliteMapObjectList.Count)
				break;
			
			var clearStarCount = GetClearStarRate(_stageList[i].Stage_Idx);

			// 클리어 스타가 0개이면 플레이
			if(clearStarCount == 0)
			{
				// 처음이면 0
				if(i == 0)
				{
					focusState = 1;
				}
				else
				{
					focusState = (focusState != 0) ? 2 : 1;
				}
			}

			int confirmMark = 0;
			_eliteMapObjectList[i].SetObject((focusState == 1), clearStarCount, confirmMark, _stageList[i], onClickMapStage);
		}
	}

	List<int> LoadFirstAreaEffectList()
	{
		return LoadList(ConstValues.FileSave._file_save_PveFirstAreaEnter);
	}

	List<int> LoadNextAreaBtnEffectList()
	{
		return LoadList(ConstValues.FileSave._file_save_PveNextAreaBtnEff);
	}

	List<int> LoadEliteOpenEffectList()
	{
		return LoadList(ConstValues.FileSave._file_save_PveEliteOpenEff);
	}

	/// <summary>
	/// Returns an empty list when nothing is stored under the key.
	/// </summary>
	List<int> LoadList(string key)
	{
		List<int> list = new List<int>();
		string jsonStr = BLUtils.LoadUserDataIndependence(key);
		if(jsonStr != null)
		{
			list = JsonConvert.DeserializeObject<List<int>>(jsonStr);
		}
		return list;
	}

	/// <summary>
	/// Each value is written as a JSON string element, for example ["101","102"]. LoadList's
	/// DeserializeObject&lt;List&lt;int&gt;&gt; reads those elements back as ints.
	/// </summary>
	void SaveList(List<int> list, string key)
	{
		JArray jsonData = new JArray();
		list.ForEach(obj => 
		             {
			jsonData.Add(obj.ToString());
		});

		BLUtils.SaveUserDataIndependence(jsonData.ToString(), key);
	}

	/// <summary>
	/// Returns 0 for a stage that has no clear record.
	/// </summary>
	int GetClearStarRate(int stageIdx)
	{
		PacketModel.StageClearInfo clearInfo;
		clearInfo = _stageClearInfoList.Find(obj => obj.Stage_Idx == stageIdx);

		if(clearInfo == null)
			return 0;
		
		return clearInfo.Clear_Star;
	}

	/// <summary>
	/// Both number labels get the same text, with areaNo filling the "&lt;&gt;value&lt;&gt;"
	/// placeholder.
	/// </summary>
	void SetMapName(string name, int areaNo)
	{
		label_map_name.text = name;
		label_map_Number.text = DataString.GetUIString("adventuer_area_Title", "<>value<>", areaNo.ToString());
		label_map_botton_Numer.text = DataString.GetUIString("adventuer_area_Title", "<>value<>", areaNo.ToString());
	}

	void SetMapInfoData()
	{
		_stageList = GetStageInfoTable().GetDataList(_currentAreaData._tableInfo.Area_Idx);
	}

	/// <summary>
	/// The area's Area_Map_Resource name serves twice: as the prefab path "MapObjects/&lt;name&gt;"
	/// and as the sprite name in the UI map atlas.
	/// </summary>
	void CreateArea(int map_areaIdx)
	{
        DataForm.AreaInfo data = BLUtils.GetAreaData(map_areaIdx);

		_currentAreaData = data;
		_mapObject = LoadMapPrefabs(string.Format("MapObjects/{0}", _currentAreaData._tableInfo.Area_Map_Resource), _attachMapObjAnchor);

		UISelectMapInfo selectMapInfo = _mapObject.GetComponent<UISelectMapInfo>();

		BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasUIMap, selectMapInfo._mapSprite, _currentAreaData._tableInfo.Area_Map_Resource);

		SetStatgeIcon(selectMapInfo);
	}

	/// <summary>
	/// A lighter setup than SetMapInfo. It always loads the normal cleared list and does not fill
	/// the slots or set the mode.
	/// </summary>
	public void SetMap(int map_area_idx, int focusStageIdx)
	{
        _currentAreaData = BLUtils.GetAreaData(map_area_idx);

        _clearAreasModeList = BLUtils.GetClearNormalAreaList();

		if(IsFirstPlay() && _currentAreaData._tableInfo.Battle_Mode_Type_Idx == (int)eBattleModeType.Story_Normal)
		{
            int firstStageIdx = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.First_Start_Stage);
            DataForm.StageInfo firstAreaStageData = GetStageInfoTable().GetData(firstStageIdx);
            focusStageIdx = firstAreaStageData.Stage_Idx;
		}

		CreateArea(map_area_idx);

		SetMapSeq(_currentAreaData);
		SetMapControllBtn();

		SetupMapClearReward(_currentAreaData);
	}

	void AreaOpenEffCallBack()
	{
		BLUtils.SetGameObjectActive(_chapterOpenEff, false);
	}

	/// <summary>
	/// When nothing has been cleared yet, or the server has no reward record for the area, the
	/// reward is built with no boxes opened. In both cases the area's star total is passed along.
	/// </summary>
	void SetupMapClearReward(DataForm.AreaInfo info)
	{
		if(IsFirstPlay() == true || IsNewArea(info) == true)
		{
			_rewardManager.Setup(new PacketModel.StageReward(){ area_idx = info._tableInfo.Area_Idx, open_box_count = 0}, GetTotalClearStarCount(info._tableInfo.Area_Idx));
		}
		else
		{
			_rewardManager.Setup(QueryData._StageInfo.GetStageReward(info._tableInfo.Area_Idx), GetTotalClearStarCount(info._tableInfo.Area_Idx));
		}
	}

	bool IsNewArea(DataForm.AreaInfo info)
	{
		return QueryData._StageInfo.GetStageReward(info._tableInfo.Area_Idx) == null ? true : false;
	}

	/// <summary>
	/// Sums the stars of cleared stages whose table area matches. Two stages with 3 and 2 stars
	/// give 5.
	/// </summary>
	int GetTotalClearStarCount(int areaIndex)
	{
		int count = 0;

		_stageClearInfoList.ForEach( obj => 
		{
			DataForm.StageInfo data = GetStageInfoTable().GetData(obj.Stage_Idx);
			if(areaIndex == data.Area_Idx)
			{
				count += obj.Clear_Star;
			}
		});

		return count;
	}

	void SetPromotionEffectSize(GameObject effect, float effectSize)
	{	
		EntityFactory.SetPromotionEffectSize(effect, effectSize);
	}

	/// <summary>
	/// A stage other than the first in its area is blocked while its Before_Stage has 0 stars. The
	/// notice shows Area_Front_Idx and the previous stage number, so stage 4 of area 2 reports 2
	/// and 3. Otherwise the popup and the map are hidden and the stage info opens.
	/// </summary>
	public void onClickMapStage(DataForm.StageInfo clickMapInfo)
	{
		if(_inputDisable == true)
			return;

		int beforeCount = QueryData._StageInfo.GetStageClearStarCount(clickMapInfo.Before_Stage);

		if(clickMapInfo.Area_Stage_Idx > 1 && beforeCount == 0)
		{
			int beforeStage = clickMapInfo.Area_Stage_Idx - 1;

			string notice = clickMapInfo.Battle_Mode_Type_Idx == eBattleModeType.Story_Normal
							? "adventure_normal_stage_enter_error" : "adventure_elite_stage_enter_error";
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString(notice, "<>Value<>", clickMapInfo.Area_Front_Idx.ToString(),
			                                                                 "<>Value2<>", beforeStage.ToString()));
			return;
		}

		SetPopActive(false);
		_chapterOpenEff.SetActive(false);
		UIManager._Instance.CreatePveStageInfo(clickMapInfo);

		BLUtils.SetGameObjectActive(_mapObject, false);
	}

    /// <summary>
    /// Shows the map again when the popup is reactivated, since onClickMapStage hides the map along
    /// with the popup.
    /// </summary>
    void OnEnable()
    {
        if (_mapObject)
        {
            BLUtils.SetGameObjectActive(_mapObject, true);
        }
    }

	void SetPopActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}

	/// <summary>
	/// For the list [101,102,104], the current area 104 gives 2, and an area missing from the list
	/// gives 0.
	/// </summary>
	void SetMapSeq(DataForm.AreaInfo currentAreaData)
	{
		_mapSeq = 0;
		for(int i = 0; i < _clearAreasModeList.Count; ++i)
		{
            if (currentAreaData._tableInfo.Area_Idx == _clearAreasModeList[i])
			{
				_mapSeq = i;
				break;
			}
		}
	}

	void CreateLevelNoticePop(DataForm.AreaInfo targetArea)
	{
		Model.TeamLevel_Open_Contents info = GameData.GetTable<DataTable.TeamLevelOpenContents>().GetDataToAreaIdx(targetArea._tableInfo.Area_Idx);
        BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("main_menu_low_level", "<>LEVEL<>", info.Open_Team_Level.ToString()));
	}

	enum enterCheckStatus
	{
		able,
		levelLess,
		previousAreaNotClear,
	}

	/// <summary>
	/// Elite mode is always able. Normal mode checks the team level first, then whether the
	/// previous map is cleared in elite mode.
	/// </summary>
	enterCheckStatus CheckToogleAble(DataForm.AreaInfo targetArea)
	{
		if(_currentAreaData._tableInfo.Battle_Mode_Type_Idx == (int)eBattleModeType.Story_Normal)
		{
			if(BLUtils.IsOpenContentsBaseTeamLevel(targetArea)) 
			{
				if(BLUtils.IsPrevousMapClearEliteMode(targetArea))
				{
					return enterCheckStatus.able;
				}				
				else
				{
					return enterCheckStatus.previousAreaNotClear;
				}
			}
			else
			{
				return enterCheckStatus.levelLess;
			}
		}
		else
		{
			return enterCheckStatus.able;
		}
	}

	/// <summary>
	/// Visibility and the Setup flag differ. With 3 cleared areas, _mapSeq 2 and 10 areas in the
	/// table, the next button stays visible, but IsExistNext passes false.
	/// </summary>
	void SetMapControllBtn()
	{
		_btnPreviousMap.SetActive( _mapSeq > 0 );
		_btnPreviousMap.Setup( IsExistPrevious(_mapSeq), null );

		int lastArea = GameData.GetTable<DataTable.AreaInfo>().GetLastAreaNumber();
		bool nextBtnActive = _mapSeq < lastArea - 1;

		_btnNextMap.SetActive( nextBtnActive );
		_btnNextMap.Setup( IsExistNext(_mapSeq), null );
	}

	bool IsExistNext(int mapSeq)
	{
		return mapSeq < _clearAreasModeList.Count - 1;
	}

	bool IsExistPrevious(int mapSeq)
	{
		return mapSeq > 0;
	}

	/// <summary>
	/// Passes three gates in order. First, at the balance Open_Area_Index area, it reports the
	/// maximum stage. Second, with no further cleared area, it reports what unlocks the next area.
	/// Third, in normal mode, it checks the team level. Only after all three does it load the next
	/// area.
	/// </summary>
	public void btnMapNext()
	{
		if(_inputDisable == true)
		{
			return;
		}

		if(_currentAreaData._tableInfo.Area_Idx == (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Open_Area_Index))
		{
			// Integer division, so 1210 becomes 12.
			int maxStage = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Open_Stage_Index) / 100;
			string notice = DataString.GetUIString("Dialogue_Stage_Max", "<>value<>", maxStage.ToString());
			BLUtils.CreateDialoguePopInstance(notice);
			return;
		}

		if(_mapSeq + 1 >= _clearAreasModeList.Count)
		{
			DataForm.AreaInfo nextAreaInfo = GameData.GetTable<DataTable.AreaInfo>().GetNextArea( _currentAreaData._tableInfo.Area_Idx );
			DataForm.StageInfo nextStageLockInfo = GameData.GetTable<DataTable.StageInfo>().GetData( nextAreaInfo._tableInfo.Area_Open_Stage );
			int openAreaFront = nextStageLockInfo == null ? 0 : nextStageLockInfo.Area_Front_Idx;
			int openStage = nextStageLockInfo == null ? 0 : nextStageLockInfo.Area_Stage_Idx;

			if(_currentAreaType == eStageAreaType.Elite)
			{
				DataForm.AreaInfo nextAreaInfoEt = GameData.GetTable<DataTable.AreaInfo>().GetNextArea( _currentAreaData._tableInfo.Area_Idx );
				DataForm.StageInfo nextStageLockInfoEt = GameData.GetTable<DataTable.StageInfo>().GetData( nextAreaInfoEt._tableInfo.Elite_Open_Stage );
				int openClearAreaFrontEt = nextStageLockInfoEt == null ? 0 : nextStageLockInfoEt.Area_Front_Idx;
				int openClearStageEt = nextStageLockInfoEt == null ? 0 : nextStageLockInfoEt.Area_Stage_Idx;

				bool nextNormalChapter = QueryData._StageInfo.IsClearStage(nextStageLockInfo.Stage_Idx);
				bool nextEliteChapter = nextStageLockInfoEt != null && QueryData._StageInfo.IsClearStage(nextStageLockInfoEt.Stage_Idx);

				// 둘다 클리어 안했을때
				if(nextEliteChapter == false && nextNormalChapter == false)
				{
					BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Chapter_Open_Notice", 
					                                                         "<>Value<>", openClearAreaFrontEt.ToString(),
					                                                         "<>Value2<>", openClearStageEt.ToString(),
					                                                         "<>Value3<>", openAreaFront.ToString(),
					                                                         "<>Value4<>", openStage.ToString()));
				}
				// 둘중 한개라도 클리어하면
				else
				{
					// If the normal chapter is still locked, the normal requirement is reported;
					// otherwise the elite requirement is.
					int reqArea = nextNormalChapter == false ? openAreaFront : openClearAreaFrontEt;
					int reqStage = nextNormalChapter == false ? openStage : openClearStageEt;
					string notice = nextNormalChapter == false ? "adventure_normal_stage_enter_error" : "adventure_elite_stage_enter_error";
					BLUtils.CreateDialoguePopInstance(DataString.GetUIString(notice, "<>Value<>", reqArea.ToString(),
					                                                                 "<>Value2<>", reqStage.ToString()));
				}
			}
			else
			{
				BLUtils.CreateDialoguePopInstance(DataString.GetUIString("adventure_normal_stage_enter_error", "<>Value<>", openAreaFront.ToString(),
				                                                         "<>Value2<>", openStage.ToString()));
			}
			return;
		}

        // The earlier return guarantees that _mapSeq + 1 is below Count, so this always picks
        // _mapSeq + 1.
        int nextAreaIndex = _mapSeq >= _clearAreasModeList.Count ? _mapSeq : _mapSeq + 1;
        DataForm.AreaInfo nextAreaData = BLUtils.GetAreaData(_clearAreasModeList[nextAreaIndex]);
		if(_currentAreaData._tableInfo.Battle_Mode_Type_Idx == (int)eBattleModeType.Story_Normal 
			&& !BLUtils.IsOpenContentsBaseTeamLevel(nextAreaData))
		{
			CreateLevelNoticePop(nextAreaData);
			return;
		}

		Destroy(_mapObject);
		SetMapInfo(_clearAreasModeList[nextAreaIndex]);

		// Passes a position in _clearAreasModeList, not an area index.
		OpenFirstEnterPop(nextAreaIndex);
	}

	/// <summary>
	/// _mapSeq is clamped at 0, so at the first area this reloads the same area.
	/// </summary>
	public void btnMapPrevious()
	{
		if(_inputDisable == true)
		{
			return;
		}

		_mapSeq -= _mapSeq <= 0 ? 0 : 1;
		Destroy(_mapObject);
		SetMapInfo(_clearAreasModeList[_mapSeq]);
	}

	public override void Exit()
	{           
		base.Exit();
	}

	/// <summary>
	/// Ignored before a map exists or when normal mode is already shown. Otherwise it opens the
	/// area of the last cleared normal stage.
	/// </summary>
	public void On_ClickNomalStage()
	{
		if(_mapInfo == null)
			return;
		
		if(_isNormalMapMode)
			return;
		
		SetAreaType(eBattleModeType.Story_Normal);

		DataForm.StageInfo data = QueryData._StageInfo.FindLastClearModeStage((int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.First_Start_Stage));
		SetMapInfo(data.Area_Idx);
	}

	/// <summary>
	/// Uses the same fallback to stage 121 as InitLastPlayMap. The area opens only when its
	/// Area_Open_Stage is cleared; otherwise CreateNoti explains the lock.
	/// </summary>
	public void On_ClickEliteStage()
	{
		if(_mapInfo == null)
			return;

		if(!_isNormalMapMode)
			return;
		
		int eliteLastPlayStage = PlayerPrefsKey._LastPlayEliteStageIndex == 0 ? 121 : PlayerPrefsKey._LastPlayEliteStageIndex;

		DataForm.StageInfo data = QueryData._StageInfo.FindLastClearModeStage(eliteLastPlayStage);
		DataForm.AreaInfo info = GameData.GetTable<DataTable.AreaInfo>().GetData(data.Area_Idx);

		bool open = QueryData._StageInfo.IsClearStage(info._tableInfo.Area_Open_Stage);

		if(!open)
		{
			CreateNoti(info);
			return;
		}

		int areaIndex = info._tableInfo.Area_Idx;

		SetAreaType(eBattleModeType.Story_Elite);
		SetMapInfo(areaIndex);
	}

	/// <summary>
	/// Shows 0 for both values when the open stage is not in the table.
	/// </summary>
	void CreateNoti(DataForm.AreaInfo info)
	{
		DataForm.StageInfo nextStageLockInfoEt = BLUtils.GetStageInfoTable().GetData(info._tableInfo.Area_Open_Stage);
		int openClearAreaFrontEt = nextStageLockInfoEt == null ? 0 : nextStageLockInfoEt.Area_Front_Idx;
		int openClearStageEt = nextStageLockInfoEt == null ? 0 : nextStageLockInfoEt.Area_Stage_Idx;
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("adventure_normal_stage_enter_error", "<>Value<>", openClearAreaFrontEt.ToString(),
		                                                                                               "<>Value2<>", openClearStageEt.ToString()));
	}

	/// <summary>
	/// Switches both mode buttons, the map's two containers and the popup's two panels together,
	/// then replays the popup animation.
	/// </summary>
	private void SetMapMode(bool isNormal)
	{
		_isNormalMapMode = isNormal;

		_normalModeBtn.Setup(isNormal, null);
		_eliteModeBtn.Setup(!isNormal, null);

		BLUtils.SetGameObjectActive(_mapInfo._nomalObj, isNormal);
		BLUtils.SetGameObjectActive(_mapInfo._eliteObj, !isNormal);

		BLUtils.SetGameObjectActive(_normalObj, isNormal);
		BLUtils.SetGameObjectActive(_eliteObj, !isNormal);

		string anim = "UI_Pop_Map_Select";

		AnimatorWrapper.Play(_animator, anim);
	}

	public void On_ClickChapterOpen()
	{
		UIManager._Instance.CreateChapterChangePopup(CallBackChapterChange);
	}

	/// <summary>
	/// Forces normal mode. The _mapSeq passed on is the one SetMapInfo just computed for mapIdx.
	/// </summary>
	void CallBackChapterChange(int mapIdx)
	{
		SetAreaType(eBattleModeType.Story_Normal);
		SetMapInfo(mapIdx);

		OpenFirstEnterPop(_mapSeq);
	}

	/// <summary>
	/// targetMap is a position in _clearAreasModeList. The list's area index there selects the
	/// first stage to check.
	/// </summary>
	void OpenFirstEnterPop(int targetMap)
	{
		DataForm.StageInfo firstStage = GameData.GetTable<DataTable.StageInfo>().GetFirstAreaInStage(_clearAreasModeList[targetMap]);
		CheckAreaFirstEnterEffect(firstStage);
	}
}
