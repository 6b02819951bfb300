/*
 * Builds an area's star-chest rewards from its Stage_Area_Base row by reading numbered properties
 * through BLUtils.GetProperty. GetStartChestInfo walks StarChest1, StarChest2 and so on until an
 * open count of 0, and SetChestItem fills each chest's items the same way until an item index of
 * 0. _StarChestList has no backing field and rebuilds the list on every access.
 */
using System.Collections.Generic;
using DataForm;

namespace DataForm 
{
	public class CommmonItem
	{
		public int Item_Idx
		{
			get; set;
		}

		public int Item_Cnt
		{
			get; set;
		}
	}

	public class StarChest
	{
		public List<CommmonItem> ItemList;
	
		public int Open_Value_Count
		{
			get; set;
		}
	}

	public class AreaInfo
	{
		public Model.Stage_Area_Base _tableInfo;

		public List<StarChest> _StarChestList
		{
			get { return GetStartChestInfo(); }
		}

		public string Area_Title_Name
		{
			get; set;
		}

		public void SetLocalizeString()
		{
			// _tableInfo must be set before this call, because the title is looked up by its
			// Area_Idx.
			Area_Title_Name	= DataString._BaseString.GetString(eStringTableName.String_Adventure_AreaTitle, _tableInfo.Area_Idx);
		}

		/// <summary>
		/// 보상 오름차순 정렬
		/// </summary>
		public void SortDescending()
		{
			_StarChestList.Sort((x, y) => x.Open_Value_Count.CompareTo(y.Open_Value_Count));
		}

		/// <summary>
		/// 최종보상 획득에 쌓인 필요 별 갯수 
		/// </summary>
		/// <returns>The last chest reward star count.</returns>
		public int GetLastChestRewardStarCount()
		{
			int retStarCount = 0;

			// Each _StarChestList access rebuilds the list from _tableInfo. The result is the
			// largest Open_Value_Count: counts 3, 9 and 6 give 9, and no chests give 0.
			for(int i=0; i<_StarChestList.Count; i++)
			{
				if(retStarCount < _StarChestList[i].Open_Value_Count)
					retStarCount = _StarChestList[i].Open_Value_Count;
			}

			return retStarCount;
		}

		public List<StarChest> GetStartChestInfo()
		{
			int MainCounter 										= 1;
			string str_StarChest_Open_Cnt 							= "StarChest{0}_Open_Cnt";
			List<StarChest> schestList 								= new List<StarChest>();

			while(true)
			{
				StarChest sChest 									= new StarChest();

				// Chests are numbered from 1 with no gaps, because the first StarChest{n}_Open_Cnt
				// that reads 0 ends the scan.
				int openCnt											= BLUtils.GetProperty<int>(this._tableInfo, string.Format(str_StarChest_Open_Cnt, MainCounter));
				if(openCnt == 0)
					break;

				sChest.Open_Value_Count								= openCnt;
				SetChestItem(this._tableInfo, MainCounter, sChest);

				schestList.Add(sChest);
				MainCounter++;
			}

			return schestList;
		}

		private void SetChestItem(Model.Stage_Area_Base data, int MainCounter, StarChest sChest)
		{
			string str_PVP_Reward_Item_Idx					= "StarChest{0}_Item_Idx_{1}";
			string str_PVP_Reward_Item_Count				= "StarChest{0}_Item_Cnt_{1}";

			int SubCounter 									= 1;
			sChest.ItemList									= new List<CommmonItem>();

			while(true)
			{
				CommmonItem cItem							= new CommmonItem();

				cItem.Item_Idx								= BLUtils.GetProperty<int>(data, string.Format(str_PVP_Reward_Item_Idx, MainCounter, SubCounter));
				cItem.Item_Cnt								= BLUtils.GetProperty<int>(data, string.Format(str_PVP_Reward_Item_Count, MainCounter, SubCounter));

				// Item_Cnt is read before this check, so the last slot's count is read and then
				// dropped. Items also stop at the first zero index, so later slots are never
				// reached.
				if(cItem.Item_Idx == 0)
					break;

				sChest.ItemList.Add(cItem);
				SubCounter++;
			}
		}
	}
}
