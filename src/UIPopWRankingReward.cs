/*
 * Shows the ranking reward list for a mode. Setup stores the mode, rank and rank percent, loads
 * the mode's reward rows and builds grid rows in SetData. It also sets the title and registers
 * Click_Close with the back key handler, which Click_Close removes before destroying the popup.
 * SetData takes its rows from one of three sources: best PVP rewards for arena expert, event
 * spend-rank info for the event page, or the ranking reward table for other modes. It marks the
 * row that holds the player's rank.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using UIDataModel;

public class UIPopWRankingReward : MonoBehaviour 
{
	public UILabel				_matchLabel;
	public UILabel				_matchDescLabel;
	public UIBaseGrid			_grid;

	private List<Model.Pvp_WRanking_Reward> _rewardList;

	private eBattleModeType _curType;
	private int _myRank;
	private float _myRankPer;

	public void Setup(eBattleModeType type, int myRank, float rankPer)
	{
		_curType = type;
		_myRank = myRank;
		_myRankPer = rankPer;

		_rewardList = GameData.GetTable<PVPWRankingReward>().GetRewardListInfo(type);

		SetData();
		SetTitle(type);

		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Click_Close);
	}

	public void SetTitle(eBattleModeType type)
	{
		// Only these four modes have titles; any other type throws on the dictionary lookup.
		Dictionary<eBattleModeType, string> titleList = new Dictionary<eBattleModeType, string>();
		titleList.Add(eBattleModeType.Arena_TagMatch, "Pvp_TagMatch_Rank_Reward");
		titleList.Add(eBattleModeType.Arena_DeathMatch, "Pvp_DeathMatch_Rank_Reward");
		titleList.Add(eBattleModeType.Arena_Expert, "Pvp_BestPVP_Rank_Reward");
		titleList.Add(eBattleModeType.Event_Page, "Under_ClearReward");

		BLUtils.SetLabelText(_matchLabel, DataString.GetUIString(titleList[type]));
		
		// Death match and arena expert get a description line; any other mode hides the label.
		if(type == eBattleModeType.Arena_DeathMatch)
		{
			BLUtils.SetLabelText(_matchDescLabel, DataString.GetUIString("DeathMatch_Ranking_Reward_Info"));
		}
		else if (type == eBattleModeType.Arena_Expert)
		{
			BLUtils.SetLabelText(_matchDescLabel, DataString.GetUIString("ArenaExpert_Ranking_Reward_Info"));
		}
		else
			_matchDescLabel.gameObject.SetActive(false);
	}

	public void SetData()
	{			
		ArrayList arr = new ArrayList();

		if(_curType == eBattleModeType.Arena_Expert)
		{
			// rankIdx is the reward row id that the rank and percent fall into; it is compared
			// with Rank_Idx below.
			int rankIdx = GameData.GetTable<BestPVP_Reward>().FindRankIdx(_myRank, _myRankPer);
			List<Model.BestPVP_Reward> list = GameData.GetTable<BestPVP_Reward>().GetRewardList();

			bool myRankSlot;
			foreach (Model.BestPVP_Reward model in list)
			{
				List<PacketModel.ItemInfo> itemList	= new List<PacketModel.ItemInfo>();
				// Up to three reward slots; AddItemList skips any slot whose item index is 0.
				AddItemList(model.Reward_Item_Idx_1, model.Reward_Item_Count_1, ref itemList);
				AddItemList(model.Reward_Item_Idx_2, model.Reward_Item_Count_2, ref itemList);
				AddItemList(model.Reward_Item_Idx_3, model.Reward_Item_Count_3, ref itemList);

				// A type 1 row with a nonzero span becomes one grid row per rank, so min 4 and max
				// 6 give rows 4, 5 and 6, each marked only at the player's exact rank. Other rows
				// give one row labelled with the max.
				if((model.Ranking_Value_Max - model.Ranking_Value_Min) != 0 && model.Ranking_Type_Idx == 1 )
				{
					for(int idx = model.Ranking_Value_Min; idx <= model.Ranking_Value_Max; ++idx)
					{
						myRankSlot = rankIdx == model.Rank_Idx && _myRank == idx;
						// Rows expanded from one reward entry share the same item list instance.
						PvpWRakingRewardInfo model2 = AddRewardInfo(model.Ranking_Type_Idx, idx, myRankSlot, itemList);
						arr.Add(model2);
					}
				}else{
					myRankSlot = rankIdx == model.Rank_Idx;
					PvpWRakingRewardInfo model2 = AddRewardInfo(model.Ranking_Type_Idx, model.Ranking_Value_Max, myRankSlot, itemList);
					arr.Add(model2);
				}
			}
		}
		else if( _curType == eBattleModeType.Event_Page )
		{
			List<PacketModel.EventSpendRankRewardInfo>	spendRankInfo	= QueryData._EventInfo._EventSpendRankRewardInfo;
			// Missing my-rank data is replaced by a new instance so cur_value can still be read.
			PacketModel.EventSpendMyRankData			spendMyRakData	= QueryData._EventInfo._EventSpendMyRankData ?? new PacketModel.EventSpendMyRankData();
			// Here rankIdx is compared with the list position i, not with a row id.
			int rankIdx = QueryData._EventInfo.FindEventSpendRankIdx(_myRank, _myRankPer);

			bool myRankSlot;
			for (int i = 0; i < spendRankInfo.Count; ++i)
			{
				List<PacketModel.ItemInfo> itemList = new List<PacketModel.ItemInfo>();
				// Event rewards are expanded from the item package table into index and count
				// pairs.
				List<Model.Item_Package_List> packageList = GameData.GetTable<Item_Package_List>().GetPackageList(spendRankInfo[i].reward_item_idx);
				foreach (Model.Item_Package_List item in packageList)
				{
					PacketModel.ItemInfo itemInfo = new PacketModel.ItemInfo();
					itemInfo.item_index = item.Item_Idx;
					itemInfo.item_count = item.Item_Cnt;
					itemList.Add(itemInfo);
				}

				if ((spendRankInfo[i].rank_max - spendRankInfo[i].rank_min) != 0 && spendRankInfo[i].rank_type == 1)
				{
					for (int idx = spendRankInfo[i].rank_min; idx <= spendRankInfo[i].rank_max; ++idx)
					{
						// A slot is marked only when the player's spend value is nonzero, so no
						// row is highlighted before anything is spent.
						myRankSlot			= (0 != spendMyRakData.cur_value) && (rankIdx == i) && (_myRank == idx);
						PvpWRakingRewardInfo rankInfo = AddRewardInfo(spendRankInfo[i].rank_type, idx, myRankSlot, itemList);
						arr.Add(rankInfo);
					}
				}
				else
				{
					myRankSlot		= (0 != spendMyRakData.cur_value) && (rankIdx == i);
					PvpWRakingRewardInfo rankInfo = AddRewardInfo(spendRankInfo[i].rank_type, spendRankInfo[i].rank_max, myRankSlot, itemList);
					arr.Add(rankInfo);
				}
			}
		}
		else
		{
			// Other modes match rankIdx against WRRwd_Idx, using the list loaded in Setup.
			int rankIdx = GameData.GetTable<PVPWRankingReward>().FindRankIdx(_curType, _myRank, _myRankPer);

			bool myRankSlot;
			foreach (Model.Pvp_WRanking_Reward model in _rewardList)
			{
				List<PacketModel.ItemInfo> itemList = new List<PacketModel.ItemInfo>();
				List<Model.Item_Package_List> packageList = GameData.GetTable<Item_Package_List>().GetPackageList(model.WReward_Item_Idx);
				foreach (Model.Item_Package_List item in packageList)
				{
					PacketModel.ItemInfo itemInfo = new PacketModel.ItemInfo();
					itemInfo.item_index = item.Item_Idx;
					itemInfo.item_count = item.Item_Cnt;
					itemList.Add(itemInfo);
				}

				if( (model.Rank_Cnd_Value_Max - model.Rank_Cnd_Value_Min) != 0 && model.Rank_Cnd_Type_Idx == 1 )
				{
					for(int idx = model.Rank_Cnd_Value_Min; idx <= model.Rank_Cnd_Value_Max; ++idx)
					{
						myRankSlot = rankIdx == model.WRRwd_Idx && _myRank == idx;
						PvpWRakingRewardInfo model2 = AddRewardInfo(model.Rank_Cnd_Type_Idx, idx, myRankSlot, itemList);
						arr.Add(model2);
					}
				}else{
					myRankSlot = rankIdx == model.WRRwd_Idx;
					PvpWRakingRewardInfo model2 = AddRewardInfo(model.Rank_Cnd_Type_Idx, model.Rank_Cnd_Value_Max, myRankSlot, itemList);
					arr.Add(model2);
				}
			}
		}

		_grid.SetData(arr);		
	}

	/// <summary>
	/// Builds one grid row; the rank type integer is cast to eRankCndTypeIdx and the item list is
	/// stored by reference.
	/// </summary>
	private PvpWRakingRewardInfo AddRewardInfo(int rankType, int rank, bool myRank, List<PacketModel.ItemInfo> itemList)
	{
		PvpWRakingRewardInfo model = new PvpWRakingRewardInfo();
		model._rankType = (eRankCndTypeIdx)rankType;
		model._rankNumber = rank;
		model._myRank = myRank;
		model._rewardItem = itemList;
		return model;
	}

	private void AddItemList(int itemIdx, int itemCnt, ref List<PacketModel.ItemInfo> list)
	{
		if (0 != itemIdx)
		{
			PacketModel.ItemInfo itemInfo = new PacketModel.ItemInfo();
			itemInfo.item_index = itemIdx;
			itemInfo.item_count = itemCnt;
			list.Add(itemInfo);
		}
	}

	public void Click_Close()
	{
		// The back key entry is removed first so it no longer points at this popup once it is
		// destroyed.
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Click_Close);
		Destroy(gameObject);
	}
}
