/*
 * Fills one store grid cell from a ShopItemInfo and picks a layout by the shop's Category_Idx.
 * SetBaseUI dispatches to one setter per category. The setters share helpers for the title, icon,
 * price, discount and labels, and each returns the slot or event index of the entry it showed. A
 * setter switches on or off only the objects it touches, so any field it leaves alone keeps the
 * state an earlier call gave it. The last ShopItemInfo is kept for GetItemInfo.
 */
using UnityEngine;

namespace UIDataModel
{
    public class StroreItemObject : UIGridBaseItem
    {
		public UILabel _title;
		public UILabel _noSaleItemPriceValue;

		public UILabel _topItemEventBuyCount;
		public UILabel _bottomItemBuyCount;

		public UIItemObject _itemIcon;
		public UISprite _chargeShopitemIcon;

		public UISprite _cashIcon;
		public UILabel _cashLabel;

		public GameObject _itemOrigin;
		public UILabel _itemOriginValue;
		public UILabel _itemValue;

		public GameObject _leftSalesMark;
		public GameObject _rightSalesMark;

		public UILabel _discountLabel;
		public UILabel _vipBuyLabel;

		public GameObject _soldOut;

		public GameObject _nextVIPSellInfo;
		public UILabel _nextVIPSellInfoLabel;

		public UILabel _monthChargeRemainDay;
		/// <summary>
		/// SetEventChargeInfo reads indexes 0, 1 and 2, so this array needs at least three labels.
		/// </summary>
		public UILabel[] _eventChargeInfo;//첫충 3배, 더블이벤트, 판매 추가 보너스

		public GameObject _costInfo;

		public GameObject _guildLock;
		public GameObject _eventOffset;
		public UILabel _guildOpenLv;

		/// <summary>
		/// Set at the start of SetBaseUI, before dispatch, and returned by GetItemInfo. It is null
		/// until the first SetBaseGridData call.
		/// </summary>
		private ShopItemInfo _itemInfo;

		/// <summary>
		/// The index that SetBaseUI computes is discarded here, and callers always get 0.
		/// </summary>
		public override long SetBaseGridData(object data)
		{
			base.SetBaseGridData(data);
			SetBaseUI(data as ShopItemInfo);
			return 0;
		}

		long SetBaseUI(ShopItemInfo info)
		{
			_itemInfo = info;

			// Category_Idx is cast to eStoreCategory. Any value not listed falls through to
			// SetDefaultShopInfo, and Gold and Stamina share one setter.
			switch((eStoreCategory)(info._shopInfo.Category_Idx))
			{
				case eStoreCategory.Cash:
					return SetChargeShopInfo(info);

				case eStoreCategory.Gold:
				case eStoreCategory.Stamina:
					return SetChargeShopInfoEx(info);

				case eStoreCategory.CashEvent://매달판매
					return SetChargeEventShopInfo(info);
				
				case eStoreCategory.Guild://길드상점
					return SetGuildShopInfo(info);

				case eStoreCategory.ShopEvent:
					return SetShopEventInfo(info);
				case eStoreCategory.CashDailyEvent://매일 판매
					return SetDailyChargeEventShopInfo(info);
				case eStoreCategory.Package:
					return SetChargeShopPackageInfo(info);
				default:
					return SetDefaultShopInfo(info);
			}
		}

		long SetDefaultShopInfo(ShopItemInfo info)
		{
			// The lock is hidden first because SetUI may switch it back on for a locked jewel
			// item. Reversing the order would wipe that lock out.
			BLUtils.SetGameObjectActive(_guildLock, false);
	
			SetUI(info);

			SetProductIcon(info, info._shopInfo.Category_Idx, info._shopPacketInfo.item_index, info._shopPacketInfo.item_count);

			return info._shopPacketInfo.slot_idx;
		}

