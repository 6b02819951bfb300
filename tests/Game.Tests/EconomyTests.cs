using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Network;
using Xunit;
using Server = GameServer.Server;

// The items-and-economy jobs (inventory, store, purchase, tickets, VIP, gacha, mail, attendance, quests, events)
// against the server stand-in on 127.0.0.1, for a logged-in player.
[Collection("GameData tables")]
public class EconomyTests : ServerTestBase
{
	/// <summary>
	/// Item indexes of the two rows the constructor puts in the etc-material table. Tests use them
	/// in ItemInfo, drop, mail and reward rows so the game finds a header for each item, of type
	/// Hero_Exp_Potion or Box_Random.
	/// </summary>
	const int Potion = 1000001, RandomBox = 1000002;

	public EconomyTests()
	{
		LogIn();
		// The tables these jobs read (the bundled ones are empty); the item headers come from one potion and one random box.
		var items = new Model.Item_Etc_Material_TableList { DataList = new List<Model.Item_Etc_Material_Table> {
			new Model.Item_Etc_Material_Table { Item_Idx = Potion, Item_Type_Idx = (int)eItem_Type_Idx.Hero_Exp_Potion, Item_Icon_Name = "" },
			new Model.Item_Etc_Material_Table { Item_Idx = RandomBox, Item_Type_Idx = (int)eItem_Type_Idx.Box_Random, Item_Icon_Name = "" } } };
		// Empties every table first, so nothing a previous test loaded into GameData stays; only
		// the names listed below are loaded again here.
		GameData._Instance.ClearAllTable();
		// The quest checks that follow every money change look in the quest tab: the game's table always has daily quests.
		WithTable("Item_Etc_Material_Table", items, () => WithTable("Quest_Base", Quests(eQuestClearType.Daily_Friend_Point), () =>
		{
			// These are loader names, which can differ from the file names written:
			// ItemEtcMaterial reads the Item_Etc_Material_Table file. The loop runs inside both
			// WithTable calls, so both written files exist while it runs and are deleted right
			// after it.
			foreach (string table in new[] { "ItemEtcMaterial", "ItemAccGearBase", "CrestBase", "Jewel_Base_Table", "Quest_Clear_Type", "Quest_Base", "Connect_Time_Reward", "Chat_Notice_Table", "Balance", "Tutorial_Base" })
				GameData._Instance.LoadTable(table);
		}));
	}

	// Runs load with the rows as the table's data file, as the patch leaves it (the folder is shared: the file goes again).
	static void WithTable<T>(string name, T rows, Action load)
	{
		// The file lives only for the length of load; nested WithTable calls keep every outer file
		// until the innermost load is done.
		string file = TableTests.WriteTable(name, rows);
		// The delete sits in finally, so a load that throws still removes the file rather than
		// leaving it in the shared folder for later tests.
		try { load(); }
		finally { File.Delete(file); }
	}

	/// <summary>
	/// Each items entry is one ItemInfo row of item index and new count. With none given, the reply
	/// holds only the MemberInfo row.
	/// </summary>
	static JsonObject MemberReply(long gold, int gem, params string[][] items)
	{
		JsonObject reply = Server.Rows("MemberInfo", Member(gold, gem));
		return items.Length == 0 ? reply : Server.AddRows(reply, "ItemInfo", items);
	}

	// Inventory and packages ------------------------------------------------------------------

	[Fact]
	public void InventoryInfoFillsTheItemBag()
	{
		Reply("InventoryInfo", MemberReply(100, 5, new[] { Potion.ToString(), "3" }));
		Call(done => ServerControl._RealServer.InventoryInfo(done));

		// The count is the reply's 3, and the item type comes from the constructor's row for
		// Potion, which shows the header was looked up.
		Assert.Equal(3, QueryData._HeroInfo.GetItemData(Potion).item_count);
		Assert.Equal(eItem_Type_Idx.Hero_Exp_Potion, QueryData._HeroInfo.GetItemData(Potion)._itemHeader._item_Type_Idx);
	}

	[Fact]
	public void ItemSellSendsTheCountAndTakesTheNewTotalAndGold()
	{
		QueryData._HeroInfo.UpdateItem(Potion, 3);
		Reply("ShopItemSell", MemberReply(120, 5, new[] { Potion.ToString(), "1" }));
		Call(done => ServerControl._RealServer.ShopItemSell(Potion, 2, (int)eItem_Type_Idx.Hero_Exp_Potion, done));

		// The request carries the 2 sold. The count kept below is the reply's 1 and the gold is
		// the reply's 120.
		Assert.Equal(2, (int)Sent("ShopItemSell")["item_count"]);
		Assert.Equal(1, QueryData._HeroInfo.GetItemData(Potion).item_count);
		Assert.Equal(120, QueryData._HeroInfo._MemberInfo.gold);
	}

	[Fact]
	public void RandomBoxOpenKeepsTheRewardsAndUsesTheBox()
	{
		QueryData._HeroInfo.UpdateItem(RandomBox, 1);
		// The box comes back in ItemInfo with count 0, and OpenBoxRewardItemList holds one reward
		// row of four potions.
		JsonObject reply = Server.AddRows(MemberReply(100, 5, new[] { RandomBox.ToString(), "0" }), "OpenBoxRewardItemList", new[] { Potion.ToString(), "4", "0", "0" });
		Reply("ItemRandomBoxOpen", reply);
		Call(done => ServerControl._RealServer.ItemRandomBoxOpen(RandomBox, 1, done));

		Assert.Equal(RandomBox, (int)Sent("ItemRandomBoxOpen")["item_index"]);
		// Rewards go into the package dictionary, which is separate from the item bag.
		Assert.Equal(4, QueryData._HeroInfo.GetPackageItemDic()[Potion].item_count);
		// The box at count 0 leaves the item bag with no entry for it.
		Assert.Null(QueryData._HeroInfo.GetItemData(RandomBox));
	}

