/*
 * Keeps the client-side copy of shop, charge, package, jewel, guild and event purchase data, each
 * filled from a server response string. Every Set method first hands its string to
 * Parser.SetupData and then reads the pieces it needs through Parser getters, so the parser holds
 * one packet at a time. Any getter, including GetReceiptInfo and the no-argument
 * SetEventChargeBMInfo, reads whatever packet was set up last. Most setters also refresh member
 * info, and the purchase setters push received items into QueryData._HeroInfo. Get methods return
 * the stored lists or filtered copies, and UpdateEventChargeNoti turns event and buy counts into
 * three badge flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PacketModel;
using DataTable;
using Model;
using EventSystem;

namespace QueryForm
{
	public class Store
	{
		/// <summary>
		/// Set to null by InitReceiptInfo and replaced each time GetReceiptInfo reads the parser's
		/// current packet.
		/// </summary>
		private ReceiptInfo _receiptInfo = null;

		/// <summary>
		/// One refresh-count record shared by the normal, guild, jewel and package shop paths, so
		/// it holds whichever of those responses was parsed last.
		/// </summary>
		MmeberShopRefreshCount _shopRefreshCount = null;

		/// <summary>
		/// Every list starts empty rather than null, so the getters have a list to return before
		/// the first matching response arrives.
		/// </summary>
		List<MemberShopList> _shopList = new List<MemberShopList>();
		List<ChargeShopList> _chargeShopList = new List<ChargeShopList>();
		List<ChargeShopMonthlyList> _MonthlyChargeShopList = new List<ChargeShopMonthlyList> ();
		List<ChargeFirstCashList> _chargeFirstCashList = new List<ChargeFirstCashList>();
		List<DropChargeGoldList> _goldChargeResult = new List<DropChargeGoldList>();
		List<EventChargeBMList> _eventChargeBMList = new List<EventChargeBMList>();
		List<EventChargeBMBuyInfo> _eventChargeBMBuyInfo = new List<EventChargeBMBuyInfo>();
		List<MemberGuildShopList> _guildShopList = new List<MemberGuildShopList>();
		List<MemberPackageShopList> _jewelShopList = new List<MemberPackageShopList>();
		List<PackageShopList> _packageShopList = new List<PackageShopList>();
		/// <summary>
		/// Written by both the jewel and the package shop responses; ShopVIPLevelSellCount and
		/// ShopVIPLevelNextItem take a list like this as input.
		/// </summary>
		List<ShopAddSellCountList> _shopAddSellCountList = new List<ShopAddSellCountList>();
		List<ChargeShopList> _shopAllCashItemList = new List<ChargeShopList>();

		/// <summary>
		/// Badge flags written only by UpdateEventChargeNoti; each stays false until that method
		/// runs for its event type.
		/// </summary>
		bool _isNotiChargePackage = false;
		bool _isNotiChargeMonth = false;
		bool _isNotiChargeDaily = false;

		public Store ()
		{
		}

		/// <summary>
		/// Parser.SetupData must run first: every Parser getter below reads from the packet it
		/// loads, and so does the member info update.
		/// </summary>
		public void SetShopList(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();

			_shopList = Parser.GetShopList ();
			_shopRefreshCount = Parser.GetShopRefreshCount ();
		}

		/// <summary>
		/// Uses the same parser getter as the charge shop but stores into a separate field, and
		/// skips the member info update.
		/// </summary>
		public void SetAllCashItemList(string data)
		{
			Parser.SetupData (data);
			_shopAllCashItemList = Parser.GetChargeShopList ();
		}

		public void SetPackageShopList(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();

			_packageShopList = Parser.GetPackageShopList ();
		}

		public void SetJewelShopList(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();

			_jewelShopList = Parser.GetJewelShopList ();
			_shopAddSellCountList = Parser.GetShopAddSellCountList ();
			_shopRefreshCount = Parser.GetShopRefreshCount ();
		}

		/// <summary>
		/// Keeps entries whose sell level range contains the player's team level, with a min and
		/// max of 0 meaning no limit. At level 30, a range of 20 to 40 is kept and 31 to 40 is
		/// dropped. A range of 0 to 50 is still range-checked and is kept. The input list is not
		/// changed.
		/// </summary>
		List<MemberPackageShopList> SortTeamLevel(List<MemberPackageShopList> list)
		{
			List<MemberPackageShopList>ReturnList=new List<MemberPackageShopList>();
			int playerTeamLevel = QueryData._HeroInfo._MemberInfo.level;
			
			foreach(MemberPackageShopList data in list)
			{
				if(data.sell_level_min == 0 && data.sell_level_max==0)
				{
					ReturnList.Add(data);
					continue;
				}
				
				if(data.sell_level_min<=playerTeamLevel && data.sell_level_max>=playerTeamLevel)
				{
					ReturnList.Add(data);
				}
			}
			return ReturnList;
		}

 
		public void SetShopRefresh(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();

			_shopList = Parser.GetShopList ();
			_shopRefreshCount = Parser.GetShopRefreshCount ();
		}

		public void SetGuildShopRefresh(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();

			_guildShopList = Parser.GetGuildShopInfo ();
			_shopRefreshCount = Parser.GetShopRefreshCount ();
		}

		public void SetShopPackageRefresh(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();

			_packageShopList = Parser.GetPackageShopList ();
			_shopAddSellCountList = Parser.GetShopAddSellCountList ();
			_shopRefreshCount = Parser.GetShopRefreshCount ();
		}

		/// <summary>
		/// Besides the two charge lists, this also refreshes event base, double-contents and reward
		/// info after loading the same response.
		/// </summary>
		public void SetChargeShopList(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
			QueryData._EventInfo.SetEventBaseInfo();
			QueryData._EventInfo.SetEventDoubleContentsInfo();
			QueryData._EventInfo.SetEventRewardList(false);

			_chargeShopList = Parser.GetChargeShopList ();
			_chargeFirstCashList = Parser.GetChargeFirstCashList ();
		}

		/// <summary>
		/// Also stores the parsed monthly subscription info on the hero info, and does not update
		/// member info.
		/// </summary>
		public void SetMonthlyChargeShopList(string data)
		{
			Parser.SetupData (data);
			_MonthlyChargeShopList = Parser.GetChargeShopMonthlyList ();
			QueryData._HeroInfo._monthlySubscriptionInfo = Parser.GetMonthlySubscriptionInfo ();
		}

		/// <summary>
		/// Returns the first entry with a matching real goods index, or null when none matches.
		/// </summary>
		public ChargeShopMonthlyList GetMonthlyChargeShop(int cashRealGoodIdx)
		{
			return _MonthlyChargeShopList.Find (obj => obj.Cash_Real_Goods_Idx == cashRealGoodIdx);
		}

		/// <summary>
		/// Looks up the monthly goods row by table index, then finds the live monthly charge entry
		/// through that row's Cash_Real_Goods_Idx. Its Sell_Money_Cost fills the
		/// "&lt;&gt;value&lt;&gt;" slot of the UI string.
		/// </summary>
		public string GetPriceText(int tableIdx)
		{
			DataTable.Monthly_Goods_Table monthlyGoodsTable = GameData.GetTable<DataTable.Monthly_Goods_Table> ();
			Model.Monthly_Goods_Table monthlyGoodsItem =	monthlyGoodsTable.GetData (tableIdx);
			ChargeShopMonthlyList chargeShopMonthlyData = GetMonthlyChargeShop (monthlyGoodsItem.Cash_Real_Goods_Idx);

			string str = DataString.GetUIString ("Month_Charge_BM_Price", new string[]{"<>value<>", chargeShopMonthlyData.Sell_Money_Cost.ToString()});

			return str;
		}

		/// <summary>
		/// Any type other than Normal gets the premium pack title.
		/// </summary>
		public string GetSubscriptionTitle(eSubscriptionType type)
		{
			string str = string.Empty;
			
			if (type == eSubscriptionType.Normal)
			{
				str = DataString.GetUIString ("monthly_popup_ui_list_normal_pack");
			}
			else
			{
				str = DataString.GetUIString("monthly_popup_ui_list_primium_pack");
			}

			return str;
		}

		/// <summary>
		/// Only sends the charge list request. The callback does nothing with the result, so this
		/// overload changes no stored list.
		/// </summary>
		public void SetChargeShopList()
		{
			Network.ServerControl._RealServer.ShopChargeList (delegate(string result) {});
		}

		public void SetGuildShopList(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();

			_guildShopList = Parser.GetGuildShopInfo ();
			_shopRefreshCount = Parser.GetShopRefreshCount ();
		}

		/// <summary>
		/// Loads the packet before delegating to the no-argument overload, which reads from it.
		/// </summary>
		public void SetEventChargeBMInfo(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
			SetEventChargeBMInfo ();
		}

		/// <summary>
		/// Reads from whatever packet the parser last loaded, so it has to follow a SetupData call,
		/// as it does in the overload above and in the two purchase-check methods.
		/// </summary>
		public void SetEventChargeBMInfo()
		{
			_eventChargeBMList = Parser.GetEventChargeBMList ();
			_eventChargeBMBuyInfo = Parser.GetEventChargeBMBuyInfo ();
		}

		public void InitReceiptInfo()
		{
			_receiptInfo = null;
		}

		/// <summary>
		/// After a cash purchase, this refreshes member, VIP and event reward data and replaces the
		/// first-cash list, leaving the other shop lists as they were.
		/// </summary>
		public void SetShopCashBuy(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
			QueryData._HeroInfo.UpdateVipInfo ();
			QueryData._EventInfo.SetEventRewardList (false);
			_chargeFirstCashList = Parser.GetChargeFirstCashList ();
		}

		public void SetShopGoldBuy(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
			QueryData._HeroInfo.UpdateVipInfo ();

			_goldChargeResult = Parser.GetGoldChargeResult ();
		}

		/// <summary>
		/// Received items from the packet's item dictionary are merged into the hero's inventory
		/// after the shop list has been replaced; the guild, package and jewel buy methods below
		/// follow the same order.
		/// </summary>
		public void SetShopMakeBuy(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();	// 해당 항목 업데이트
			_shopList = Parser.GetShopList ();
			QueryData._HeroInfo.UpdateItem (Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		public void SetGuildShopBuy(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();	// 해당 항목 업데이트
			_guildShopList = Parser.GetGuildShopInfo ();
			QueryData._HeroInfo.UpdateItem (Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		public void SetShopPackageBuy(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();	// 해당 항목 업데이트

			_packageShopList = Parser.GetPackageShopList ();
			_shopAddSellCountList = Parser.GetShopAddSellCountList ();

			QueryData._HeroInfo.UpdateItem (Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		public void SetShopJewelBuy(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();	// 해당 항목 업데이트

			_jewelShopList = Parser.GetJewelShopList ();
			_shopAddSellCountList = Parser.GetShopAddSellCountList ();

			QueryData._HeroInfo.UpdateItem (Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		/// <summary>
		/// True only for General; every other category counts as a different shop style.
		/// </summary>
		public bool isNormalStyleShop(eStoreCategory category)
		{
			return (category == eStoreCategory.General) ? true : false;
		}

		/// <summary>
		/// Combines the cash-buy refresh with monthly subscription info and the event charge lists.
		/// The event lists are read from the packet loaded at the top.
		/// </summary>
		public void SetBuyCashCheckWelmeRia(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();
			QueryData._HeroInfo.UpdateVipInfo ();
			QueryData._EventInfo.SetEventRewardList (false);
			_chargeFirstCashList = Parser.GetChargeFirstCashList ();
			QueryData._HeroInfo._monthlySubscriptionInfo = Parser.GetMonthlySubscriptionInfo ();
			SetEventChargeBMInfo ();
		}
		
		/// <summary>
		/// Same refresh steps as SetBuyCashCheckWelmeRia, for purchases confirmed through the SDK
		/// path.
		/// </summary>
		public void SetBuyCashCheckSDK(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();	
			QueryData._HeroInfo.UpdateVipInfo ();
			QueryData._EventInfo.SetEventRewardList (false);
			_chargeFirstCashList = Parser.GetChargeFirstCashList ();
			QueryData._HeroInfo._monthlySubscriptionInfo = Parser.GetMonthlySubscriptionInfo ();
			SetEventChargeBMInfo ();
		}

		/// <summary>
		/// Touches only member info and the inventory; no stored shop list changes.
		/// </summary>
		public void SetShopWeaponSkinBuy(string data)
		{
			Parser.SetupData (data);
			QueryData._HeroInfo.UpdateMemberInfo ();	// 해당 항목 업데이트
			QueryData._HeroInfo.UpdateItem (Parser.GetItemDic(), ItemUpdateType.Reward);
		}


		/// <summary>
		/// Builds a new list of the entries whose shop_type_idx equals the category's integer
		/// value, in stored order. The stored list itself is left untouched.
		/// </summary>
		public List<MemberShopList> GetShopList(eStoreCategory category)
		{
			List<PacketModel.MemberShopList> shopList = new List<MemberShopList>();
			foreach (PacketModel.MemberShopList dt in _shopList)
			{
				if (dt.shop_type_idx == (int)category)
				{
					shopList.Add (dt);
				}
			}
			return shopList;
		}

		/// <summary>
		/// Returns the stored list itself, as the plain getters below also do. A caller that edits
		/// it changes what later calls see, until the next response replaces it.
		/// </summary>
		public List<ChargeShopList> GetShopAllItemList()
		{
			return _shopAllCashItemList;
		}

		public List<ChargeShopList> GetChargeShopList()
		{
			return _chargeShopList;
		}

		public List<PackageShopList> GetPackageShopList()
		{
			return _packageShopList;
		}

		/// <summary>
		/// With sorting requested, this filters the stored jewel list by the player's team level.
		/// </summary>
		public List<MemberPackageShopList> GetJewelShopList(bool needSortTeamLevel)
		{
			if(needSortTeamLevel)
			return SortTeamLevel(_jewelShopList);

			return _jewelShopList;
		}

		/// <summary>
		/// Sums Sell_Count over the entries for itemIdx whose Level is at or below the hero's VIP
		/// level. With entries at levels 1 (+2), 3 (+1) and 5 (+3) and VIP level 3, the result is
		/// 3. An empty list or an unknown item gives 0.
		/// </summary>
		public int ShopVIPLevelSellCount(List<ShopAddSellCountList> list, int itemIdx)
		{
			int SellCount=0;
			int heroLevel=QueryData._HeroInfo.GetVipLevel();
			foreach (ShopAddSellCountList data in list)
			{
				if(data.Item_Idx != itemIdx || data.Level>heroLevel)
				{
					continue;
				}
				SellCount +=data.Sell_Count;
			}
			return SellCount;
		}

		/// <summary>
		/// Returns the first entry in list order for itemIdx whose Level is above the VIP level, or
		/// null when there is none. The result depends on list order, not on the lowest such level.
		/// </summary>
		public ShopAddSellCountList ShopVIPLevelNextItem(List<ShopAddSellCountList> list, int itemIdx) 
		{
			int heroLevel = QueryData._HeroInfo.GetVipLevel();
			foreach (ShopAddSellCountList data in list)
			{
				if (data.Item_Idx != itemIdx || data.Level<=heroLevel)
				{
					continue;
				}
				return data;
			}
			return null;
		}

		public List<ChargeShopMonthlyList> GetMonthlyChargeShopList()
		{
			return _MonthlyChargeShopList;
		}

		public List<ShopAddSellCountList> GetShopAddSellCountList()
		{
			return _shopAddSellCountList;
		}

		public List<ChargeFirstCashList> GetChargeFirstCashList()
		{
			return _chargeFirstCashList;
		}

		public List<PacketModel.EventChargeBMList> GetEventChargeBMList()
		{
			return _eventChargeBMList;
		}

		/// <summary>
		/// FindAll builds a new list, which is empty when no entry matches.
		/// </summary>
		public List<PacketModel.EventChargeBMList> GetEventChargeBMList(EventSystem.eventPopType type)
		{
			return _eventChargeBMList.FindAll (o => o.event_idx == (int)type);
		}

		public List<PacketModel.EventChargeBMBuyInfo> GetEventChargeBMBuyInfo()
		{
			return _eventChargeBMBuyInfo;
		}

		public List<PacketModel.EventChargeBMBuyInfo> GetEventChargeBMBuyInfo(EventSystem.eventPopType type)
		{
			return _eventChargeBMBuyInfo.FindAll (o => o.event_idx == (int)type);
		}

		public List<PacketModel.MemberGuildShopList> GetGuildShopInfo()
		{
			return _guildShopList;
		}

		/// <summary>
		/// Returns 0 until a response carrying a refresh count has been parsed.
		/// </summary>
		public int GetFreeRefreshCount()
		{
			if (_shopRefreshCount == null)
				return 0;
			return _shopRefreshCount.free_refresh_count;
		}

		public int GetCashRefreshCount()
		{
			if (_shopRefreshCount == null)
				return 0;
			return _shopRefreshCount.refresh_count;
		}
		
		/// <summary>
		/// Sorts _shopList in place, highest money_value first, so 100, 500, 300 become 500, 300,
		/// 100; GetShopList keeps this order when it filters.
		/// </summary>
		public void SortPackageList()
		{
			_shopList.Sort((xobj, yobj) =>
              {
                  int result = yobj.money_value.CompareTo(xobj.money_value); 
                  return result;
              });
		}
		
		/// <summary>
		/// Reads from the parser's current packet, so the result belongs to whichever response was
		/// loaded last.
		/// </summary>
		public ReceiptInfo GetReceiptInfo()
		{
			_receiptInfo = Parser.GetReceiptInfo ();
			return _receiptInfo;
		}

		public List<DropChargeGoldList> GetGoldChargeResult()
		{
			return _goldChargeResult;
		}

		/// <summary>
		/// The flag is set when event entries outnumber purchase records, for example 3 events and
		/// 1 purchase gives true. An event type outside the three cases computes the value but
		/// changes no flag.
		/// </summary>
		public void UpdateEventChargeNoti(EventSystem.eventPopType type)
		{
			bool isNoti = false;

			if (GetEventChargeBMBuyInfo (type) == null)
			{
				isNoti = true;
			}
			else
			{
				int eventCount = GetEventChargeBMList (type).Count;
				int buyCount = GetEventChargeBMBuyInfo (type).Count;

				isNoti = eventCount > buyCount;
			}

			switch (type) 
			{
			case eventPopType.Package_Charge:
				_isNotiChargePackage = isNoti;
				break;
			case eventPopType.Month_Charge:
				_isNotiChargeMonth = isNoti;
				break;
			case eventPopType.Package_Daily_Charge:
				_isNotiChargeDaily = isNoti;
				break;
			}
		}

		public bool IsNotiChargePackage()
		{
			return _isNotiChargePackage;
		}

		public bool IsNotiChargeMonth()
		{
			return _isNotiChargeMonth;
		}

		public bool IsNotiChargeDaily()
		{
			return _isNotiChargeDaily;
		}
	}
}