		long SetGuildShopInfo(ShopItemInfo info)
		{
			SetUI(info);

			SetProductIcon(info, info._shopInfo.Category_Idx, info._shopPacketInfo.item_index, info._shopPacketInfo.item_count);

			//_haveGuild 체크
			BLUtils.SetGameObjectActive(_costInfo, (QueryData._Guild.HaveGuild() && !(QueryData._Guild._guildInfo.level < info._shopPacketInfo.open_guild_level)));
			// This is the exact negation of the cost-info test above. With open_guild_level 5, a
			// guild at level 5 shows the cost and hides the lock, while level 4 shows the lock.
			// Short-circuiting means _guildInfo is read only when HaveGuild() is true.
			BLUtils.SetGameObjectActive(_guildLock, (!QueryData._Guild.HaveGuild() || QueryData._Guild._guildInfo.level < info._shopPacketInfo.open_guild_level));
			// The required-level text is set whatever the lock state is.
			BLUtils.SetLabelText(_guildOpenLv, DataString.GetUIString("guild_shop_buy_lv", new string[]{"<>value<>", info._shopPacketInfo.open_guild_level.ToString()}));


			return info._shopPacketInfo.slot_idx;
		}

		void SetUI(ShopItemInfo info)
		{
			// sellCount starts as item_limit. For shop_type_idx 2 and 4 it is replaced by the
			// remaining count, so the lines below work with a different meaning depending on the
			// branch.
			int sellCount = info._shopPacketInfo.item_limit;
			int sellCountMax = info._shopPacketInfo.item_limit_max;
			//전체 제한
			if(info._shopPacketInfo.shop_type_idx == 2 || info._shopPacketInfo.shop_type_idx == 4)
			{
				PacketModel.ShopAddSellCountList nextVipItem = null;
				// Only type 4 adds the VIP-level extra from the shop add-sell-count list to the
				// maximum.
				if(info._shopPacketInfo.shop_type_idx == 4)
				{
					var shop = QueryData._StoreInfo.GetShopAddSellCountList();
					sellCountMax += QueryData._StoreInfo.ShopVIPLevelSellCount(shop , info._shopPacketInfo.item_index);
					nextVipItem = QueryData._StoreInfo.ShopVIPLevelNextItem(shop, info._shopPacketInfo.item_index);
				}

				// Example: item_limit_max 5 plus a VIP extra of 2 gives 7, and an item_limit of 3
				// leaves 4, so sold-out stays hidden.
				sellCount = sellCountMax - sellCount;
				// Sold-out shows when nothing, or less than nothing, remains.
				BLUtils.SetGameObjectActive(_soldOut, sellCount <= 0);
			}
			else
			{
				// Other shop types show sold-out only when item_limit is exactly 0, and a negative
				// value does not trigger it.
				BLUtils.SetGameObjectActive(_soldOut, sellCount == 0);
			}

			DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(info._shopPacketInfo.item_index);
			// The title is the item name followed by "x" and the count, so a count of 10 ends in
			// "x10".
			SetTitle(string.Format("{0}x{1}", itemHeader._Item_Name, info._shopPacketInfo.item_count));

			//Top Label
			BLUtils.SetGameObjectActive(_topItemEventBuyCount.gameObject, info._shopInfo.Category_Idx == 24);
			
			//Bottom Label
			BLUtils.SetGameObjectActive(_bottomItemBuyCount.gameObject, (sellCount != 99999999 && sellCount != 0 && IsShowBottomInfo(info)));
			// The buy-count text is set even when the label stays hidden. The label shows only
			// when sellCount is neither 0 nor 99999999 and IsShowBottomInfo allows the shop type.
			SetBottomItemInfo(DataString.GetUIString("ui_buy_count",new string[]{"<>value1<>",BLUtils.SetCommaString(sellCount),"<>value2<>",BLUtils.SetCommaString(sellCountMax)}));

			// Item shops show a cost-type icon chosen from money_type instead of the cash label.
			BLUtils.SetGameObjectActive(_cashLabel.gameObject, false);
			BLUtils.SetGameObjectActive(_cashIcon.gameObject, true);
			_cashIcon.spriteName = BLUtils.GetCostTypeSpriteName((eItem_Type_Idx)info._shopPacketInfo.money_type);
			
			// The original price shows only for discounted items in the categories that
			// IsUseDisCountRateUI lists.
			SetItemOriginValue(info._shopInfo.Category_Idx, info._shopPacketInfo.discount_rate, info._shopPacketInfo.money_originValue);
			SetItemValue(info._shopPacketInfo.money_value);
			
			//3개는 covered에서 분리
			BLUtils.SetGameObjectActive(_leftSalesMark, info._shopPacketInfo.sales_left_icon_type == 1);
			BLUtils.SetGameObjectActive(_rightSalesMark, false);

			SetDiscount(info._shopPacketInfo.discount_rate);

			//보석상점
			if(info._shopInfo.Category_Idx == 4 && QueryData._HeroInfo._MemberInfo.vip_level < info._shopPacketInfo.sell_level_min)
			{
				// Category 4 with a VIP level below sell_level_min swaps the cost icon for a lock
				// and reuses _guildLock and _guildOpenLv to show the buy condition. It also hides
				// the original price even if SetItemOriginValue showed it. A sell_level_min of 1
				// picks the normal text and any other value picks the premium text.
				_cashIcon.spriteName = "Icon_Lock";
				
				BLUtils.SetGameObjectActive(_guildLock, true);
				if(info._shopPacketInfo.sell_level_min == 1)
					BLUtils.SetLabelText(_guildOpenLv, DataString.GetUIString("shop_jewel_buy_condition_normal"));
				else
					BLUtils.SetLabelText(_guildOpenLv, DataString.GetUIString("shop_jewel_buy_condition_premium"));
				BLUtils.SetGameObjectActive(_itemOrigin, false);
			}
		}