	// Store -----------------------------------------------------------------------------------

	[Fact]
	public void ShopListKeepsTheSlotsOfEachCategoryAndTheRefreshCounts()
	{
		// Two MemberShopList rows: one in the General category at slot 1, the other in category 99
		// at slot 2. The refresh-count row holds 2 free and 7 cash refreshes, read back below in
		// that order.
		JsonObject reply = Server.AddRows(Server.AddRows(MemberReply(100, 5), "MemberShopList",
			new[] { ((int)eStoreCategory.General).ToString(), "1", Potion.ToString(), "1", "1", "30", "0", "30", "1", "1", "0", "0" },
			new[] { "99", "2", Potion.ToString(), "1", "1", "30", "0", "30", "1", "1", "0", "0" }),
			"MmeberShopRefreshCount", new[] { "2", "7" });
		Reply("ShopList", reply);
		Call(done => ServerControl._RealServer.ShopDefaultList((int)eStoreCategory.General, done));

		Assert.Equal((int)eStoreCategory.General, (int)Sent("ShopList")["category_type"]);
		// Single shows the category-99 row stays out of the General list.
		Assert.Equal(1, QueryData._StoreInfo.GetShopList(eStoreCategory.General).Single().slot_idx);
		Assert.Equal(2, QueryData._StoreInfo.GetFreeRefreshCount());
		Assert.Equal(7, QueryData._StoreInfo.GetCashRefreshCount());
	}

	[Fact]
	public void ShopMakeBuySendsTheSlotAndAddsTheItem()
	{
		Reply("ShopMakeBuy", MemberReply(70, 5, new[] { Potion.ToString(), "1" }));
		Call(done => ServerControl._RealServer.ShopMakeBuy((int)eStoreCategory.General, 3, Potion, done));

		Assert.Equal(3, (int)Sent("ShopMakeBuy")["slot_idx"]);
		Assert.Equal(Potion, (int)Sent("ShopMakeBuy")["item_idx"]);
		Assert.Equal(1, QueryData._HeroInfo.GetItemData(Potion).item_count);
		Assert.Equal(70, QueryData._HeroInfo._MemberInfo.gold);
	}

	[Fact]
	public void TopMenuAddGoldOnTheRuneScreenWithNoSlateChangesAsksForTheGoldStore()
	{
		Reply("ShopList", MemberReply(100, 5));
		// The rune screen open, its one slate as it was loaded.
		UIPopSlate slateScreen = Screen<UIPopSlate>();
		// BtnAddGold is expected to ask for the gold store only when the rune screen is on the
		// popup stack and its slates are as loaded. The single SlateModel stands for that
		// unchanged slate.
		slateScreen._currentModeType = eBattleModeType.Rune_Main;
		UIPopUpStack.AddPopup(slateScreen);
		SlateArrangeMent arrangement = Screen<SlateArrangeMent>();
		arrangement._slates = new List<SlateModel> { Screen<SlateModel>() };
		UITopMenuController topMenu = Screen<UITopMenuController>();

		topMenu.BtnAddGold();
		Pump(() => _server.Log.Any(line => line.StartsWith("POST ShopList ")));

		// The category sent is Gold, not the General category the other store tests use.
		Assert.Equal((int)eStoreCategory.Gold, (int)Sent("ShopList")["category_type"]);
	}

	// Real-money purchase ---------------------------------------------------------------------

	// The store's cash goods (ShopAllList) become the products of the store stand-in.
	void InitializeStore()
	{
		// One ChargeShopList row whose product id gems_60 is the one Pay asks for in the purchase
		// tests.
		Reply("ShopAllList", Server.Rows("ChargeShopList", new[] { "1", "60", "0", "0", "1", "1", "0", "0", "", "gems", "gid", "1", "gems", "1", "gems_60", "", "0" }));
		string init = null;
		Singleton<SDKManager>._Instance.InitializeProduct(result => init = result);
		// InitializeProduct answers through its callback, so frames run until init is filled. IsOk
		// means the product was set up.
		Pump(() => init != null);
		Assert.Equal("IsOk", init);
	}

	[Fact]
	public void UnpaidPurchaseSendsNoReceiptAndGrantsNothing()
	{
		InitializeStore();
		string done = null;
		// As UIPopStore.ChargeShopItemClick: pay, then report the purchase to the server.
		Singleton<SDKManager>._Instance.Pay(o => Singleton<SDKManager>._Instance.UpdatePayData(s => done = s), "gems_60", 0, 0);
		Pump(() => done != null);

		// An unpaid purchase ends with an empty result, PayState 0, no receipt request of either
		// kind, and the gems still at 5.
		Assert.Equal("", done);
		Assert.Equal(0, SingletonMono<SDKIAPModule>._Instance.PayState);
		Assert.DoesNotContain(_server.Log, line => line.StartsWith("POST BuyCashGoogle") || line.StartsWith("POST BuyCashCheck"));
		Assert.Equal(5, QueryData._HeroInfo._MemberInfo.gem);
	}

