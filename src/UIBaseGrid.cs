/*
 * Shows a long list through a small, fixed pool of recycled item objects inside an NGUI scroll
 * view. InitTableView, SetData and GoToFloor size the pool from the panel clip region and
 * instantiate copies of the item prefab. They then bind consecutive data entries to those copies
 * and start the RepositionList coroutine to lay them out in rows and columns. Given a pool index,
 * ItemIsInvisible moves invisible items a whole pool span ahead or behind and rebinds them to new
 * data indices. _dataTracker (data index to pool index), _datas and _itemsPools form the shared
 * state that every method reads.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// 다수의 List가 보여지기 위한 Grid 컴포넌트
/// Drag View와 Clip View가 존재하는 Panel이 존재
/// 해당 UnityEditor에서 Panel의 Clip값에 맞춰서 포함될 Item 객체들 생성.(5~6개 정도)
/// Panel Scroll View시 Item 객체들이 해다 ㅇ SequenceIdx(해당 Item Data의 Index)에 맞는 Data로 갱신 됨.
/// </summary>
public class UIBaseGrid : MonoBehaviour
{
	public Transform itemPrefab;

	public UIScrollView draggablePanel;

	public Transform Grid;

	public float cellHeight = 150f;

	public int columCount = 1;

	public float columWidth;

	/// <summary>
	/// UIBaseGridItem Data 적용.
	/// </summary>
	private void ReSetListItemWithIndex(UIDataModel.UIGridBaseItem item, int dataIndex)
	{
		// SetBaseGridData's return value becomes the unique index that ReSetItem,
		// GetItemGameObject and GetItemFromPoolUniqueIndex search by.
		item._uniqueIdx = item.SetBaseGridData(this._datas[dataIndex]);
	}

	void OnDisable()
	{
		if (this._GridEmptyAreaController != null)
			UnityEngine.Object.Destroy(_GridEmptyAreaController);
	}

	/// <summary>
	/// Static, so it is shared by every grid instance; itemClicked fires it only when a GameObject
	/// click handler is also set.
	/// </summary>
	public static Action _actOnclick;
	public Action<int ,bool> _onPressAction = null;
	public Action<int> _onClickAction = null;
	public Action<GameObject> _onClickActionGameObject = null;

	public Transform _resPrefabs;

	/// <summary>
	/// Key is a data index, value the pool index (int) of the item currently showing it; only bound
	/// entries are present, so ContainsKey doubles as a "currently on a pooled item" test.
	/// </summary>
	private Hashtable _dataTracker = new Hashtable(); // 각 pool들과 데이터 연계
	private int _startIndex = 0;
	/// <summary>
	/// Both this and _extraBuffer are overwritten by RefreshPool from the clip region; the initial
	/// values only apply before the first build.
	/// </summary>
	private int _poolSize = 6;

	private int _extraBuffer = 10; // For left and right sides
	private List<UIDataModel.UIGridBaseItem> _itemsPools = new List<UIDataModel.UIGridBaseItem>(); //참고용 포인트
	/// <summary>
	/// _originalDatas keeps the list as passed in and is what RefreshTableView and GoToFloor
	/// rebuild from; _datas is a separate copy that ReSetItem edits in place.
	/// </summary>
	private ArrayList _originalDatas = new ArrayList();	// 리스트 결과 값 구조체
	private ArrayList _datas = new ArrayList();	// 리스트 결과 값 구조체
	private bool _isUpdatingList = false;

	public void SetStartIndex(int inStartIndex)
	{
		// Stores one past the given index; e.g. SetStartIndex(3) makes the next RefreshTableView
		// start binding at data index 4.
		_startIndex = GetJumpIndexForItem(inStartIndex);
	}

	public void SetOriginalData(ArrayList inDataList)
	{
		this._originalDatas = new ArrayList(inDataList);
	}

	public void DeleteFromIndex(int targetIndex)
	{
	}


	public void RefreshTableView()
	{
		if (this._originalDatas != null && this._originalDatas.Count == 0)
		{
		}

		InitTableView(this._originalDatas, this._startIndex);

	}

	public void InitTableView(ArrayList inDataList, int inStartIndex)
	{
		InitTableViewImp(inDataList, inStartIndex);

	}

	private GameObject _GridEmptyAreaController;
	private int _prvClickItemIdx;

	private void InitTableViewImp(ArrayList inDataList, int inStartIndex)
	{
		// The template copy is destroyed first so that RefreshPool's CreateBasePrefabs makes a
		// fresh one. The tracker is cleared before binding because InitListItemWithIndex adds keys
		// with Hashtable.Add, which throws on a duplicate key.
		ClearResPrefabs();
		RefreshPool();

		this._startIndex = inStartIndex;

		_dataTracker.Clear();

		//기본적으로 표시해야 할 List데이터를 받아 기존 Pool List에 할당하는 로직
		this._originalDatas = new ArrayList(inDataList);
		this._datas = new ArrayList(inDataList);

		// Shifts the grid left so the columns center on its origin; e.g. 3 columns of width 100
		// give 150 - 50 = 100, placing columns at x = -100, 0 and 100. With one column the offset
		// is always 0.
		float gridStart = (columCount * columWidth / 2.0f) - (columWidth / 2.0f);
		int _visibleCntAtStart = 0;
		Grid.transform.localPosition = new Vector3(-gridStart, Grid.transform.localPosition.y, Grid.transform.localPosition.z);
		// Binds data entries from _startIndex to pool slots 0, 1, 2 and so on, stopping when the
		// pool runs out, so at most _poolSize entries are bound. Each item is parked far
		// off-screen until RepositionList places it.
		for (int i = _startIndex; i < this._datas.Count; i++)
		{
			UIDataModel.UIGridBaseItem item = GetItemFromPool(_visibleCntAtStart);
			if (item != null)
			{
				InitListItemWithIndex(item, i, _visibleCntAtStart);
				item.transform.localPosition = new Vector3(-10000, -10000, 0);
				_visibleCntAtStart++;
			}
			else
			{
				break;
			}
		}
		StartRepositionList();
	}

	IEnumerator RepositionList()
	{
		// SetActiveDraggablePanel(false) sets the drag amount to 0,0, so layout starts with the
		// view at its beginning.
		yield return new WaitForEndOfFrame();
		int cnt = 0;
		SetActiveDraggablePanel(false);
		// Places every pool item by its pool order cnt, not its data index, so slot 0 always opens
		// the first row or column, whatever the start index.
		for (int i = 0; i < this._itemsPools.Count; i++)
		{
			UIDataModel.UIGridBaseItem ob = _itemsPools[i];
			// In a vertical grid, cnt % columCount picks the column and cnt / columCount the row;
			// e.g. columCount 3, cellHeight 150 and cnt 4 give x = columWidth and y = -(75 + 150)
			// = -225. The horizontal branch swaps the two roles.
			if (columCount > 1)
			{
				if (this.draggablePanel.movement == UIScrollView.Movement.Horizontal)
				{
					ob.transform.localPosition = new Vector3(((cnt / columCount) * columWidth), -(cellHeight / 2 + ((cnt % columCount) * cellHeight)), ob.transform.localPosition.z);
				}
				else
				{
					ob.transform.localPosition = new Vector3(((cnt % columCount) * columWidth), -(cellHeight / 2 + ((cnt / columCount) * cellHeight)), ob.transform.localPosition.z);
				}
			}
			else
			{
				if (this.draggablePanel.movement == UIScrollView.Movement.Horizontal)
				{
					ob.transform.localPosition = new Vector3(cnt * columWidth, 0, ob.transform.localPosition.z);
				}
				else
				{
					// Single vertical column: rows stack downward from y = -cellHeight/2, one
					// cellHeight apart.
					ob.transform.localPosition = new Vector3(0, -(cellHeight / 2 + cnt * cellHeight), ob.transform.localPosition.z);
				}
			}
			cnt++;
		}

		// A second frame wait lets the new positions settle before the scroll view's ResetPosition
		// runs.
		yield return new WaitForEndOfFrame();
		this.draggablePanel.ResetPosition();



	}

	/// <summary>
	/// DraggablePanel 활성화 여부
	/// false로 할 시 이동을 못하게 해야 함.
	/// 현재는 이동 가능.
	/// </summary>
	/// <param name="isActive"></param>
	public void SetActiveDraggablePanel(bool isActive)
	{
		// Scrolls to the start on both axes by setting the drag amount to zero; isActive is
		// forwarded as SetDragAmount's third argument.
		draggablePanel.SetDragAmount(0f, 0f, isActive);
	}

	private void InitListItemWithIndex(UIDataModel.UIGridBaseItem item, int dataIndex, int poolIndex)
	{
		item._Sequence = dataIndex;
		item._BaseGrid = this;
		item._Panel = this.draggablePanel.panel;
		item._uniqueIdx = item.SetBaseGridData(this._datas[dataIndex]);
		item.name = "Create_item" + dataIndex;

		ReSetListItemWithIndex(item, dataIndex);

		// The item is _itemsPools[poolIndex], so this adds dataIndex → poolIndex; _dataTackerValue
		// equals the slot number set in CreatePoolobject.
		_dataTracker.Add(_itemsPools[poolIndex]._Sequence, _itemsPools[poolIndex]._dataTackerValue);
	}

	public void ReSetItem(int itemUniqueIndex, object newItem)
	{
		// Unknown unique indices return without change. Only _datas is replaced, so a later
		// RefreshTableView or GoToFloor rebuilds from _originalDatas with the old entry.
		int poolIndex = GetItemFromPoolUniqueIndex(itemUniqueIndex);
		if (poolIndex < 0)
			return;
		UIDataModel.UIGridBaseItem item = GetItemFromPool(poolIndex);
		this._datas[item._Sequence] = newItem;
		ReSetListItemWithIndex(item, item._Sequence);
	}

	private void PrepareListItemWithIndex(UIDataModel.UIGridBaseItem item, int newIndex, int oldIndex)
	{
		if (this.draggablePanel.movement == UIScrollView.Movement.Vertical)
		{
			if (newIndex < oldIndex)
			{
				// Jumps the recycled item by a whole pool's span: _poolSize / columCount rows
				// (integer division) times cellHeight. E.g. _poolSize 10, columCount 1 and
				// cellHeight 150 move it 1500 units, up for a lower data index and down for a
				// higher one. The horizontal branch does the same with columWidth, moving left for
				// lower indices.
				item.transform.localPosition += new Vector3(0, _poolSize / columCount * cellHeight, 0);
			}
			else
			{
				item.transform.localPosition -= new Vector3(0, _poolSize / columCount * cellHeight, 0);
			}
		}
		else
		{
			if (newIndex < oldIndex)
			{
				item.transform.localPosition -= new Vector3(_poolSize / columCount * columWidth, 0, 0);
			}
			else
			{
				item.transform.localPosition += new Vector3(_poolSize / columCount * columWidth, 0, 0);
			}
		}
		item._Sequence = newIndex;
		item.name = "Prepare_item" + newIndex;
		ReSetListItemWithIndex(item, newIndex);
		// Moves the pool slot from key oldIndex to newIndex; newIndex must not already be bound,
		// since Add throws on a duplicate key.
		_dataTracker.Add(newIndex, (int)_dataTracker[oldIndex]);
		_dataTracker.Remove(oldIndex);
	}

	public IEnumerator ItemIsInvisible(int DataTrackerValue)
	{
		// If a pass is running, this waits one frame and then proceeds anyway; it does not loop
		// until the flag clears.
		if (this._isUpdatingList)
		{
			yield return null;
		}
		this._isUpdatingList = true;

		// Recycling only happens when there is more data than pool slots; otherwise each entry
		// keeps its own item.
		if (this._datas.Count > _poolSize)
		{
			UIDataModel.UIGridBaseItem item = this._itemsPools[DataTrackerValue];
			int itemIndex = item._Sequence;
			int testIndex = 0;
			UIDataModel.UIGridBaseItem testItem = null;
			// If the item one row ahead is bound and visible, the scan runs downward from
			// itemIndex - _extraBuffer/2 and moves invisible bound items _poolSize indices
			// forward. E.g. with _extraBuffer 5 and itemIndex 7 the scan starts at 5 and stops at
			// the first unbound index.
			int newTestIndex = itemIndex + columCount;

			if (_dataTracker.ContainsKey(newTestIndex))
			{
				testItem = this._itemsPools[(int)_dataTracker[newTestIndex]];
				if ((testItem != null) && (testItem.verifyVisibility()))
				{
					testIndex = itemIndex - (_extraBuffer / 2);
					if (_dataTracker.ContainsKey(testIndex))
					{
						for (int i = testIndex; i >= 0; i--)
						{
							if (_dataTracker.ContainsKey(i))
							{
								testItem = this._itemsPools[(int)_dataTracker[i]];
								if ((testItem != null) && (!testItem.verifyVisibility()))
								{
									item = this._itemsPools[(int)_dataTracker[i]];
									// A move that would pass the last data entry is skipped, and
									// that item stays where it is.
									if ((i + _poolSize) < _datas.Count && i > -1)
									{
										PrepareListItemWithIndex(item, (i + _poolSize), i);
									}
								}
							}
							else
							{
								break;
							}
						}
					}
				}
			}

			// Mirror case: if the item one row behind is visible, invisible bound items from
			// itemIndex + _extraBuffer/2 upward move _poolSize indices back, never below index 0.
			newTestIndex = itemIndex - columCount;
			if (_dataTracker.ContainsKey(newTestIndex))
			{
				testItem = this._itemsPools[(int)_dataTracker[newTestIndex]];
				if ((testItem != null) && (testItem.verifyVisibility()))
				{
					testIndex = itemIndex + (_extraBuffer / 2);
					if (_dataTracker.ContainsKey(testIndex))
					{
						for (int i = testIndex; i < this._datas.Count; i++)
						{
							if (_dataTracker.ContainsKey(i))
							{
								testItem = this._itemsPools[(int)_dataTracker[i]];
								if ((testItem != null) && (!testItem.verifyVisibility()))
								{
									item = this._itemsPools[(int)_dataTracker[i]];
									if ((i - this._poolSize) > -1 && i < _datas.Count)
									{
										PrepareListItemWithIndex(item, (i - this._poolSize), i);
									}
								}
							}
							else
							{
								break;
							}
						}
					}
				}
			}
		}
		this._isUpdatingList = false;

	}

	/// <summary>
	/// 원본 GridList 생성을 위한 데이터 생성
	/// </summary>
	/// <param name="dataList"></param>
	public void SetData(ArrayList dataList)
	{
		//일정 정보가 초기화 되는 경우가 발생 함.
		//columCount = 0 => 덧셈 연산 및 나눗셈 연산 관련 문제 됨.1로 수정 해줌.
		var _tmepColumWidth = columWidth;
		// Width is forced to 0 for a single vertical column but kept for a single horizontal one,
		// where it spaces the items along x.
		columCount = columCount == 0 ? 1 : columCount;
		columWidth = columCount == 1 ? 0 : columWidth;
		columWidth = (columCount == 1 && this.draggablePanel.movement == UIScrollView.Movement.Horizontal) ? _tmepColumWidth : columWidth;

		InitTableView(dataList, 0);
	}

	/// <summary>
	/// 원본 데이터 리턴. 			"필요 시 요소 가공 쪽에 펙토링 진행" 사용 시 중복 클릭으로 다른 이벤트 값이 실행 되는 문제점 발생
	/// Point 객체인 _itemPools 객체에 원본 Data객체 채워넣으면 해당 문제 발생 함.
	/// </summary>
	/// <returns></returns>
	public ArrayList GetDataList()
	{
		// Returns the live _datas list rather than a copy.
		return this._datas;
	}

	private int GetJumpIndexForItem(int itemDataIndex)
	{
		// + 1 은 Label에 3개의 코스트가 있는 없는 명칭이 존재 하고 없는 애들에 대한 처리
		itemDataIndex = itemDataIndex + 1;
		return itemDataIndex;
	}
	/// <summary>
	/// Grid 내에 Index 번호를 가져 감.
	/// </summary>
	/// <param name="itemDataIndex"></param>
	/// <returns></returns>
	public int GetRealIndexForItem(int itemDataIndex)
	{
		return itemDataIndex;
	}

	public GameObject GetItemGameObject(long unique_idx)
	{
		UnityEngine.GameObject targetObject = null;
		// Linear scan by unique index that returns null when nothing matches; items whose binding
		// returns a constant share one unique index, so the first such slot wins.
		for (int i = 0; i < _itemsPools.Count; i++)
		{
			if (_itemsPools[i]._uniqueIdx == unique_idx)
			{
				targetObject = _itemsPools[i].gameObject;
				break;
			}
		}
		return targetObject;
	}

	/// <summary>
	/// Item List 반환.
	/// </summary>
	/// <returns></returns>
	public List<UIDataModel.UIGridBaseItem> GetAllItemObject()
	{
		return this._itemsPools;
	}

	/// <summary>
	/// Item List UI 부분 갱신
	/// </summary>
	public void RefreshUI()
	{
		foreach (UIDataModel.UIGridBaseItem item in this._itemsPools)
		{
			item.RefreshUI();
		}
	}

	public void itemIsPressed(int itemDataIndex, bool isDown)
	{
		itemDataIndex = GetRealIndexForItem(itemDataIndex);

		if (this._onPressAction != null)
		{
			this._onPressAction(itemDataIndex, isDown);
		}
	}

	public void itemClicked(int itemDataIndex)
	{
		itemDataIndex = GetRealIndexForItem(itemDataIndex);
		if (this._onClickAction != null)
		{
			this._onClickAction(itemDataIndex);
		}

		if (_onClickActionGameObject != null)
		{
			// Requires itemDataIndex to be currently bound in _dataTracker; the previous-click
			// index is only recorded in this branch.
			var gameObjectItem = _itemsPools[(int)_dataTracker[itemDataIndex]].gameObject;
			_onClickActionGameObject(gameObjectItem);
			if(_actOnclick != null)
				_actOnclick();
			_prvClickItemIdx = itemDataIndex;
		}

	}

	/// <summary>
	/// HelperTool : 이전 클랙한 obj
	/// </summary>
	/// <returns></returns>
	public GameObject PrvClickObj()
	{
		// Returns null once the previously clicked entry has been recycled off the pool.
		if (_dataTracker.ContainsKey(_prvClickItemIdx))
			return _itemsPools[(int)_dataTracker[_prvClickItemIdx]].gameObject;
		return null;
	}

	/// <summary>
	/// HelperTool : 이전 클랙한 Data
	/// </summary>
	/// <returns></returns>
	public object PrvData()
	{
		// Returns null when the list has shrunk below the stored index.
		return (_prvClickItemIdx < _datas.Count) ? _datas[_prvClickItemIdx] : null;
	}

	private UIDataModel.UIGridBaseItem GetItemFromPool(int i)
	{
		// Valid slots are 0 to _poolSize - 1; fetching a slot also activates it, so slots the
		// build loop never reaches stay inactive.
		if (i >= 0 && i < _poolSize)
		{
			_itemsPools[i].gameObject.SetActive(true);
			return _itemsPools[i];
		}
		return null;
	}

	private int GetItemFromPoolUniqueIndex(long uniqueIndex)
	{
		int retIndex = -1;
		for (int i = 0; i < _itemsPools.Count; i++)
		{
			if (_itemsPools[i]._uniqueIdx == uniqueIndex)
			{
				retIndex = i;
				break;
			}
		}
		return retIndex;
	}

	/// <summary>
	/// Panel의 clipRegion 정보를 정의해서 Region의 높이 및 너비 값을 곱해 준다.
	/// 
	/// </summary>
	private void RefreshPool()
	{
		/*
		 한줄당 영역 구하기
		 */
		if (this.draggablePanel.movement == UIScrollView.Movement.Vertical)
		{
			//한줄 당 Cell 개수 구하기. +1로 하는 이유는 여러줄 일 경우 가운데 짤린 Cell이 존재하기 때문.
			int ret = ((int)((this.draggablePanel.panel.baseClipRegion.w) / cellHeight) + 1);

			//한줄 당 Cell 생성 개수.
			int retExtraBuffer = ret * columCount;

			// The vertical row count that fits the clip height, plus one, times columns, is used
			// twice: once as visible cells and once as _extraBuffer. E.g. clip height 600,
			// cellHeight 150 and one column give 5, so _extraBuffer is 5 and _poolSize 10.
			this._extraBuffer = ((int)((this.draggablePanel.panel.baseClipRegion.w) / cellHeight) + 1) * columCount;
			this._poolSize = retExtraBuffer + this._extraBuffer;
		}
		else
		{
			// Horizontal: columns fitting the clip width plus two; e.g. width 800, columWidth 200
			// and one column give 6, so _extraBuffer is 6 and _poolSize 12.
			var _ret = (int)((this.draggablePanel.panel.baseClipRegion.z) / columWidth) + 2;
			this._extraBuffer = _ret * columCount;
			this._poolSize = _ret + this._extraBuffer;
		}

		// Old pool objects are destroyed and the list cleared, so earlier _dataTracker values no
		// longer point at valid slots until rebinding.
		for (int i = 0; i < this._itemsPools.Count; i++)
			UnityEngine.Object.Destroy(this._itemsPools[i].gameObject);
		this._itemsPools.Clear();

		CreateBasePrefabs();
		for (int i = 0; i < this._poolSize; i++)
		{
			CreatePoolobject(this._resPrefabs, i);
			
		}
	}

	private void CreateBasePrefabs()
	{
		if (_resPrefabs != null)
			return;
		// One inactive copy of itemPrefab under this object serves as the template for every pool
		// item until ClearResPrefabs removes it.
		_resPrefabs = BLUtils.CopyGameObjectWithParent(this.itemPrefab.gameObject, this.gameObject).transform;
		_resPrefabs.gameObject.SetActive(false);
	}

	public void ClearResPrefabs()
	{
		if (_resPrefabs != null)
		{
			UnityEngine.Object.Destroy(_resPrefabs.gameObject);
			_resPrefabs = null;
		}
	}
	private void CreatePoolobject(Transform prefab, int idx)
	{
		// Each copy starts inactive and records its slot in _dataTackerValue, which is the pool
		// index ItemIsInvisible expects.
		Transform newObject = Instantiate(prefab);

		UIDataModel.UIGridBaseItem moGrid = newObject.GetComponent<UIDataModel.UIGridBaseItem>();

		moGrid._dataTackerValue = idx;
		newObject.name = "item" + idx;
		newObject.parent = this.Grid.transform;
		newObject.gameObject.SetActive(false);
		this._itemsPools.Add(moGrid);
	}

	public void DestroyItemPool()
	{
		for (int i = 0; i < this._itemsPools.Count; i++)
		{
			Destroy(this._itemsPools[i].gameObject);
		}
		this._itemsPools.Clear();
	}

	public void AllHideItemPool()
	{
		for (int i = 0; i < this._itemsPools.Count; i++)
		{
			this._itemsPools[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Springs the scroll view toward the negated position at strength 8.
	/// </summary>
	public void MoveScroll(Vector3 pos)
	{
		// 양수 들어오면 드래그 하는 방향으로 스크롤이 바껴서 음수값 대입
		SpringPanel.Begin(this.draggablePanel.gameObject, -pos ,8.0f);
	}

	/// <summary>
	/// Keeps the current x and springs only y, to -pos.y at strength 20, with z set to 0.
	/// </summary>
	public void MoveScrollY(Vector3 pos)
	{
		// Y 일때는 방향은 ㄱㅊ는데 사이즈가 이상함
		SpringPanel.Begin(this.draggablePanel.gameObject, new Vector3(this.draggablePanel.gameObject.transform.localPosition.x, -pos.y, 0), 20.0f);
	}

	public void GoToFloor(int startIdx)
	{
		if (this._originalDatas != null && this._originalDatas.Count == 0)
		{
		}
		RefreshTableViewImp(this._originalDatas, startIdx);
	}

	private void RefreshTableViewImp(ArrayList inDataList, int inStartIndex)
	{
		// Picks the first bound index so the pool still fills to the end of the list. E.g. with 30
		// entries and a pool of 10, start 25 leaves 5, so binding starts at 20, while start 5
		// binds from 5; with 8 entries the result -2 is clamped to 0. _poolSize here is the value
		// from the previous RefreshPool.
		int lastInvalidCnt = this._originalDatas.Count - inStartIndex;
		int realInvalideIndex = lastInvalidCnt >= this._poolSize ? inStartIndex : this._originalDatas.Count - _poolSize;

		realInvalideIndex = realInvalideIndex >= 0 ? realInvalideIndex : 0;

		this._startIndex = realInvalideIndex;
		ClearResPrefabs();
		RefreshPool();

		// _startIndex keeps the requested index even when binding starts earlier, at
		// realInvalideIndex.
		this._startIndex = inStartIndex;

		_dataTracker.Clear();

		//기본적으로 표시해야 할 List데이터를 받아 기존 Pool List에 할당하는 로직
		this._originalDatas = new ArrayList(inDataList);
		this._datas = new ArrayList(inDataList);

		float gridStart = (columCount * columWidth / 2.0f) - (columWidth / 2.0f);
		int _visibleCntAtStart = 0;
		Grid.transform.localPosition = new Vector3(-gridStart, Grid.transform.localPosition.y, Grid.transform.localPosition.z);
		for (int i = realInvalideIndex; i < this._datas.Count; i++)
		{
			UIDataModel.UIGridBaseItem item = GetItemFromPool(_visibleCntAtStart);
			if (item != null)
			{
				InitListItemWithIndex(item, i, _visibleCntAtStart);
				item.transform.localPosition = new Vector3(-10000, -10000, 0);
				_visibleCntAtStart++;
			}
			else
			{
				break;
			}
		}
		StartRepositionList();
	}

	private void StartRepositionList()
	{
		// Coroutines cannot start on an inactive GameObject, so layout is skipped while the object
		// is hidden.
		if (!this.gameObject.activeSelf)
			return;

		this.StopCoroutine(RepositionList());
		this.StartCoroutine(RepositionList());
	}

}