		bool IsShowBottomInfo(ShopItemInfo info)
		{
			// Shop types 22 and 23 never show the bottom buy-count label.
			return info._shopPacketInfo.shop_type_idx != 22 && info._shopPacketInfo.shop_type_idx != 23;
		}


		/// <summary>
		/// Cash items take their name, price, sprite and slot from _chargeShopInfo rather than the
		/// packet. The original price stays hidden because the discount passed is zero.
		/// SetEventChargeInfo adds the bonus banner.
		/// </summary>
		long SetChargeShopInfo(ShopItemInfo info)
		{
			SetTitle(info._chargeShopInfo.Sell_Item_Name);
			SetProductIcon(info, info._shopInfo.Category_Idx, 0,0);
			SetEventChargeInfo(info);

			BLUtils.SetGameObjectActive(_topItemEventBuyCount.gameObject, false);
			BLUtils.SetGameObjectActive(_bottomItemBuyCount.gameObject, false);

			BLUtils.SetGameObjectActive(_cashLabel.gameObject, true);
			BLUtils.SetGameObjectActive(_cashIcon.gameObject, false);

			SetItemOriginValue(info._shopInfo.Category_Idx, 0,0);
			SetItemValue(info._chargeShopInfo.Sell_Money_Cost);

			//3개는 covered에서 분리
			BLUtils.SetGameObjectActive(_leftSalesMark, info._chargeShopInfo.Sales_Left_Icon_Type == 1);
			BLUtils.SetGameObjectActive(_rightSalesMark, false);

			return info._chargeShopInfo.Slot_Num;
		}

		/// <summary>
		/// This follows SetChargeShopInfo step for step, except that it never calls
		/// SetEventChargeInfo, so packages show no bonus banner.
		/// </summary>
		long SetChargeShopPackageInfo(ShopItemInfo info)
		{
			SetTitle(info._chargeShopInfo.Sell_Item_Name);
			SetProductIcon(info, info._shopInfo.Category_Idx, 0,0);

			BLUtils.SetGameObjectActive(_topItemEventBuyCount.gameObject, false);
			BLUtils.SetGameObjectActive(_bottomItemBuyCount.gameObject, false);

			BLUtils.SetGameObjectActive(_cashLabel.gameObject, true);
			BLUtils.SetGameObjectActive(_cashIcon.gameObject, false);

			SetItemOriginValue(info._shopInfo.Category_Idx, 0,0);
			SetItemValue(info._chargeShopInfo.Sell_Money_Cost);

			//3개는 covered에서 분리
			BLUtils.SetGameObjectActive(_leftSalesMark, info._chargeShopInfo.Sales_Left_Icon_Type == 1);
			BLUtils.SetGameObjectActive(_rightSalesMark, false);

			return info._chargeShopInfo.Slot_Num;
		}