	[Fact]
	public void PaidPurchaseSendsTheStoreReceiptToTheServerAndThePollTakesTheGemsOnceTheServerHoldsTheReceipt()
	{
		InitializeStore();
		// Logged in through the SDK, and paid by the test's own call: the store's receipt and the plug-in's payment
		// callback (its game id and transaction, which the poll asks about).
		Singleton<SDKManager>._Instance.InitSDK();
		// The plug-in object is found by name and driven by SendMessage, as the native side would
		// call it. LoginCallback gives game id gf-77; MycardCallback gives transaction tx-9, which
		// the check later sends as order_id.
		UnityEngine.GameObject sdk = UnityEngine.GameObject.Find("GFGameObject");
		sdk.SendMessage("LoginCallback", "{\"G_GameId\":\"gf-77\",\"G_AcceptToken\":\"t\"}");
		sdk.SendMessage("MycardCallback", "{\"Paykind\":\"card\",\"GameId\":\"gf-77\",\"TransationId\":\"tx-9\",\"item\":\"gems_60\",\"price\":60}");
		// The fake store hands out this receipt on the next purchase, and BuyCashGoogle must send
		// it unchanged.
		UnityEngine.Purchasing.FakeStore.NextPurchaseReceipt = "receipt-1";
		Reply("BuyCashGoogle", MemberReply(100, 5));
		// The server's first check holds no receipt yet.
		int checks = 0;
		// The first check answers with no ReceiptInfo, so the game has to ask again. The second
		// holds receipt o1 for gems_60 and a member row with 65 gems.
		_server.Functions["BuyCashCheck"] = request => ++checks == 1 ? MemberReply(100, 5) : Server.AddRows(MemberReply(100, 65), "ReceiptInfo", new[] { "o1", "gems_60" });
		string done = null;
		Singleton<SDKManager>._Instance.Pay(o => Singleton<SDKManager>._Instance.UpdatePayData(s => done = s), "gems_60", 0, 0);
		Pump(() => done != null);

		Assert.Equal("receipt-1", (string)Sent("BuyCashGoogle")["receipt"]);
		Assert.Equal("tx-9", (string)Sent("BuyCashCheck")["order_id"]);
		// Exactly two checks ran before the result came back: the poll went on after the empty
		// answer and ended at the one holding the receipt.
		Assert.Equal(2, checks);
		// 65 is the 5 gems from before plus the product's 60, as set by the second check's member
		// row.
		Assert.Equal(65, QueryData._HeroInfo._MemberInfo.gem);
	}

	[Fact]
	public void MonthSubscriptionChargeListSendsTheMarketAndKeepsTheOffers()
	{
		Reply("MonthSubscriptionChargeList", Server.Rows("ChargeShopMonthlyList", MonthlyRow()));
		Call(done => ServerControl._RealServer.MonthSubscriptionChargeList(done));

		// market_type is whatever PlatformManager reports on this platform, so the expected value
		// is read from it rather than fixed.
		Assert.Equal((int)Singleton<PlatformManager>._Instance.GetMarketType(), (int)Sent("MonthSubscriptionChargeList")["market_type"]);
		Assert.Single(QueryData._StoreInfo.GetMonthlyChargeShopList());
	}

	// Gold, stamina, arena and dungeon tickets --------------------------------------------------

	[Fact]
	public void GoldChargeKeepsTheDropsAndTheNewGold()
	{
		Reply("BuyGold", Server.AddRows(MemberReply(100, 5), "DropChargeGoldList", new[] { "500", "2", "1" }));
		Call(done => ServerControl._RealServer.ShopGoldCharge(1, done));

		// charge_count is the 1 passed to ShopGoldCharge.
		Assert.Equal(1, (int)Sent("BuyGold")["charge_count"]);
		// The first field of the DropChargeGoldList row, 500, is the gold value the kept result
		// holds.
		Assert.Equal(500, QueryData._StoreInfo.GetGoldChargeResult().Single().gold_vlaue);
	}

	[Fact]
	public void StaminaCountdownGoesOnAfterAResumeThatFoundPointsRecovered()
	{
		// A point a second up to 60 (team level 10, no VIP bonus); 50 points, the last update now.
		var levels = new Model.Team_Exp_InfoList { DataList = new List<Model.Team_Exp_Info> { new Model.Team_Exp_Info { Team_Level = 10, Stamina_Token_Max = 60 } } };
		// A Vip_Table row left at its defaults, so VIP adds nothing to the stamina maximum.
		var vip = new Model.Vip_TableList { DataList = new List<Model.Vip_Table> { new Model.Vip_Table() } };
		var balance = new Model.Balance_TableList { DataList = new List<Model.Balance_Table> {
			new Model.Balance_Table { ValueKey = DataForm.Balance.Stamina_Recovery_Time, Value = 1, CF_Text = "" },
			new Model.Balance_Table { ValueKey = DataForm.Balance.Team_MaxLevel, Value = 99, CF_Text = "" } } };
		WithTable("Team_Exp_Info", levels, () => WithTable("Vip_Table", vip, () => WithTable("Balance_Table", balance, () =>
		{
			GameData._Instance.LoadTable("ExpTeam");
			GameData._Instance.LoadTable("Vip");
			GameData.GetTable<DataTable.Balance>().Reset();
		})));
		// With the last update now and one point a second, the 1.5 s pause below should bring the
		// 50 points to at least 51.
		QueryData._HeroInfo._MemberInfo.LastUpdateStaminaTS = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		SingletonMono<SceneLoader>.Instance.SetTargetScene(eBLSceneName.main_lobby);
		// The UI_Manager prefab's stamina tooltip (hidden), which the resume closes if it is open.
		UIManager._Instance._staminaTooltip = new StaminaTooltip { _objStaminaToolTip = new UnityEngine.GameObject("StaminaToolTip") };
		UIManager._Instance._staminaTooltip._objStaminaToolTip.SetActive(false);
		UITopMenuController topMenu = Screen<UITopMenuController>();

		// The app paused for a second and a half: the resume counts the points recovered meanwhile.
		topMenu.SendMessage("OnApplicationPause", true);
		// A real sleep, since the resume works from wall-clock time. 1.5 s covers at least one
		// whole recovery second.
		System.Threading.Thread.Sleep(1500);
		topMenu.SendMessage("OnApplicationPause", false);
		int resumed = QueryData._HeroInfo._MemberInfo.stamina;
		Assert.True(resumed > 50);

		// Passes only if stamina keeps rising past the resumed value as frames run, which shows
		// the countdown restarted after the resume.
		Pump(() => QueryData._HeroInfo._MemberInfo.stamina > resumed);
	}

