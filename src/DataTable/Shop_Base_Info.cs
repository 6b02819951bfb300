/*
 * Keeps shop base rows in table order and decides which shop categories to show now, based on
 * local-time windows and renewal schedules parsed from each row's time strings. FindCategoryList
 * picks one row per category of a store type, using GetOpenTime for time-limited categories and
 * FindRenewalTable for renewing ones, then sorts the result by category. The other members test
 * open windows, name a store or list store types.
 */
using System;
using System.Collections.Generic;

namespace DataTable
{
	public class Shop_Base_Info : IDataTable
	{
		private List<Model.Shop_Base_Info> _data = new List<Model.Shop_Base_Info>();

		public Shop_Base_Info() { }

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Shop_Base_Info, Model.Shop_Base_InfoList>();
			var table  = loader.Deserialize(eTableDataName.Shop_Base_Info.ToString());

			table.ForEach(obj => {
				_data.Add(obj);
			});
		}

		public List<Model.Shop_Base_Info> FindCategoryList(eStoreType type)
		{
			List<Model.Shop_Base_Info> cList = new List<Model.Shop_Base_Info>();
			foreach (var obj in _data)
			{
				// A category is skipped once a row for it is in the result; a time-limited
				// category with no open window adds nothing, so its later rows are tried again.
				if (obj.Shop_Type_Idx == (int)type && !isHave(obj.Category_Idx,cList))
				{
				    if (obj.Time_Setting == 1) // 현재 시간이 여는 시간 같은 리뉴얼 인덱스 검색
				    {
				        // GetOpenTime searches every row of this category, not just the rows of
				        // this store type.
				        var cTable = GetOpenTime((eStoreCategory)obj.Category_Idx);

                        if (cTable != null)
				            cList.Add(cTable);
				    }
				    else if (isRenewalShop(obj))
				    {
				        Model.Shop_Base_Info next = FindRenewalTable(obj.Category_Idx, obj.Renewal_idx); //오픈타임 시점인 리뉴얼인덱스가 없으면 기본 리뉴얼 인덱스 품
				        next = next != null ? next : obj;
				        cList.Add(next);

				    }
				    else
				        cList.Add(obj);
				}
			}

            // Orders the result by ascending Category_Idx regardless of table order.
            cList.Sort((xobj, yobj) =>
            {
                return (xobj.Category_Idx.CompareTo(yobj.Category_Idx));
            });

            return cList;
		}

	    /// <summary>
	    /// Starting from renewalIdx, walks the rows once in table order. Each row of the category
	    /// with the expected renewal index is returned if its Renewal_Time is still ahead;
	    /// otherwise the expected index moves up by one. With rows 1 (past) and 2 (future) in that
	    /// order, row 2 is returned. The walk relies on renewal rows appearing in ascending order,
	    /// and it returns null when every reached time has passed.
	    /// </summary>
	    Model.Shop_Base_Info FindRenewalTable(int category , int renewalIdx)
	    {
	        int idx = renewalIdx;

	        foreach (var data in _data)
	        {
	            if (data.Category_Idx == category && data.Renewal_idx == idx)
	            {
	                // Convert.ToDateTime parses with the current culture and throws
	                // FormatException on a string it cannot read.
	                DateTime startTime = Convert.ToDateTime(data.Renewal_Time);
	                if (DateTime.Now < startTime)
	                    return data;
	                idx++;
	            }
	        }
	        return null;
	    }

	    /// <summary>
	    /// Only the renewal row with Renewal set and Renewal_idx 1 starts a renewal search; other
	    /// rows of a renewing category are added as they are.
	    /// </summary>
	    bool isRenewalShop(Model.Shop_Base_Info table)
	    {
	        return table.Renewal == 1 && table.Renewal_idx == 1;
	    }

		bool isHave(int category, List<Model.Shop_Base_Info> list)
		{
			foreach (var obj in list)
			{
				if (obj.Category_Idx == category)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the first row of this category whatever its store type or time.
		/// </summary>
		public Model.Shop_Base_Info FindCategory(eStoreCategory type)
		{
			foreach (var obj in _data)
			{
				if (obj.Category_Idx == (int)type)
					return obj;
			}
			return null;
		}

		/// <summary>
		/// Returns the Shop_Type string of the first row of this store type, or an empty string.
		/// </summary>
		public string	GetStoreNameKey(eStoreType type)
		{
			foreach(var obj in _data)
			{
				if(obj.Shop_Type_Idx == (int)type)
					return obj.Shop_Type;
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the first row of the category whose inclusive Start_Time to End_Time window
		/// contains the current local time.
		/// </summary>
		public Model.Shop_Base_Info GetOpenTime(eStoreCategory category)
		{
			foreach(var obj in _data)
			{
				if (obj.Category_Idx == (int)category)
				{
					DateTime startTime = Convert.ToDateTime(obj.Start_Time);
					DateTime endTime   = Convert.ToDateTime(obj.End_Time);
					
                    if(startTime <= DateTime.Now && DateTime.Now <= endTime)
					{
						return obj;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the same window test as GetOpenTime but reports only whether a match exists.
		/// </summary>
		public bool	CheckOpenTime(eStoreCategory category)
		{
			foreach(var obj in _data)
			{
				if (obj.Category_Idx == (int)category)
				{
					DateTime startTime = Convert.ToDateTime(obj.Start_Time);
					DateTime endTime   = Convert.ToDateTime(obj.End_Time);

					if (startTime <= DateTime.Now && DateTime.Now <= endTime)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Lists distinct store type indices in order of first appearance.
		/// </summary>
		public List<int> GetStoreList()
		{
			List<int> list = new List<int>();
			foreach(var obj in _data)
			{
				if (!list.Contains(obj.Shop_Type_Idx))
					list.Add(obj.Shop_Type_Idx);
			}
			return list;
		}

        /// <summary>
        /// Gives no notice below the open level of Normal_Shop_Normal; otherwise returns true only
        /// while a Wanderer category row is open.
        /// </summary>
        public bool IsNoti()
        {
            if (BLUtils.GetContentOpenLevel(eBattleModeType.Normal_Shop_Normal) > QueryData._HeroInfo._MemberInfo.level)
                return false;

	        return CheckOpenTime(eStoreCategory.Wanderer);
        }
    }
}