		/// <summary>
		/// Gold and Stamina mix two sources. The title, icon, price and discount come from
		/// _shopPacketInfo, while the bonus banner and the returned slot come from _chargeShopInfo.
		/// The cost sprite is set, but the visibility of _cashIcon and _cashLabel is not touched
		/// here.
		/// </summary>
		long SetChargeShopInfoEx(ShopItemInfo info)
		{
			DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(info._shopPacketInfo.item_index);
			SetTitle(string.Format("{0}x{1}", itemHeader._Item_Name, info._shopPacketInfo.item_count));
			SetProductIcon(info, info._shopInfo.Category_Idx, info._shopPacketInfo.item_index,info._shopPacketInfo.item_count);
			SetEventChargeInfo(info);
			//Top Label
			BLUtils.SetGameObjectActive(_topItemEventBuyCount.gameObject, false);
			
			//Bottom Label
			BLUtils.SetGameObjectActive(_bottomItemBuyCount.gameObject, false);
			
			_cashIcon.spriteName = BLUtils.GetCostTypeSpriteName((eItem_Type_Idx)info._shopPacketInfo.money_type);
			
			SetItemOriginValue(info._shopInfo.Category_Idx, info._shopPacketInfo.discount_rate, info._shopPacketInfo.money_originValue);
			SetItemValue(info._shopPacketInfo.money_value);

			//3개는 covered에서 분리
			BLUtils.SetGameObjectActive(_leftSalesMark, info._shopPacketInfo.sales_left_icon_type == 1);
			BLUtils.SetGameObjectActive(_rightSalesMark, false);

			SetDiscount(info._shopPacketInfo.discount_rate);

			return info._chargeShopInfo.Slot_Num;
		}
		
		long SetChargeEventShopInfo(ShopItemInfo info)
		{
			PacketModel.EventChargeBMList t = info._chargeEventShopInfo;
			PacketModel.EventChargeBMBuyInfo p = info._chargeEventBuyInfo;
			
			// An event_idx of 14 drops the three-line reward text and hides the bottom label and
			// the remaining-day box. Any buy record at all counts as bought.
			bool isFinishedMonth = t.event_idx == 14;
			bool isBuyed = p != null;
			
			string bottomText = string.Empty;
			if(!isFinishedMonth)
			{
				// The bottom text stacks the reward-day line, the item_cnt_1 line and the
				// item_cnt_2 line, one per row.
				string addRewardString = DataString.GetUIString("Month_Charge_BM_Day", new string[]{"<>value<>", BLUtils.SetCommaString(t.reward_day)});
				string day1String = DataString.GetUIString("Month_Charge_BM_Day1", new string[]{"<>value<>", BLUtils.SetCommaString(t.item_cnt_1)});
				string dayAllString = DataString.GetUIString("Month_Charge_BM_DayAll", new string[]{"<>value<>", BLUtils.SetCommaString(t.item_cnt_2)});
				bottomText = string.Format("{0}\n{1}\n{2}",addRewardString, day1String, dayAllString);
			}

			// The remaining-day box is updated only for bought entries. For unbought entries its
			// visibility stays as it was.
			if(isBuyed)
			{
				BLUtils.SetGameObjectActive(_monthChargeRemainDay.transform.parent.gameObject, !isFinishedMonth);
				BLUtils.SetLabelText(_monthChargeRemainDay, DataString.GetUIString("Month_Charge_BM_repeat", new string[]{"<>value<>", BLUtils.SetCommaString(p.remain_days)}));
			}

			SetTitle(info._chargeEventShopInfo.goods_text);
			
			//produtc icon info
			SetChargeEventProductIcon(info);

			BLUtils.SetGameObjectActive(_bottomItemBuyCount.gameObject, !isFinishedMonth);
			SetBottomItemInfo(bottomText);

			BLUtils.SetGameObjectActive(_cashLabel.gameObject, true);
			BLUtils.SetGameObjectActive(_cashIcon.gameObject, false);
			
			SetItemValue(info._chargeEventShopInfo.Sell_Money_Cost);
			
			// A bought entry shows sold-out and disables the BoxCollider2D so it stops taking
			// touches. That component must exist on this object, or the next line has nothing to
			// disable.
			BLUtils.SetGameObjectActive(_soldOut, isBuyed);
			
			GetComponent<BoxCollider2D>().enabled = !isBuyed;

			return info._chargeEventShopInfo.event_idx;
		}