	[Fact]
	public void HeroDungeonBuyPopupSendsTheStageAndHeroKeepsTheVipCountAndClosesItselfOnly()
	{
		var vip = new Model.Vip_TableList { DataList = new List<Model.Vip_Table> { new Model.Vip_Table() } };
		// Stage 3's hero is 10001, the hero the purchase counts below.
		var dungeon = new Model.Hero_Dungeon_BaseList { DataList = new List<Model.Hero_Dungeon_Base> { new Model.Hero_Dungeon_Base { Stage_Idx = 3, Hero_Idx = 10001 } } };
		WithTable("Vip_Table", vip, () => WithTable("Hero_Dungeon_Base", dungeon, () =>
		{
			foreach (string table in new[] { "Vip", "Hero_Dungeon_Base", "CumulativeSellItemPrice" })
				GameData._Instance.LoadTable(table);
		}));
		// A HeroDungeonVipCount row for hero 10001 with one purchase, read back as the spend
		// count.
		Reply("HeroDungeonBuy", Server.AddRows(MemberReply(100, 5), "HeroDungeonVipCount", new[] { "10001", "1" }));
		Reply("StageList", MemberReply(100, 5));
		// The stage info is open; its start (no plays left) opens the buy popup over it.
		UIPopStageInfo stageInfo = Screen<UIPopStageInfo>();
		// The stage info is created first so the test can check that closing the buy popup leaves
		// it open.
		stageInfo.Create();
		bool bought = false;
		// CheckBuyHeroDungeonEnter opens the buy popup. Click_Ok sends HeroDungeonBuy, and the
		// callback sets bought once the reply is handled.
		BLUtils.CheckBuyHeroDungeonEnter(3, (eUnitName)10001, () => bought = true);
		UnityEngine.Object.FindObjectOfType<UIPopHeroDungeonBuy>().Click_Ok();
		Pump(() => bought);
		// One more frame so the popup's close has taken effect before the asserts look for it.
		UnityEngine.FrameLoop.Step();

		Assert.Equal(3, (int)Sent("HeroDungeonBuy")["stage_idx"]);
		Assert.Equal(1, QueryData._HeroInfo.GetHeroDungeonSpendCount((eUnitName)10001));
		Assert.Null(UnityEngine.Object.FindObjectOfType<UIPopHeroDungeonBuy>());
		Assert.True(stageInfo != null && stageInfo.gameObject.activeSelf);
	}

	// VIP ---------------------------------------------------------------------------------------

	[Fact]
	public void VipInfoShowsAnUnclaimedRewardUpToTheVipLevel()
	{
		// VIP level 2 and three VipRewardInfo rows for levels 1 to 3 that differ only in their
		// second field. All three are kept, and at least one counts as an unclaimed reward.
		JsonObject reply = Server.AddRows(Server.Rows("MemberInfo", Member(100, 5, vipLevel: 2)), "VipRewardInfo", new[] { "1", "1", "0" }, new[] { "2", "0", "0" }, new[] { "3", "0", "0" });
		Reply("VipInfo", reply);
		Call(done => ServerControl._RealServer.VipInfo(done));

		Assert.Equal(3, QueryData._Vip._VipRewardInfo.Count);
		Assert.True(QueryData._Vip.IsExistReward());
	}

	[Fact]
	public void VipTierRewardsAreTheRowsSetRewardsOnly()
	{
		// Only the first reward pair is set; the other reward fields keep their defaults, and the
		// tier lists just the one set pair.
		var tier = new DataForm.Vip(new Model.Vip_Table { Vip_Level = 1, IsVip_Reword1_Idx = 300002, IsVip_Reword1_Value = 3 });

		Assert.Equal(300002, tier._rewardItemList.Single()._index);
		Assert.Equal(3, tier._rewardItemList.Single()._count);
	}

	// Gacha -------------------------------------------------------------------------------------

	[Fact]
	public void GachaListKeepsTheSlots()
	{
		// The first GachaInfo row's second field, 3, is the ticket count read back at slot 0.
		Reply("GachaList", Server.AddRows(MemberReply(100, 5), "GachaInfo", new[] { "1", "3", "0", "0", "1", "0" }, new[] { "2", "0", "0", "0", "0", "0" }));
		Call(done => ServerControl._RealServer.GachaList(done));

		Assert.Equal(3, QueryData._Gacha.GetGachaData(0).ticket_count);
	}

