/*
 * Holds the client's gacha state and answers the gacha screens' questions about the chosen banner,
 * cost and rewards. The Set... methods pass a server response to Parser.SetupData, refresh member
 * data, then replace lists such as _gachaInfo, _GachaDropItem and _GachaEventInfo from the parser,
 * so SetupData must run before those getters. Normal banners read _gachaInfo slot 0 and Rare
 * banners slot 1, and the cost helpers depend on _SummonType and _SummonCount being set first.
 * Event URLs are used in two halves: banner slots up to _MaxEventIndex, and info pages read from
 * the second half.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using PacketModel;

namespace QueryForm 
{
    public class Gacha
	{
		#region gacha Setting

		public eGachaStyle _GachaStyle { get; set; }
		public eGachaType _SummonType { get; set; }
		public eGachaPriceType _PriceType { get; set; }
		public GameObject _PopGacha { get; set; }
		/// <summary>
		/// Recomputed on every read through GetBannerLastIndex, which may build _GachaEventUrlUse
		/// as a side effect; with 6 URLs in use it is 2.
		/// </summary>
		public int _MaxEventIndex { get { return GetBannerLastIndex(); } }
		public int _ChoiceEventIndex { get; set; }

		public int _SummonCount { get; set; }
		public int _SummonIndex { get; set; }
		public int _NeedPrice { get; set; }
		public long _HavePrice { get; set; }
		public bool _NextAutoOpen { get; set; }

		#endregion

		public DataForm.ItemHeader _ItemHeader;

		/// <summary> 가챠 정보 </summary>
		public List<GachaInfo> _gachaInfo = new List<GachaInfo>();

		/// <summary> 유저 노출 캐릭터 정보 </summary>
		public List<GachaExposureHeroInfo> _gachaExposureHeroInfo = new List<GachaExposureHeroInfo>();

		/// <summary> 출급 이벤트 정보 정보 </summary>
		public List<GachaEventInfo> _GachaEventInfo = new List<GachaEventInfo>();

		/// <summary> 출급 이벤트 URL 정보 </summary>
		public List<GachaEventFile> _GachaEventUrlAll = new List<GachaEventFile>();

		/// <summary> 출급 이벤트 URL 정보 </summary>
		public List<GachaEventFile> _GachaEventUrlUse = new List<GachaEventFile>();

		/// <summary> 가챠 소환 아이템 정보 </summary>
		public List<GachaDropItem> _GachaDropItem = new List<GachaDropItem>();

		/// <summary>
		/// One drop item gives Single and any other count gives Multi, zero included; GachaStyle()
		/// instead tests _SummonCount &lt;= 1, so an empty drop list reads as Single there.
		/// </summary>
		public void SetGachaStyle()
		{
			this._GachaStyle = _GachaDropItem.Count == 1 ? eGachaStyle.Single : eGachaStyle.Multi;
			this._SummonCount = _GachaDropItem.Count;
		}

		/// <summary>
		/// Adds two zeroed entries with slot_idx 1 and 2, so Normal (index 0) and Rare (index 1)
		/// lookups stay in range before server data arrives; zero free counts mean IsGachaFree
		/// returns false.
		/// </summary>
		void SetNullData()
		{
			for (int i = 0; i < 2; i++) {
				GachaInfo data = new GachaInfo ();
				data.slot_idx = i + 1;
				data.ticket_count = 0;
				data.remain_decision_count = 0;
				data.remain_acc_reward_count = 0;
				data.remain_acc_reward_count = 0;
				data.remain_free_count = 0;
				data.last_free_update_time = 0;

				this._gachaInfo.Add (data);
			}
		}

		/// <summary>
		/// Clearing the used list makes GetGachaEventUrlDataCount rebuild it from the new full list
		/// on its next call.
		/// </summary>
		void SetGachaEventUrlData()
		{
			this._GachaEventUrlAll.Clear ();
			this._GachaEventUrlUse.Clear ();

			this._GachaEventUrlAll = Parser.GetGachaEventFile ();
		}
		#region getData
		public void SetGachaList(string data)
		{
			Parser.SetupData(data);

			QueryData._HeroInfo.UpdateMemberInfo(null, 0);

			this._gachaInfo = Parser.GetGachaInfo();
			this._gachaExposureHeroInfo = Parser.GachaExposureHeroInfo();
		}

		/// <summary>
		/// Items and heroes are applied before the drops are read, and SetGachaStyle runs last so
		/// _SummonCount matches the number of drops received.
		/// </summary>
		public void SetGachaReward(string data)
		{
			Parser.SetupData(data);

			QueryData._HeroInfo.UpdateMemberInfo(null, 0);

			// 응답 아이템 정보
			QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);

			// 영웅, 장비, 스킬 인포 업데이트
			QueryData._HeroInfo.AddHeroInfoDataList(Parser.GetMemberHeroInfoList(), Parser.GetHeroEquipList(), Parser.GetHeroSkillList());

			this._GachaDropItem = Parser.GetGachaReward();
			this._gachaInfo = Parser.GetGachaInfo();

			SetGachaStyle();
        }

        /// <summary>
        /// Unlike SetGachaReward, this leaves _gachaInfo and the item and hero lists as they were
        /// and refreshes the simple mission and spend ranking event data instead.
        /// </summary>
        public void SetEventGachaReward(string data)
        {
            Parser.SetupData(data);

            QueryData._HeroInfo.UpdateMemberInfo(null, 0);

            // 간편 미션 이벤트 정보 셋팅
            QueryData._EventInfo.SetEventSimpleMissionData();

            // 소비 랭킹 이벤트 내 순위 정보 셋팅
            QueryData._EventInfo.SetEventSpendMyRankData();
            // 소비 랭킹 대회 전체 순위 정보 셋팅
            QueryData._EventInfo.SetEventSpendRankList();
            

            this._GachaDropItem = Parser.GetGachaReward();

            SetGachaStyle();
        }

		public void SetGachaEventData(string data)
		{
			Parser.SetupData(data);

			QueryData._HeroInfo.UpdateMemberInfo(null, 0);

			SetGachaEventUrlData ();
			this._GachaEventInfo = Parser.GetGachaEventInfo ();
		}

		#region get infomation used in header
		/// <summary>
		/// Placeholders are added only when the list is empty; an index past Count still throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public GachaInfo GetGachaData(int idx)
		{
			if(this._gachaInfo.Count == 0)
			{
				SetNullData();
			}
			return this._gachaInfo [idx];
		}

		public GachaEventInfo GetGachaEventData(int idx)
		{
			return this._GachaEventInfo [idx];
		}

		public GachaEventFile GetGachaEventUrlData(int eventUrl_idx)
		{
			return this._GachaEventUrlUse [eventUrl_idx];
		}

		public GachaDropItem GetGachaRewardData(int idx)
		{
			return this._GachaDropItem [idx];
		}
		#endregion
		#endregion

		#region Getting Data on Selected Gacha

		public eGachaStyle GachaStyle()
		{
			return this._SummonCount <= 1 ? eGachaStyle.Single : eGachaStyle.Multi;
		}

		/// <summary>
		/// A non-zero change_item_index marks a drop that also carries a replacement item, read by
		/// RewardChangeItemIndex and RewardChangeItemCount.
		/// </summary>
		public bool IsChangeItem(int idx)
		{
			return GetGachaRewardData (idx).change_item_index != 0;
		}

		public bool IsGachaMulti()
		{
			return GachaStyle () == eGachaStyle.Multi;
		}

		/// <summary> 가챠 설명. 사용 재화에 따라서 정보가 달라진다. </summary>
		public string GetSummonPopupInfo()
		{
			// The string key depends on _PriceType: Gold and Gem ignore rarity, while Ticket and
			// Free choose by isRare. <>Value1<> takes the formatted price and <>Value2<> the
			// summon count, free texts take neither, and any other price type returns an empty
			// string.
			string cost = BLUtils.SetCommaString(this._NeedPrice);
			string cnt = this._SummonCount.ToString();

			bool isRare = this._SummonType == eGachaType.Rare;

			switch (this._PriceType)
			{
				case eGachaPriceType.Gold:
					return DataString.GetUIString("Gacha_Normal_10_PopUp_Info", "<>Value1<>", cost, "<>Value2<>", cnt );
				case eGachaPriceType.Gem:
					return DataString.GetUIString("Gacha_High_10_PopUp_Info", "<>Value1<>", cost, "<>Value2<>", cnt );
				case eGachaPriceType.Ticket:
					return isRare ? DataString.GetUIString("Gacha_High_Ticket_10_PopUp_Info", "<>Value1<>", cost, "<>Value2<>", cnt ) : DataString.GetUIString("Gacha_Normal_Ticket_10_PopUp_Info", "<>Value1<>", cost, "<>Value2<>", cnt );
				case eGachaPriceType.Free:
					return isRare ? DataString.GetUIString("Gacha_High_Free_PopUp_Info") : DataString.GetUIString("Gacha_Normal_Free_PopUp_Info");
			}

			return string.Empty;
		}

		/// <summary>
		/// Checks run in priority order: free, then ticket, then currency. The free and ticket
		/// checks read _SummonType, not gachaType; gachaType only chooses Gold for Normal and Gem
		/// for every other type, Event included.
		/// </summary>
		public void SetPriceType(eGachaType gachaType)
		{
			if (IsGachaFree ()) {	
				_PriceType = eGachaPriceType.Free;
			} else if (IsGachaTicket ()) {
				_PriceType = eGachaPriceType.Ticket;
			} else {
				_PriceType = (gachaType == eGachaType.Normal) ? eGachaPriceType.Gold : eGachaPriceType.Gem;
			}
		}

		/// <summary> 냉정한 선택 남은 횟수가 있는지 확인한다. 이벤트 가챠는 해당 없음. </summary>
		public bool IsGachaDecision(eGachaType gachaType)
		{
			// Event banners are ruled out first, so their decision count is never read.
			if ( gachaType == eGachaType.Event ) return false;

			return RemainDecisionCount(gachaType) > 0;
		}

		public bool IsGachaFree()
		{
			// A multi summon is never free; a single one is free when free draws remain and the
			// refresh time has run out (zero or less).
			if (IsGachaMulti()) {
				return false;
			}
			return HaveFreeCount (this._SummonType) != 0 && GachaFreeRefreshTime (this._SummonType) <= 0;
		}

		public bool IsGachaTicket()
		{
			// Only single summons can use tickets; with 3 tickets held and a table cost of 1, this
			// returns true.
			if (IsGachaMulti () || HaveTicketCount (this._SummonType) == 0) {
				return false;
			}

			return HaveTicketCount (this._SummonType) >= NeedTicketCount (_SummonType, this.GachaStyle ());
		}

		public int SendTicketCount()
		{
			// Returns the ticket count to send under the same test as IsGachaTicket, and 0 when
			// tickets do not apply.
			if (IsGachaMulti () || HaveTicketCount (this._SummonType) == 0) {
				return 0;
			}

			return HaveTicketCount (this._SummonType) < NeedTicketCount (_SummonType, this.GachaStyle ()) ? 0 : NeedTicketCount (_SummonType, this.GachaStyle ());
		}

        public int UseNeedPriceCount()
        {
			// Uses the same free, ticket, currency order as SetPriceType, so the number matches
			// the shown price type.
			if (IsGachaFree ()) {
				return 0;
			} else {
				if (IsGachaTicket ()) {
					return NeedTicketCount (this._SummonType, this.GachaStyle ());
				} else {
					return NeedSellCost (this._SummonType, this.GachaStyle ());
				}
			}
        }

        public long UseHavePriceCount()
        {
			if (IsGachaFree ()) {
				return 0;
			} else {
				if (IsGachaTicket ()) {
					return HaveTicketCount (this._SummonType);
				} else {
					// Normal pays in gold; every other summon type reads the gem balance.
					return this._SummonType == eGachaType.Normal ? QueryData._HeroInfo._MemberInfo.gold : QueryData._HeroInfo._MemberInfo.gem;
				}
			}
        }

		#region eGachaType 라고 했지만 사실상 배너 타입이구나
		/// <summary> 0 일반, 1 희귀 배너 별로 무료 가챠를 몇번 돌릴 수 있는지 보여준다. </summary>
		public int HaveFreeCount(eGachaType gachaType)
		{
			switch (gachaType)
			{
				case eGachaType.Normal: return GetGachaData(0).remain_free_count;
				case eGachaType.Rare: return GetGachaData(1).remain_free_count;
			}
			return 0;
		}

		/// <summary> 해당 가챠 슬롯(일반, 특수, 이벤트 구분)의 티켓 수량 </summary>
		public int HaveTicketCount(eGachaType gachaType)
		{
			// Normal tickets are item 1000001 and every other type looks up 1000002, but only
			// Normal and Rare return the held count; other types get 0.
			int ticketIndex = gachaType == eGachaType.Normal ? 1000001 : 1000002;		//일반 1000001 특수 1000002
            SubItemInfo item = QueryData._HeroInfo.GetItemData(ticketIndex);
            switch (gachaType)
			{
				case eGachaType.Normal:
				case eGachaType.Rare:
					return item != null ? item.item_count : 0;
			}
			return 0;
		}

		public int NeedTicketCount(eGachaType gachaType, eGachaStyle gachaStyle)
		{
			switch (gachaType)
			{
				// Ticket cost comes from the GachaBaseInfo row for the style; Event and other
				// types need no tickets and return 0.
				case eGachaType.Normal: return GameData.GetTable<DataTable.GachaBaseInfo>().GetBaseNormalData(gachaStyle).Ticket_Value;
				case eGachaType.Rare: return GameData.GetTable<DataTable.GachaBaseInfo>().GetBaseRareData(gachaStyle).Ticket_Value;
			}
			return 0;
		}

		/// <summary> 가챠에 사용되는 비용. 가챠 종류별 테이블에서 가져온다. </summary>
		public int NeedSellCost(eGachaType gachaType, eGachaStyle gachaStyle)
		{
			switch (gachaType)
			{
				case eGachaType.Normal: return GameData.GetTable<DataTable.GachaBaseInfo>().GetBaseNormalData(gachaStyle).Sell_Cost;
				case eGachaType.Rare: return GameData.GetTable<DataTable.GachaBaseInfo>().GetBaseRareData(gachaStyle).Sell_Cost;
				// Event and SimpleMission costs come from GachaEventBaseInfo, not GachaBaseInfo.
				case eGachaType.Event: return GameData.GetTable<DataTable.GachaEventBaseInfo>().GetBaseEventData(gachaStyle).Sell_Cost;
				case eGachaType.SimpleMission: return GameData.GetTable<DataTable.GachaEventBaseInfo>().GetBaseSimpleMissionGachaData(gachaStyle).Sell_Cost;
			}
			return 0;
		}

		/// <summary> 무료뽑기까지 남은 시간(초) </summary>
		public int GachaFreeRefreshTime(eGachaType gachaType)
		{
			// last_free_update_time is in Unix seconds; elapsed time since then, in local time, is
			// subtracted from the table's refresh interval. With an interval of 86400 and 90000
			// seconds elapsed, the result is -3600, so a free draw is ready. The int cast drops
			// fractions. Rare uses the same formula on slot 1.
			int time = 0;
			switch (gachaType)
			{
				case eGachaType.Normal:
					System.DateTime now = System.DateTime.Now;
					DateTime utcDate = BLUtils.GetUnixStartDateTime ();
					DateTime utcStartTime = utcDate.AddSeconds (GetGachaData (0).last_free_update_time);
					TimeSpan futureTime = now - utcStartTime.ToLocalTime ();
					time = (int)futureTime.TotalSeconds;
					return GameData.GetTable<DataTable.GachaBaseInfo>().GetBaseNormalData(eGachaStyle.Single).Refresh_Free_Gacha_Time - time;
				case eGachaType.Rare:
					time = (int)((System.DateTime.Now - BLUtils.GetUnixStartDateTime().AddSeconds(GetGachaData(1).last_free_update_time).ToLocalTime()).TotalSeconds);
					return GameData.GetTable<DataTable.GachaBaseInfo>().GetBaseRareData(eGachaStyle.Single).Refresh_Free_Gacha_Time - time;
			}
			return 0;
		}
		#endregion

		#endregion

		#region 소비 아이템 개수 반한 
		/// <summary> 무료 뽑기 부터 명예의 증표 까지의 남은 개수 반환임 </summary>
		///		해당 소비 재화 종류에 따라서 다른 게터를 호출하는 것 뿐
		public int RemainAccumulateRewardCount(eGachaType gachaType)
		{
			switch (gachaType)
			{
				case eGachaType.Normal: return GetGachaData(0).remain_acc_reward_count;
				case eGachaType.Rare: return GetGachaData(1).remain_acc_reward_count;
			}
			return 0;
		}

		/// <summary> 냉정한 선택 남은 횟수 </summary>
		public int RemainDecisionCount(eGachaType gachaType)
		{
			switch (gachaType)
			{
				case eGachaType.Normal: return GetGachaData(0).remain_decision_count;
				case eGachaType.Rare: return GetGachaData(1).remain_decision_count;
			}

			return 0;
		}
		#endregion

		#region Gacha Reward Data

		public int RewardChangeItemIndex(int idx)
        {
			return GetGachaRewardData(idx).change_item_index;
        }

		public int RewardItemIndex(int idx)
		{
			return GetGachaRewardData (idx).item_index;
		}

        public int RewardChangeItemCount(int idx)
        {
			return GetGachaRewardData(idx).change_item_count;
        }

		public int RewardItemCount(int idx)
		{
			return GetGachaRewardData (idx).item_count;
		}

		public void AddRewardItemIndex(GachaDropItem item)
        {
			// Because the list is cleared first, the Contains check always fails and the list ends
			// holding only this item; _SummonCount is not updated here.
			this._GachaDropItem.Clear();

			if (!this._GachaDropItem.Contains(item))
            {
				this._GachaDropItem.Add(item);
            }
        }
		#endregion

		#region UI Handling Processing

		/// <summary> 일반 또는 희귀 무료 뽑기가 가능한지 확인한다. </summary>
		public bool IsGetNewGacha()
		{
			// Applies IsGachaFree's per-banner test to both banners regardless of _SummonType or
			// multi style, which makes it suitable for a "free draw available" badge.
			return (this.HaveFreeCount (eGachaType.Normal) != 0 && this.GachaFreeRefreshTime (eGachaType.Normal) <= 0)
				|| (this.HaveFreeCount (eGachaType.Rare) != 0 && this.GachaFreeRefreshTime (eGachaType.Rare) <= 0);
		}

        /// <summary> 뽑기 오픈 여부. HeroInfo 입장에서 검사하고 있음. </summary>
		public bool IsGachaOpen()
		{
			// Gacha opens once member level reaches the content open level for Gacha_Box_Enter.
			return (QueryData._HeroInfo._MemberInfo.level >= BLUtils.GetContentOpenLevel(eBattleModeType.Gacha_Box_Enter));
		}

		public int GetGachaEventUrlDataCount()
		{
			// Built lazily only while empty. If no event base is in use, the list stays empty and
			// is rebuilt on every call.
			if (this._GachaEventUrlUse.Count == 0) {
				int b = 0;
				DataTable.GachaEventBase eventTable = GameData.GetTable<DataTable.GachaEventBase> ();
				int eventCount = eventTable.GetEventBaseCount ();

				// b cycles from 0 to eventCount - 1 alongside i, so each URL is kept when event
				// base b is in use. With 3 bases and 6 URLs where base 1 is unused, URLs 1 and 4
				// are dropped, leaving 4.
				for (int i = 0; i < this._GachaEventUrlAll.Count; i++) {
					if (eventTable.IsUseEventBase (b)) {
						this._GachaEventUrlUse.Add (_GachaEventUrlAll [i]);
					}

					if (b == eventCount - 1) {
						b = 0;
					} else {
						b++;
					}
				}
			}

			return this._GachaEventUrlUse.Count;
		}

		public int GetBannerLastIndex()
		{
			// Half the used URLs are banner slots, so 4 URLs give last index 1 and an empty list
			// gives -1.
			return this.GetGachaEventUrlDataCount () / 2 - 1;
		}

		/// <summary> 정보 탭 URL의 버전 </summary>
		public int GetInfoUrlVersion(int idx)
		{
			// Info entries follow the banner half, so with 4 URLs idx 1 reads entry 3.
			return GetGachaEventUrlData(idx + this.GetGachaEventUrlDataCount () / 2).version;
		}

		public string GetInfoUrl(int idx)
		{
			return GetGachaEventUrlData(idx + this.GetGachaEventUrlDataCount () / 2).file_url;
		}
		#endregion
	}
}