		long SetShopEventInfo(ShopItemInfo info)
		{
			PacketModel.EventShopListInfo t = info._eventShopListInfo;
			DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(t.item_idx);
			
			int userVipLevel = QueryData._HeroInfo.GetVipLevel();

			int vipLevel = t.sell_vip_level;
			int addVipLevel = t.add_sell_vip_level;
			int sellCount = t.sell_count;
			int addSellCount = t.add_sell_count;
			int buyCount = t.buy_count;

			// The add_sell_count extra counts only once the user's VIP level reaches
			// add_sell_vip_level. With sell 5, extra 3, bought 2 and add level 3, the result is 6
			// at VIP 3 or above and 3 below it. The result can be negative.
			int remainCount = addVipLevel > userVipLevel ? sellCount - buyCount : sellCount + addSellCount - buyCount;

			int discountRate = t.discount_rate;
			int sellValue = t.sell_value;
			int originValue = t.original_value;
			
			_itemIcon.SetCommonStyle(itemHeader._item_Idx, t.item_count, eBattleModeType.Non);
			SetTitle(string.Format("{0}x{1}", itemHeader._Item_Name, t.item_count));
			
			SetTopItemInfo(BLUtils.SetCommaString(remainCount));
			SetItemValue(sellValue);

			_cashIcon.spriteName = BLUtils.GetCostTypeSpriteName((eItem_Type_Idx)t.sell_money_idx);
			
			SetBottomItemInfo(string.Empty);
			// The bottom label carries no text here and is shown only when an add VIP level above
			// 0 is set.
			BLUtils.SetGameObjectActive(_bottomItemBuyCount.gameObject, addVipLevel > 0);

			//Need Vip Level
			BLUtils.SetLabelText(_vipBuyLabel, BLUtils.SetCommaString(vipLevel));

			//3개는 covered에서 분리
			BLUtils.SetGameObjectActive(_rightSalesMark, false);
			
			//Discount Rate
			BLUtils.SetLabelText(_discountLabel, BLUtils.SetCommaString(discountRate));
			
			BLUtils.SetGameObjectActive(_leftSalesMark, discountRate > 0);
			
			//SetOrigin Value
			BLUtils.SetLabelText(_noSaleItemPriceValue, string.Format(": {0}", originValue));
			
			// The original price shows only when it is higher than the selling price.
			BLUtils.SetGameObjectActive(_noSaleItemPriceValue.gameObject, originValue > sellValue);
			
			// Sold-out also covers users below sell_vip_level, not only stock that has run out.
			BLUtils.SetGameObjectActive(_soldOut, (remainCount <= 0 || userVipLevel < vipLevel));
			
			
			return info._eventShopListInfo.event_idx;
		}

		long SetDailyChargeEventShopInfo(ShopItemInfo info)
		{
			PacketModel.EventChargeBMList t = info._chargeEventShopInfo;
			PacketModel.EventChargeBMBuyInfo p = info._chargeEventBuyInfo;

			// A missing list or buy record counts as 0, and the remaining count is floored at 0,
			// so sell 3 with 5 bought gives 0.
			int sellCount = t != null ? t.sell_count : 0;
			int buyCount = p != null ? p.buy_count : 0;
			int remainCount = (sellCount - buyCount) >= 0 ? (sellCount - buyCount) : 0;
			
			BLUtils.SetGameObjectActive(_rightSalesMark, false);
			// This hides the parent of the left sales mark together with everything under it.
			BLUtils.SetGameObjectActive(_leftSalesMark.transform.parent.gameObject, false);
			BLUtils.SetGameObjectActive(_topItemEventBuyCount.gameObject, false);

			// Convert.ToBoolean is false only for 0, so sold-out shows exactly when nothing
			// remains.
			BLUtils.SetGameObjectActive(_soldOut, !System.Convert.ToBoolean(remainCount));

			BLUtils.SetGameObjectActive(_cashLabel.transform.parent.gameObject, true);
			BLUtils.SetLabelText(_cashLabel, string.Format("{0}",t.Sell_Money_Cost));
			
			SetTitle(t.goods_text);
			
			//produtc icon info
			SetDailyChargeEventProductIcon(info);
			
			// The one-argument overload always shows _itemOriginValue, which here holds the
			// remaining count rather than a price.
			SetItemOriginValue(remainCount);

			return info._chargeEventShopInfo.event_idx;
		}