	[Fact]
	public void GachaScreenTurnsTheNormalSingleButtonFreeWhenItsFreeCountdownEnds()
	{
		// The rows normal x1, x10, rare x1, x10: a free normal x1 comes 2 s after the last one.
		var rows = new Model.Gacha_Base_TableList { DataList = new List<Model.Gacha_Base_Table> {
			new Model.Gacha_Base_Table { Gacha_Idx = 1, Gacha_Count = 1, Daily_Free_Gacha_Cnt = 1, Refresh_Free_Gacha_Time = 2 },
			new Model.Gacha_Base_Table { Gacha_Idx = 2, Gacha_Count = 10 }, new Model.Gacha_Base_Table { Gacha_Idx = 3, Gacha_Count = 1 },
			new Model.Gacha_Base_Table { Gacha_Idx = 4, Gacha_Count = 10 } } };
		WithTable("Gacha_Base_Table", rows, () => GameData._Instance.LoadTable("GachaBaseInfo"));
		// One free normal summon left, the last one taken now.
		string now = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
		// With Refresh_Free_Gacha_Time 2 on row 1, the free button should appear about two seconds
		// after this timestamp.
		Reply("GachaList", Server.AddRows(MemberReply(100, 5), "GachaInfo", new[] { "1", "0", "0", "0", "1", now }, new[] { "2", "0", "0", "0", "0", "0" }));
		Call(done => ServerControl._RealServer.GachaList(done));

		// The screen with its free-info labels' own panels, as the Player gives them.
		UnityEngine.GameObject.PrefabContent[typeof(UIPopGacha)] = global::Player.PrefabContent[typeof(UIPopGacha)];
		UIPopGacha pop = Screen<UIPopGacha>();
		// The prefab content is cleared right after this one screen is built, so later Screen
		// calls get plain objects.
		UnityEngine.GameObject.PrefabContent.Clear();
		// Before the countdown ends, the free single button is hidden.
		Assert.False(pop._btnNormalFreeSingle.activeSelf);
		UnityEngine.FrameLoop.Run(150);	// the countdown's ticks, a second each

		// Once the countdown runs out, the free button shows and the paid single button hides, so
		// only one of them is visible.
		Assert.True(pop._btnNormalFreeSingle.activeSelf);
		Assert.False(pop._btnNormalSingle.activeSelf);
	}

	[Fact]
	public void GachaRewardSendsTheSlotAndKeepsEachDrop()
	{
		// Two GachaDropItem rows of one potion each; ItemInfo holds their total of 2.
		JsonObject reply = Server.AddRows(MemberReply(100, 5, new[] { Potion.ToString(), "2" }), "GachaDropItem",
			new[] { "1", Potion.ToString(), "1", "0", "0", "1" }, new[] { "2", Potion.ToString(), "1", "0", "0", "2" });
		Reply("GachaReward", reply);
		// This ten-ticket call sends ticket_count 10. The game keeps a summon count of 2, one per
		// drop row, and the Multi style.
		Call(done => ServerControl._RealServer.GachaReward(1, 10, 0, done));

		Assert.Equal(10, (int)Sent("GachaReward")["ticket_count"]);
		Assert.Equal(2, QueryData._Gacha._SummonCount);
		Assert.Equal(eGachaStyle.Multi, QueryData._Gacha._GachaStyle);
		Assert.Equal(2, QueryData._HeroInfo.GetItemData(Potion).item_count);
	}

	[Fact]
	public void GachaEventRewardSendsTheEventGachaAndKeepsTheDrop()
	{
		Reply("GachaEventReward", Server.AddRows(MemberReply(100, 5), "GachaDropItem", new[] { "1", Potion.ToString(), "1", "0", "0", "1" }));
		Call(done => ServerControl._RealServer.GachaEventReward(7, done));

		// The event gacha index is the 7 passed in, and the one drop row is kept as the drop list.
		Assert.Equal(7, (int)Sent("GachaEventReward")["event_gacha_idx"]);
		Assert.Equal(Potion, QueryData._Gacha._GachaDropItem.Single().item_index);
	}

	[Fact]
	public void EventGachaPopupShowsTheTabOfItsOnlyEvent()
	{
		// One event in use: its x1 and x10 rows, and its banner and info files.
		var bases = new Model.Gacha_Event_BaseList { DataList = new List<Model.Gacha_Event_Base> { new Model.Gacha_Event_Base { Exposure_On_Off = 1 } } };
		var rows = new Model.Gacha_Event_TableList { DataList = new List<Model.Gacha_Event_Table> {
			new Model.Gacha_Event_Table { Event_Gacha_Idx = 101, Gacha_Event_Value = 1, Sell_Cost = 30, Gacha_Count = 1 },
			new Model.Gacha_Event_Table { Event_Gacha_Idx = 102, Gacha_Event_Value = 1, Sell_Cost = 270, Gacha_Count = 10 } } };
		WithTable("Gacha_Event_Base", bases, () => WithTable("Gacha_Event_Table", rows, () =>
		{
			foreach (string table in new[] { "GachaBaseInfo", "GachaEventBaseInfo", "GachaEventBase" })
				GameData._Instance.LoadTable(table);
		}));
		QueryData._Gacha._GachaEventUrlAll = new List<PacketModel.GachaEventFile> {
			new PacketModel.GachaEventFile { idx = 1, content_no = 1, event_type = 1, file_url = "banner1.png", version = 1 },
			new PacketModel.GachaEventFile { idx = 2, content_no = 1, event_type = 2, file_url = "info1.png", version = 1 } };

		// The popup with its ten event tabs, as the Player gives them.
		UnityEngine.GameObject.PrefabContent[typeof(UIPopGachaEvent)] = global::Player.PrefabContent[typeof(UIPopGachaEvent)];
		UIPopGachaEvent pop = Screen<UIPopGachaEvent>();
		UnityEngine.GameObject.PrefabContent.Clear();
		// Create plus five frames build the tabs. Only the first of the ten is shown, for the one
		// base row with Exposure_On_Off 1, and its toggle starts on.
		pop.Create();
		UnityEngine.FrameLoop.Run(5);

		Assert.True(pop._btnEventList[0].activeSelf);
		Assert.False(pop._btnEventList[1].activeSelf);
		Assert.True(pop._btnEventList[0].GetComponentInChildren<UIToggle>().value);
	}

