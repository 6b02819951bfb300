/*
 * Shows guild boss rewards on three tabs: per-boss clear rewards, normal ranking rewards and super
 * awakening ranking rewards. A tab change casts the tab's unique index to eGridType. SetData then
 * builds a list from the reward tables for that type and hands it to the clear grid or the rank
 * grid with the matching item prefab. The clear tab also shows an all-clear panel that counts the
 * bosses reached at the reward's difficulty, fills up to three reward slots and switches the claim
 * buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using Model;
using PacketModel;
using Guild_Boss_Ranking_Reward = Model.Guild_Boss_Ranking_Reward;
using Guild_Boss_Clear_Reward = Model.Guild_Boss_Clear_Reward;
using Guild_All_Clear_Reward = Model.Guild_All_Clear_Reward;

/// <summary>
/// Holds the row data for the clear-reward grid: the guild's clear reward for one base boss, plus
/// the popup's UpdateUI for the item to call back into.
/// </summary>
public class GuildBossRankRewardData
{
	public Guild_Boss_Clear_Reward _clearReward;

	public System.Action<UI_Pop_GuildBoss_RankReward.eGridType> _UpdateBasePopUpUI;
}
public class UI_Pop_GuildBoss_RankReward : GuildPopBase
{
	/// <summary>
	/// The values line up with tab positions, because SetTabObj gives each tab its position as its
	/// unique index.
	/// </summary>
	public enum eGridType : int
	{
		bossClear = 0,
		normalRank,
		superAwakeRank,
	};

	public UITabButton_Control _bossTab;
	public UIBaseGrid _clearGrid;
	public UIBaseGrid _rankGrid;
	public Transform _itemPrefab_clear;
	public Transform _itemPrefab_rank;

	public GameObject _clearObject;
	public UIDataModel.UIItemObject[] _rewardItem;
	public List<GameObject> _blankItem;
	public UIProgressBar _progressClearReward;
	public UILabel _lblClearProgress;
	public UILabel _clearReward;
	public GameObject[] _btnGet; //0 : 보상받기 가능 1 : 보상받기

	private UI_Pop_GuildBoss_Lobby _baseComp;
	private eGridType _currentReward;
	List<ItemInfo> _list = new List<ItemInfo>();

	/// <summary>
	/// _currentReward keeps the last shown type between calls and starts as bossClear, the enum's
	/// zero value.
	/// </summary>
	public void Setup(UI_Pop_GuildBoss_Lobby baseComp)
	{
		_baseComp = baseComp;

		SetTaps();

		SetData(_currentReward);
	}

	private void SetTaps()
	{
		_bossTab.Setup(RewardTabChange);

		SetTabObj(_bossTab, 0);
	}

	private void RewardTabChange(UITabButton sc)
	{
		_currentReward = (eGridType)sc.GetUniqueIndex();

		SetData(_currentReward);
	}

	/// <summary>
	/// Shows every tab, enables only the tab at startTabIndex and stores each tab's position as its
	/// unique index.
	/// </summary>
	private void SetTabObj(UITabButton_Control control, int startTabIndex)
	{
		List<UITabButton> objects = control.GetTabObjects();

		for (int i = 0; i < objects.Count; ++i)
		{
			int currentIndex = startTabIndex;

			objects[i].Show();

			if (i == currentIndex)
				objects[i].EnableTab();
			else
				objects[i].DisableTab();

			int index = i;

			objects[i].SetUniqueIndex(index);
		}
	}

	/// <summary>
	/// Grid items call this through the delegate; it rebuilds the list for the given type and then
	/// refreshes the lobby's reward notice.
	/// </summary>
	public void UpdateUI(eGridType gridType)
	{
		SetData(gridType);
		_baseComp.UpdateRewardNoti();
	}

	private void SetData(eGridType gridType)
	{
		ArrayList dataList = new ArrayList();

		if (gridType == eGridType.bossClear)
		{
			List<Guild_Boss_Clear_Reward> dataTable = GameData.GetTable<DataTable.Guild_Boss_Clear_Reward>().GetData();

			int baseBossIdx = 0;
			foreach (Guild_Boss_Clear_Reward data in dataTable)
			{
				//0 : 일반, 1 : 각성, 2: 슈퍼각성
				if (data.Boss_Type_Idx != 2)
					continue;

				// Only the first row of each run of equal Base_Boss_Idx makes an entry. For
				// example, base indices 5, 5, 7 give two entries, one for 5 and one for 7; because
				// baseBossIdx starts at 0, a row with base index 0 would add none.
				if (baseBossIdx != data.Base_Boss_Idx)
				{
					baseBossIdx = data.Base_Boss_Idx;

					GuildBossRankRewardData model = new GuildBossRankRewardData();
					model._clearReward = QueryData._Guild.GetClearReward(baseBossIdx);
					model._UpdateBasePopUpUI = UpdateUI;
					dataList.Add(model);
				}
			}
		}
		else
		{
			//1 일반, 2 슈퍼각성
			List<Guild_Boss_Ranking_Reward> dataTable = GameData.GetTable<DataTable.Guild_Boss_Ranking_Reward>().GetData();

			if (gridType == eGridType.normalRank)
			{
				dataTable.ForEach(obj =>
				{
					if (obj.Guild_Boss_Ranking_Reward_Type_Idx == 1)
						dataList.Add(obj);
				});
			}
			else if (gridType == eGridType.superAwakeRank)
			{
				dataTable.ForEach(obj =>
				{
					if (obj.Guild_Boss_Ranking_Reward_Type_Idx == 2)
						dataList.Add(obj);
				});
			}
		}

		SetData(gridType, dataList);
	}

	/// <summary>
	/// Activates one grid and its panel and hides the other grid. The item prefab is set before
	/// SetData so that the rows are built from the right template.
	/// </summary>
	private void SetData(eGridType type, ArrayList dataList)
	{
		switch (type)
		{
			case eGridType.bossClear:
				{
					BLUtils.SetGameObjectActive(_clearObject, true);
					BLUtils.SetGameObjectActive(_clearGrid.gameObject, true);
					BLUtils.SetGameObjectActive(_rankGrid.gameObject, false);

					_clearGrid.itemPrefab = _itemPrefab_clear;
					_clearGrid.SetData(dataList);
					SetAllClearInfo();
				}
				break;
			default:
				{
					BLUtils.SetGameObjectActive(_clearObject, false);
					BLUtils.SetGameObjectActive(_rankGrid.gameObject, true);
					BLUtils.SetGameObjectActive(_clearGrid.gameObject, false);
					_rankGrid.itemPrefab = _itemPrefab_rank;
					_rankGrid.SetData(dataList);
				}
				break;
		}
	}

	/// <summary>
	/// Works out all-clear progress for the difficulty of the current all-clear reward and shows
	/// that difficulty's grade name in the label.
	/// </summary>
	private void SetAllClearInfo()
	{
		var data = QueryData._Guild.GetAllClearReward();
		int difficulty = data.Guild_Boss_Difficulty;

		//길드 보스 모두 클리어 시 보상
		string imgName = string.Empty;
		imgName = DataString._BaseString.GetString(eStringTableName.String_HeroGrade_Name, difficulty);
		_clearReward.text = DataString.GetUIString("Guild_Boss_Clear_Reward_All", "<>value<>", imgName); //길드 보스 모두 클리어 시 보상 - currentDifficulty

		// diffBase counts the bosses at this difficulty whose Boss_Type is neither 2 nor 3.
		int diffBase = 0;
		System.Collections.Generic.List<Model.Guild_Boss_Table> guildBossList = GameData.GetTable<DataTable.Guild_Boss_Table>().GetAll();

		foreach (var guildBoss in guildBossList)
		{
			//0 : 일반, 1 : 각성, 2: 슈퍼각성, 3 : 결투
			if (guildBoss.Boss_Type == 2 || guildBoss.Boss_Type == 3)
				continue;

			if (guildBoss.Guild_Boss_Difficulty != difficulty)
				continue;

			++diffBase;
		}

		int currentDifficultyCount = 0;
		// Goes over the same bosses and counts those whose current difficulty for the guild is at
		// least the reward's difficulty.
		foreach (var guildBoss in guildBossList)
		{
			//0 : 일반, 1 : 각성, 2: 슈퍼각성, 3 : 결투
			if (guildBoss.Boss_Type == 2 || guildBoss.Boss_Type == 3)
				continue;

			if (guildBoss.Guild_Boss_Difficulty != difficulty)
				continue;

			var diff = QueryData._Guild.GetCurrentDiffculty(guildBoss.Guild_Boss_Battle_Idx);

			if (diff >= difficulty)
				++currentDifficultyCount;
		}
		// For example, if 3 of 4 counted bosses are reached, the bar is 0.75 and the label reads
		// 3/4. The flag is also written to the shared guild data.
		var isCurrentLevelClear = currentDifficultyCount == diffBase;
		QueryData._Guild._isCurrentAllClear = isCurrentLevelClear;
		_progressClearReward.value = currentDifficultyCount / (diffBase * 1.0f);
		_lblClearProgress.text = $"{currentDifficultyCount}/{(diffBase * 1.0f)}";

		// Button 0 shows once every counted boss is reached, and button 1 shows otherwise.
		SetButtons(currentDifficultyCount >= diffBase);

		SetAllClearItem(data);
	}

	/// <summary>
	/// Rebuilds _list from the three reward columns in order, and OnClickGetAll's popup reads the
	/// same list later. A slot shows its blank object when it has no entry or the entry's item
	/// index is 0, so a reward with two items leaves slot three blank.
	/// </summary>
	public void SetAllClearItem(Guild_All_Clear_Reward data)
	{
		_list.Clear();
		AddItemList(data.Reward_Item_Idx_1, data.Reward_Item_Count_1);
		AddItemList(data.Reward_Item_Idx_2, data.Reward_Item_Count_2);
		AddItemList(data.Reward_Item_Idx_3, data.Reward_Item_Count_3);

		for (int i = 0; i < _rewardItem.Length; ++i)
		{
			if (_list.Count <= i || _list[i].item_index == 0)
			{
				_blankItem[i].SetActive(true);
				_rewardItem[i].gameObject.SetActive(false);
			}

			else
			{
				_blankItem[i].SetActive(false);
				_rewardItem[i].gameObject.SetActive(true);
				_rewardItem[i].SetCommonStyle(_list[i].item_index, _list[i].item_count);
				_rewardItem[i].SetUseToolTip();
			}
		}
	}
	private void AddItemList(int index, int count)
	{
		var item = new PacketModel.ItemInfo();
		item.item_index = index;
		item.item_count = count;
		_list.Add(item);
	}

	private void SetButtons(bool isAable)
	{
		BLUtils.SetGameObjectActive(_btnGet[0], isAable);
		BLUtils.SetGameObjectActive(_btnGet[1], !isAable);
	}

	/// <summary>
	/// Claims the all-clear reward for the guild at the reward's difficulty. On reply the panel is
	/// recomputed first, and then the popup lists the non-empty entries of _list, which that
	/// recompute has just refilled.
	/// </summary>
	public void OnClickGetAll()
	{
		//지역, 타입, 보상난이도
		var data = QueryData._Guild.GetAllClearReward();
		int diffBase = data.Guild_Boss_Difficulty;
		Network.ServerControl._RealServer.GuildBossClearRewardGet((result)=> 
		{
			SetAllClearInfo();

			var hcm = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations,()=> { });
			hcm._RewardModel.SetRewardComment(DataString.GetUIString("guild_boss_clear_reward_popup"), "", "");
			hcm._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));

			List<int> itemIdxList = new List<int>();
			List<int> itemCountList = new List<int>();
			for (int i = 0; i < _list.Count; ++i)
			{
				if (_list[i] == null)
					continue;

				if (_list[i].item_index == 0)
					continue;

				itemIdxList.Add(_list[i].item_index);
				itemCountList.Add(_list[i].item_count);
			}

			hcm._RewardModel.SetItem(itemIdxList.ToArray(), itemCountList.ToArray());
		}, QueryData._Guild._guildInfo.guild_no, 2, diffBase);
	}

	public void OnClickInfo()
	{
		UIManager._Instance.CreateGuildBossInfoReward(() => { }, 0, 0);
	}
}