		bool IsChargeShop(eStoreCategory category)
		{
			// Cash, Gold, Stamina and Package use the charge-shop sprite instead of the item icon.
			return category == eStoreCategory.Cash ||
				category == eStoreCategory.Gold ||
				category == eStoreCategory.Stamina ||
				category == eStoreCategory.Package;
		}

		/// <summary>
		/// Exactly one of the two icons is shown. Cash and Package load Icon_Resource from the
		/// item-etc atlas, Gold and Stamina draw the item header's sprite, and every other category
		/// fills _itemIcon from itemIdx and itemCount.
		/// </summary>
		void SetProductIcon(ShopItemInfo info, int category, int itemIdx, int itemCount)
		{
			//item shop
			BLUtils.SetGameObjectActive(_itemIcon.gameObject, !IsChargeShop((eStoreCategory)category));
			BLUtils.SetGameObjectActive(_chargeShopitemIcon.gameObject, IsChargeShop((eStoreCategory)category));

			if(!IsChargeShop((eStoreCategory)category))
			{
				DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(itemIdx);
				_itemIcon.SetCommonStyle(itemHeader._item_Idx, itemCount, eBattleModeType.Non);
			}
			else
			{
				//CashShop gold package
				if(category == (int)eStoreCategory.Cash || category == (int)eStoreCategory.Package)
				{
					BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasItemEtc,_chargeShopitemIcon, info._chargeShopInfo.Icon_Resource);
				}
				else
				{
					//gold shop, stamina shop
					DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(itemIdx);
					DataForm.ItemHeader.SetItemSpr(_chargeShopitemIcon, itemHeader._item_Type_Idx, itemHeader._item_Icon_Name);
				}
			}
		}

		void SetChargeEventProductIcon(ShopItemInfo info)
		{
			PacketModel.EventChargeBMList t = info._chargeEventShopInfo;
			// An event_idx of 10 hides the item icon, and any other value fills it with the first
			// reward item. The charge sprite is always shown and receives the downloaded goods
			// image.
			bool isMonth = t != null && t.event_idx == 10;
			
			BLUtils.SetGameObjectActive(_itemIcon.gameObject, !isMonth);
			BLUtils.SetGameObjectActive(_chargeShopitemIcon.gameObject, true);

			if(!isMonth)
			{
				DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(t.item_idx_1);
				_itemIcon.SetCommonStyle(itemHeader._item_Idx, t.item_cnt_1, eBattleModeType.Non);
			}
			
			SetDownLoadTexture(info, _chargeShopitemIcon.gameObject);
		}

		void SetDailyChargeEventProductIcon(ShopItemInfo info)
		{
			// Only the item icon is filled, and the charge sprite is left as it was.
			PacketModel.EventChargeBMList t = info._chargeEventShopInfo;

			DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(t.item_idx_1);
			_itemIcon.SetCommonStyle(itemHeader._item_Idx, t.item_cnt_1, eBattleModeType.Non);
		}