	// Mail --------------------------------------------------------------------------------------

	[Fact]
	public void MailListKeepsMailsWithTheirItems()
	{
		// Mail 77 has one item row of two potions, and mail 78 has none. The two mail rows also
		// differ in their sixth field.
		JsonObject reply = Server.AddRows(Server.AddRows(MemberReply(100, 5), "MailList", new[] { "77", "gm", "1", "title", "msg", "0", "0" }, new[] { "78", "gm", "1", "title", "msg", "1", "0" }),
			"MailItemList", new[] { "77", "0", Potion.ToString(), "2" });
		Reply("MailList", reply);
		Call(done => ServerControl._RealServer.GetMailList(0, done));

		// mail_no is the 0 passed to GetMailList.
		Assert.Equal(0, (long)Sent("MailList")["mail_no"]);
		// FindHighMailNo gives 77 even though mail 78 is listed.
		Assert.Equal(77, QueryData._MailInfo.FindHighMailNo());
		Assert.Equal(2, QueryData._MailInfo.FindItemList(77).Single().item_count);
	}

	[Fact]
	public void MailRewardAllAddsTheItemsAndReplacesTheList()
	{
		// The reply lists the mails left (78, with no items to take).
		Reply("MailRewardAll", Server.AddRows(MemberReply(100, 5, new[] { Potion.ToString(), "5" }), "MailList", new[] { "78", "gm", "1", "title", "msg", "1", "0" }));
		Call(done => ServerControl._RealServer.GetMailRewardAll(done));

		Assert.Equal(5, QueryData._HeroInfo.GetItemData(Potion).item_count);
		// The mail list is replaced by the reply's list, which holds only mail 78.
		Assert.Equal(78, QueryData._MailInfo.GetAllMailList().Single().mail_no);
	}

	// Attendance --------------------------------------------------------------------------------

	[Fact]
	public void AttendanceRewardKeepsTheDayAndTheReward()
	{
		// AttendanceInfo fields in order: total days 8, last reward day 7, month 5, day 7, reward
		// flag 1, matching the asserts below.
		Reply("AttendanceReward", Server.AddRows(MemberReply(100, 5, new[] { Potion.ToString(), "1" }), "AttendanceInfo", new[] { "8", "7", "5", "7", "1" }));
		Call(done => ServerControl._RealServer.AttendanceReward(done));

		Assert.True(QueryData._Attendance.IsGetDailyReward());
		Assert.Equal(7, QueryData._Attendance.GetLastDailyRewardDay());
		Assert.Equal(8, QueryData._Attendance.GetAccumulateTotalDay());
		Assert.Equal(1, QueryData._HeroInfo.GetItemData(Potion).item_count);
	}

	[Fact]
	public void AttendanceClaimPopupShowsTheDaysRowOfThisMonth()
	{
		// Two months of seven days, month 2's rows after month 1's: its day 6 (row 13) gives 60 potions, month 1's 6.
		var rows = Enumerable.Range(0, 14).Select(i => new Model.MonthConnect_Table { Month_Connect_Idx = i + 1, Month_Sequ = i / 7 + 1,
			Daily_Sequ = i % 7 + 1, Reward_Item_Idx = Potion, Reward_Item_Cnt = (i % 7 + 1) * (i < 7 ? 1 : 10), Vip_String = "" }).ToList();
		// The reward popup plays its sound and looks up the item's effect grade (no rows in either table).
		WithTable("MonthConnect_Table", new Model.MonthConnect_TableList { DataList = rows }, () =>
			WithTable("Sound_Table", new Model.Sound_TableList { DataList = new List<Model.Sound_Table>() }, () =>
			WithTable("Gacha_Item_Result_Effect", new Model.Gacha_Item_Result_EffectList { DataList = new List<Model.Gacha_Item_Result_Effect>() }, () =>
			{
				foreach (string table in new[] { "MonthConnect", "Sound", "Gacha_Item_Result_Effect" })
					GameData._Instance.LoadTable(table);
			})));
		// Month 2, days 1-5 taken, today's free.
		QueryData._Attendance._AttendanceInfo = new PacketModel.AttendanceInfo { total_days = 7, last_reward_day = 5, month_idx = 2, daily_idx = 5, isreward = 1 };
		// The reply's AttendanceInfo moves to month 2, day 6 and clears the reward flag. ItemInfo
		// holds the 60 potions of that day.
		Reply("AttendanceReward", Server.AddRows(MemberReply(100, 5, new[] { Potion.ToString(), "60" }), "AttendanceInfo", new[] { "8", "5", "2", "6", "0" }));
		// The calendar's day slots, a day's VIP marks and the reward popup's panels, as the Player gives them.
		foreach (System.Type type in new[] { typeof(DailyRewardInven), typeof(DailyRewardModel), typeof(UIPopRewardGet) })
			UnityEngine.GameObject.PrefabContent[type] = Player.PrefabContent[type];
		// SetupInven builds the calendar for month_idx 2. Slot reward_6 is therefore month 2's day
		// 6: the row with Month_Connect_Idx 13, worth (12 % 7 + 1) * 10 = 60.
		Screen<DailyRewardInven>().SetupInven();
		UnityEngine.GameObject.Find("reward_6").GetComponent<DailyRewardModel>().BtnRewardModel();
		// The reward popup is built as frames run after the AttendanceReward reply. Frames run
		// until its item object exists, and the prefab content stays set until then.
		Pump(() => UnityEngine.Object.FindObjectOfType<UIDataModel.UIItemObject>() != null);
		UnityEngine.GameObject.PrefabContent.Clear();

		// Shows 60, not month 1's 6, so the popup read the row of this month.
		Assert.Equal("60", UnityEngine.Object.FindObjectOfType<UIDataModel.UIItemObject>().labelHaveCount.text);
	}

	// Quests ------------------------------------------------------------------------------------

	[Fact]
	public void QuestListKeepsProgressAndPoints()
	{
		// QuestList row: quest 101, progress 3, reward flag 0. QuestPointInfo row: quest type,
		// current point 40, last claimed point 20.
		Reply("QuestList", Server.AddRows(Server.Rows("QuestList", new[] { "101", "3", "0" }), "QuestPointInfo", new[] { ((int)eQuestType.Single).ToString(), "40", "20" }));
		Call(done => ServerControl._RealServer.QuestList(done));

		Assert.Equal(3, QueryData._QuestInfo.Questlist[101].cur_value);
		Assert.Equal(40, QueryData._QuestInfo.GetCurrentQuestPoint(eQuestType.Single));
		Assert.True(QueryData._QuestInfo._InitComplete);
	}

	[Fact]
	public void QuestRewardSendsTheQuestsAndMarksThemRewarded()
	{
		Reply("QuestReward", Server.AddRows(MemberReply(100, 5, new[] { Potion.ToString(), "1" }), "QuestList", new[] { "101", "3", "1" }));
		// The quest indexes go as one string, sent unchanged in quest_idx_list. The returned row's
		// reward flag 1 marks the quest rewarded.
		Call(done => ServerControl._RealServer.QuestReward(done, "101"));

		Assert.Equal("101", (string)Sent("QuestReward")["quest_idx_list"]);
		Assert.Equal(1, QueryData._QuestInfo.Questlist[101].reward);
		Assert.Equal(1, QueryData._HeroInfo.GetItemData(Potion).item_count);
	}

	[Fact]
	public void QuestPointRewardSendsThePointAndKeepsTheClaim()
	{
		Reply("QuestPointReward", Server.AddRows(MemberReply(100, 5), "QuestPointInfo", new[] { ((int)eQuestType.Single).ToString(), "40", "40" }));
		Call(done => ServerControl._RealServer.QuestPointReward(done, (int)eQuestType.Single, 40));

		Assert.Equal(40, (int)Sent("QuestPointReward")["max_quest_point"]);
		// The third field of the reply's QuestPointInfo row, 40, becomes the last claimed point.
		Assert.Equal(40, QueryData._QuestInfo.GetLastQuestPoint(eQuestType.Single));
	}

	// Events ------------------------------------------------------------------------------------

	[Fact]
	public void EventBaseInfoKeepsTheEvents()
	{
		// An EventBaseInfo row whose first field, 6, is the event index; the other fields are
		// blank or zero.
		Reply("EventBaseInfo", Server.Rows("EventBaseInfo", new[] { "6", "quest", "6", "0", "0", "0", "1", "0", "0", "0", "0", "0", "", "0", "", "", "", "", "0", "0", "0" }));
		Call(done => ServerControl._RealServer.EventBaseInfo(done));

		Assert.Equal(6, QueryData._EventInfo._EventBaseInfo.Single().event_idx);
	}

	[Fact]
	public void EventRewardSendsTheChecksAndKeepsTheRewardState()
	{
		Reply("EventReward", Server.AddRows(MemberReply(100, 5, new[] { Potion.ToString(), "1" }), "EventRewardList", new[] { "3", "2", "1" }));
		// The check indexes go as a string in check_idx_list. The EventRewardList row's last
		// field, 1, becomes is_reward.
		Call(done => ServerControl._RealServer.EventReward(done, 3, "2"));

		Assert.Equal("2", (string)Sent("EventReward")["check_idx_list"]);
		Assert.Equal(1, QueryData._EventInfo._EventRewardList.Single().is_reward);
		Assert.Equal(1, QueryData._HeroInfo.GetItemData(Potion).item_count);
	}

	// Rules the jobs rest on ---------------------------------------------------------------------

	// Daily quests (1 + index) of the clear types, open to everyone.
	static Model.Quest_BaseList Quests(params eQuestClearType[] clearTypes)
	{
		// Each clear type becomes quest 1 + its position, so the QuestList rows in DailyQuests and
		// the expected index-value pairs use the same indexes. Clear_Value_Max 1000 leaves room
		// above any progress in these tests.
		return new Model.Quest_BaseList { DataList = clearTypes.Select((type, i) => new Model.Quest_Base {
			Quest_Idx = 1 + i, Quest_Tab_Idx = (int)eQuestTabType.Daily, Quest_Type_Idx = 1, Clear_Type_Idx = (int)type, Clear_Value_Max = 1000, Quest_Use_Check = 1 }).ToList() };
	}

	// The daily quests, shown once the quest list has come.
	void DailyQuests(params eQuestClearType[] clearTypes)
	{
		// Quest_Base is reset while its file exists, then the QuestList reply gives each quest
		// progress 0 and reward flag 0.
		WithTable("Quest_Base", Quests(clearTypes), () => GameData.GetTable<DataTable.Quest_Base>().Reset());
		Reply("QuestList", Server.Rows("QuestList", clearTypes.Select((type, i) => new[] { (1 + i).ToString(), "0", "0" }).ToArray()));
		Call(done => ServerControl._RealServer.QuestList(done));
		// Quest progress goes out only once a game scene is the target.
		SingletonMono<SceneLoader>.Instance.SetTargetScene(eBLSceneName.main_lobby);
	}