		void SetEventChargeInfo(ShopItemInfo info)
		{
			PacketModel.ChargeShopList shopInfo = info._chargeShopInfo;
			PacketModel.ChargeFirstCashList chargeFirstCashList = QueryData._StoreInfo.GetChargeFirstCashList().Find(o => o.slot_no == shopInfo.Slot_Num);
			PacketModel.EventDoubleContentsInfo doubleEventInfo = QueryData._EventInfo.GetDoubleEventInfo(EventSystem.eventPopType.Charge_Double_Event);
			bool isRewarded = SingletonMono<EventController>.Instance.IsRewarded(EventSystem.eventPopType.Charge_Double_Event, shopInfo.Slot_Num);

			// At most one banner is switched on, checked in this order. First comes the
			// first-purchase bonus, while the slot has no entry in the first-cash list. Then comes
			// a double event not yet rewarded for this slot, and finally the sell bonus. Nothing
			// here switches a banner off.
			if(shopInfo.First_Sell_Bonus_Item_Value != 0 && chargeFirstCashList == null)
			{
				BLUtils.SetGameObjectActive(_eventOffset, true);
				BLUtils.SetGameObjectActive(_eventChargeInfo[0].transform.parent.gameObject, true);
				_eventChargeInfo[0].text = DataString.GetUIString("Charge_Shop_First_Sell", new string[]{"<>value<>", BLUtils.SetCommaString(shopInfo.First_Sell_Bonus_Item_Value)});
			}
			else if(doubleEventInfo != null && !isRewarded)
			{
				// The event amount is Sell_Item_Value plus what CalcMathTypeValue returns for it
				// under the event's value type and value, truncated to an int for display.
				float addValue = (shopInfo.Sell_Item_Value + StaticFunction.StatMath.CalcMathTypeValue((eMathType)doubleEventInfo.val_type_idx, shopInfo.Sell_Item_Value, doubleEventInfo.val_type_value));
				
				BLUtils.SetGameObjectActive(_eventOffset, true);
				BLUtils.SetGameObjectActive(_eventChargeInfo[1].transform.parent.gameObject, true);
				_eventChargeInfo[1].text = DataString.GetUIString("Charge_Shop_Event", new string[]{"<>value<>", BLUtils.SetCommaString((int)addValue)});
			}
			else if(shopInfo.Sell_Bonus_Item_Value != 0)
			{
				BLUtils.SetGameObjectActive(_eventOffset, true);
				BLUtils.SetGameObjectActive(_eventChargeInfo[2].transform.parent.gameObject, true);
				_eventChargeInfo[2].text = DataString.GetUIString("Charge_Shop_Bonus", new string[]{"<>value<>", BLUtils.SetCommaString(shopInfo.Sell_Bonus_Item_Value)});
			}
		}

		void SetTitle(string  str)
		{
			BLUtils.SetLabelText(_title, str);
		}

		void SetTopItemInfo(string str)
		{
			BLUtils.SetLabelText(_topItemEventBuyCount, str);
		}

		void SetBottomItemInfo(string str)
		{
			BLUtils.SetLabelText(_bottomItemBuyCount, str);
		}

		void SetItemOriginValue(int storeCategoryIdx, int discountRate, int value)
		{	
			// The original price label shows only for a non-zero discount in a category that
			// IsUseDisCountRateUI accepts, and its text is set either way.
			BLUtils.SetGameObjectActive(_itemOriginValue.gameObject, (discountRate != 0 && IsUseDisCountRateUI((eStoreCategory)storeCategoryIdx)));
			BLUtils.SetLabelText(_itemOriginValue, BLUtils.SetCommaString(value));
		}

		bool IsUseDisCountRateUI(eStoreCategory category)
		{
			// Cash is not in this list, so cash items never show an original price through the
			// three-argument overload.
			return category == eStoreCategory.Package ||
				category == eStoreCategory.PackageSub ||
				category == eStoreCategory.Gold ||
				category == eStoreCategory.Stamina;
		}

		void SetItemOriginValue(int value)
		{
			BLUtils.SetGameObjectActive(_itemOriginValue.gameObject, true);
			BLUtils.SetLabelText(_itemOriginValue, BLUtils.SetCommaString(value));
		}


		void SetItemValue(int value)
		{
			BLUtils.SetLabelText(_itemValue, BLUtils.SetCommaString(value));
		}

		void SetDiscount(int value)
		{
			// A zero rate clears the label.
			if(value == 0)
			{
				BLUtils.SetLabelText(_discountLabel, string.Empty);
				return;
			}

			BLUtils.SetLabelText(_discountLabel, BLUtils.SetSalePercentString(value));
		}

		void SetDownLoadTexture(ShopItemInfo info, GameObject obj)
		{
			// The DownLoadTextureSave already on obj is reused, and one is added only the first
			// time, so repeated calls do not stack components. The image version is passed as a
			// string.
			DownLoadTextureSave save = obj.GetComponent<DownLoadTextureSave>();
			if(save == null)
			{
				save = obj.AddComponent<DownLoadTextureSave>();
			}
			save.AutoDownLoadAndAttachTex(info._chargeEventShopInfo.goods_img, info._chargeEventShopInfo.goods_img_ver.ToString(), obj);
		}

		public ShopItemInfo GetItemInfo()
		{
			return _itemInfo;
		}
    }
}