	public override void Dispose()
	{
		// Sets the target scene back to Ci so a lobby target set by one test does not carry over
		// and send quest progress in the next.
		SingletonMono<SceneLoader>.Instance.SetTargetScene(eBLSceneName.Ci);
		base.Dispose();
	}

	[Fact]
	public void SpendingGoldSendsTheGoldQuestProgress()
	{
		// The ShopMakeBuy reply lowers the gold to 70, and that gold change drives the QuestUpdate
		// request.
		DailyQuests(eQuestClearType.Total_Gold_Use);
		Reply("QuestUpdate", Server.Rows("QuestList", new[] { "1", "30", "0" }));
		Reply("ShopMakeBuy", MemberReply(70, 5));
		Call(done => ServerControl._RealServer.ShopMakeBuy((int)eStoreCategory.General, 3, Potion, done));
		// QuestUpdate is its own request, so frames run until its reply sets quest 1's progress to
		// 30.
		Pump(() => QueryData._QuestInfo.Questlist[1].cur_value == 30);

		// Each entry is quest index and value joined by a dash: quest 1 with 30.
		Assert.Equal("1-30", (string)Sent("QuestUpdate")["quest_data_list"]);
	}

	[Fact]
	public void SpendingGoldSendsTheProgressOfEachGoldQuest()
	{
		// Two quests of the same clear type. Both get the same 30, joined by a comma in index
		// order: 1-30,2-30.
		DailyQuests(eQuestClearType.Total_Gold_Use, eQuestClearType.Total_Gold_Use);
		Reply("QuestUpdate", Server.Rows("QuestList", new[] { "1", "30", "0" }, new[] { "2", "30", "0" }));
		Reply("ShopMakeBuy", MemberReply(70, 5));
		Call(done => ServerControl._RealServer.ShopMakeBuy((int)eStoreCategory.General, 3, Potion, done));
		Pump(() => QueryData._QuestInfo.Questlist[2].cur_value == 30);

		Assert.Equal("1-30,2-30", (string)Sent("QuestUpdate")["quest_data_list"]);
	}

	[Fact]
	public void SpendingGemAndGoldTogetherCountsOnlyTheGems()
	{
		// One reply lowers gold to 70 and gems from 5 to 3.
		DailyQuests(eQuestClearType.Total_Gold_Use, eQuestClearType.Total_Gem_Use);
		Reply("QuestUpdate", Server.Rows("QuestList", new[] { "2", "2", "0" }));
		Reply("ShopMakeBuy", MemberReply(70, 3));
		Call(done => ServerControl._RealServer.ShopMakeBuy((int)eStoreCategory.General, 3, Potion, done));
		Pump(() => QueryData._QuestInfo.Questlist[2].cur_value == 2);

		// Only gem quest 2 goes out, with the 2 gems spent; gold quest 1 gets no entry when both
		// currencies change in one reply.
		Assert.Equal("2-2", (string)Sent("QuestUpdate")["quest_data_list"]);
	}

	// A ChargeShopMonthlyList row (Cash_Real_Goods_Idx .. Goods_Type).
	static string[] MonthlyRow()
	{
		return new[] { "5", "1", "300", "0", "0", "1", "1", "0", "0", "", "month", "gid", "1", "month", "1", "month_1", "", "0" };
	}

	[Fact]
	public void ArenaBuyTakesTheVipCountAndGivesBackTheArenaPlaysItsStepGains()
	{
		// The arena's purchase steps: the reply's arena_count (purchases made, this one included) picks the step.
		var steps = new Model.Cumulative_SellItem_PriceList { DataList = new List<Model.Cumulative_SellItem_Price> {
			new Model.Cumulative_SellItem_Price { Cumulative_SellItem_Idx = (int)eVIPContent.arena, Buy_Count = 1, Sell_Item_Value = 5 },
			new Model.Cumulative_SellItem_Price { Cumulative_SellItem_Idx = (int)eVIPContent.arena, Buy_Count = 2, Sell_Item_Value = 3 } } };
		// Purchase 1 gives 5 plays and purchase 2 gives 3.
		WithTable("Cumulative_SellItem_Price", steps, () => GameData._Instance.LoadTable("CumulativeSellItemPrice"));
		GameData._PVPInfo = new PacketModel.PvpInfoList { max_play_count = 5, contents_count = 5 };
		// The third VipInfo field, 2, is the arena purchase count. It picks the Buy_Count 2 step,
		// which is worth 3 plays.
		Reply("BuyArena", Server.AddRows(Server.Rows("MemberInfo", Member(100, 2)), "VipInfo", new[] { "0", "0", "2", "0" }));

		Call(done => ServerControl._RealServer.ArenaBuy(done));

		// charge_type 4 is the arena charge, as against 3 for the skill-point buy.
		Assert.Equal(4, (int)Sent("BuyArena")["charge_type"]);
		Assert.Equal(2, QueryData._HeroInfo.GetVipContentSpendCount(eVIPContent.arena));
		// contents_count goes from 5 to 2, down by the 3 plays of the chosen step.
		Assert.Equal(2, GameData._PVPInfo.contents_count);
		Assert.Equal(2, QueryData._HeroInfo._MemberInfo.gem);
		// GameData._PVPInfo is shared state, so it is cleared for the tests that follow.
		GameData._PVPInfo = null;
	}
}
