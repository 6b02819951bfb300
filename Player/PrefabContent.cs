// Unity's part: what the game's prefabs (not shipped) hold beyond blank references, where no placeholder can guess it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public sealed partial class Player
{
	/// <summary>By component type: the parts its prefab holds, given to the component as it is added to a placeholder. Only
	/// what a run showed the path stops without.</summary>
	public static readonly Dictionary<Type, Action<Component>> PrefabContent = new Dictionary<Type, Action<Component>>
	{
		// UI_Manager's popup layers (UIPopup.PopList, in ePopLayer order): the busy indicator and every popup sit on one.
		{ typeof(UIPopup), c => ((UIPopup)c).PopList.AddRange(Parts(c, Enum.GetNames(typeof(UIPopup.ePopLayer)).Where(n => n != "max"))) },
		// The title's channel row: a badge for each eServerBusy status and the two "new" badges; it stands outside any grid.
		{ typeof(UIChannelObject), c =>
			{
				((UIChannelObject)c)._serverStatus = Parts(c, Enum.GetNames(typeof(eServerBusy))).ToArray();
				((UIChannelObject)c)._serverInfo = Parts(c, new[] { "new", "hot" }).ToArray();
				((UIChannelObject)c)._BaseGrid = null;
			} },
		// A background for each eLoadingType, in that order, each with its UI_Loading<type>.
		{ typeof(LoadingScreen), c => ((LoadingScreen)c)._background = Enum.GetNames(typeof(eLoadingType)).Where(n => n != "max")
			.Select(n => Part(c, n, typeof(UI_Loading).Assembly.GetType("UI_Loading" + n)).gameObject).ToArray() },
		// The chat popup's tabs, one an eChatTabType, each with its input, toggle, grid and marks.
		{ typeof(ChatModel), c => ((ChatModel)c)._tabModel = Enum.GetValues(typeof(eChatTabType)).Cast<eChatTabType>().Where(t => t >= 0 && t < eChatTabType.max)
			.Select(t => new ChatModel.TabModel { _tabType = t, _tabAlarm = Part(c, "alarm").gameObject, _tabToogle = (UIToggle)Part(c, "tab", typeof(UIToggle)),
				_tabLockMark = Part(c, "lockMark").gameObject, _input = (UIInput)Part(c, "input", typeof(UIInput)), _tabOffset = Part(c, "offset").gameObject,
				_tabLock = (Collider2D)Part(c, "lock", typeof(BoxCollider2D)), _scrollView = (UIScrollView)Part(c, "scrollView", typeof(UIScrollView)),
				_grid = (UIGrid)Part(c, "grid", typeof(UIGrid)), _targeTo = (UITargetToLast)Part(c, "targetTo", typeof(UITargetToLast)) }).ToList() },
		// The stage map popup is set as the Adventure screen (UIManager.IsAdventureMode), which shows the top menu and its back button.
		{ typeof(UIPopMapStageSelect), c => ((UIPopMapStageSelect)c)._currentModeType = eBattleModeType.Adventure },
		// The stage info screen: the on/off objects of its three hero slots and the element mark.
		{ typeof(UIPopStageInfo), c =>
			{
				UIPopStageInfo info = (UIPopStageInfo)c;
				info._OnObjects = Parts(c, new[] { "on1", "on2", "on3" }).ToArray();
				info._OffObjects = Parts(c, new[] { "off1", "off2", "off3" }).ToArray();
				info._weekMarks = new[] { (UISprite)Part(c, "weekMark", typeof(UISprite)) };
			} },
		// The battle loading screen: its labels and sprites in the order of UI_LoadingBattle's eBattleLabel and eBattleSprite.
		{ typeof(UI_LoadingBattle), c =>
			{
				((UI_LoadingBattle)c)._lblBattle = new[] { "heroName", "heroInfo", "skillName", "skillInfo" }.Select(n => (UILabel)Part(c, n, typeof(UILabel))).ToArray();
				((UI_LoadingBattle)c)._sprBattle = new[] { "heroType", "heroIllust", "skillIcon" }.Select(n => (UISprite)Part(c, n, typeof(UISprite))).ToArray();
			} },
		// The battle camera's layer cameras, the main layer (01, the scene's main camera) first.
		{ typeof(CameraDirecter), c =>
			{
				List<BLCamera> cameras = new[] { "01", "00", "02", "03" }.Select(n => (BLCamera)Part(c, "Camera" + n, typeof(BLCamera))).ToList();
				cameras[0].GetComponent<Camera>().tag = "MainCamera";
				Field(typeof(CameraDirecter), "_listLayerCamera").SetValue(c, cameras);
			} },
		// The unit prefab (ingame_common/Unit): the graphic socket that the unit's sprite goes under.
		{ typeof(UnitPlayer), c => Part(c, "graphic") },
		// The PVEBattle scene's HUD: the battle info and the battle control.
		{ typeof(BattleScene), c =>
			{
				Part(c, "UIBattleInfoPve", typeof(UIBattleInfoPve));
				Part(c, "UIBattleControl", typeof(UIBattleControl));
			} },
		// The battle control's three skill buttons, slots 1 to 3.
		{ typeof(UIBattleControl), c => ((UIBattleControl)c)._skillBtns = new[] { eSkillSlot.slot01, eSkillSlot.slot02, eSkillSlot.slot03 }
			.Select(slot => { SkillButton button = (SkillButton)Part(c, slot.ToString(), typeof(SkillButton)); button._uiPlaceSlot = slot; return button; }).ToList() },
		// The result screen's hero rows, one a team slot: face, level-up mark, experience label and slider.
		{ typeof(UIPopBattleResult), c =>
			{
				UIPopBattleResult result = (UIPopBattleResult)c;
				string[] rows = { "hero1", "hero2", "hero3" };
				result._unitFaceInfo = rows.Select(n => (UIDataModel.UnitIconModelBase)Part(c, n, typeof(UIDataModel.UnitIconModelBase))).ToList();
				result._isLvUp = Parts(c, rows.Select(n => n + "LvUp")).ToList();
				result._unitExpLabel = rows.Select(n => (UITweenScore)Part(c, n + "Exp", typeof(UITweenScore))).ToList();
				result._unitExpSlider = rows.Select(n => (UITweenSliderGague)Part(c, n + "ExpSlider", typeof(UITweenSliderGague))).ToList();
			} },
		// The hero select popup's three team slots, and its grid's row prefab (a hero row, kept inactive as a prefab is).
		{ typeof(UIPopSeleHeroComponent), c =>
			{
				((UIPopSeleHeroComponent)c)._slotModelList = new[] { "slot1", "slot2", "slot3" }.Select(n => (UIHeroSlotModel)Part(c, n, typeof(UIHeroSlotModel))).ToList();
				((UIPopSeleHeroComponent)c)._heroGrid.itemPrefab = Part(c, "heroRow", typeof(UIDataModel.UIHeroListObject)).transform;
				((UIPopSeleHeroComponent)c)._heroGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// The VIP screen: six reward slots (four items, gold, gems), four package slots, a reward and a package button for each
		// eStatus, and the left and right arrows with their marks.
		{ typeof(UIPopVip), c =>
			{
				UIPopVip vip = (UIPopVip)c;
				vip._rewardItemList = Enumerable.Range(1, 6).Select(i => (UIDataModel.UIItemObject)Part(c, "reward" + i, typeof(UIDataModel.UIItemObject))).ToList();
				vip._packageItemList = Enumerable.Range(1, 4).Select(i => (UIDataModel.UIItemObject)Part(c, "package" + i, typeof(UIDataModel.UIItemObject))).ToList();
				UIPopVip.eStatus[] states = Enum.GetValues(typeof(UIPopVip.eStatus)).Cast<UIPopVip.eStatus>().ToArray();
				vip._rewardButton = states.Select(s => new UIPopVip.ButtonObject { _status = s, _button = Part(c, "reward_" + s).gameObject }).ToList();
				vip._packageButton = states.Select(s => new UIPopVip.ButtonObject { _status = s, _button = Part(c, "package_" + s).gameObject }).ToList();
				vip._moveContentButton = new[] { eUnitDir.left, eUnitDir.right }.Select(d => new UIPopVip.MoveContent { _where = d, _button = Part(c, d + "Arrow").gameObject, _noti = Part(c, d + "Noti").gameObject }).ToList();
			} },
		// The inventory: its grid's item row (kept inactive as a prefab is), the four main tabs, three sub-tabs and the twelve batch sell slots.
		{ typeof(UIPopInven), c =>
			{
				UIPopInven inven = (UIPopInven)c;
				inven._baseGrid.itemPrefab = Part(c, "itemRow", typeof(UIDataModel.UIItemListObject)).transform;
				inven._baseGrid.itemPrefab.gameObject.SetActive(false);
				inven._mainTabControl._tabObjs = Enum.GetNames(typeof(UIPopInven.eInvenMainTabType)).Select(n => (UITabButton)Part(inven._mainTabControl, n, typeof(UITabButton))).ToList();
				inven._subTabControl._tabObjs = new[] { "sub1", "sub2", "sub3" }.Select(n => (UITabButton)Part(inven._subTabControl, n, typeof(UITabButton))).ToList();
				inven._batchSellItemPos = Enumerable.Range(1, 12).Select(i => (UIDataModel.UIItemListObject)Part(c, "batchSell" + i, typeof(UIDataModel.UIItemListObject))).ToList();
			} },
		// The gacha screen's free-info labels, each in its own panel.
		{ typeof(UIPopGacha), c =>
			{
				((UIPopGacha)c)._normalFreeInfoLabels = (UILabel)Part(Part(c, "normalFreeInfo"), "label", typeof(UILabel));
				((UIPopGacha)c)._rareFreeInfoLabels = (UILabel)Part(Part(c, "rareFreeInfo"), "label", typeof(UILabel));
			} },
		// The mail popup's grid row (kept inactive as a prefab is).
		{ typeof(UIPopMail), c =>
			{
				((UIPopMail)c)._mailGrid.itemPrefab = Part(c, "mailRow", typeof(UIDataModel.UIMailListObject)).transform;
				((UIPopMail)c)._mailGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// A mail row's four reward slots.
		{ typeof(UIDataModel.UIMailListObject), c => ((UIDataModel.UIMailListObject)c)._rewardItems = Enumerable.Range(1, 4)
			.Select(i => (UIDataModel.UIItemObject)Part(c, "reward" + i, typeof(UIDataModel.UIItemObject))).ToArray() },
		// A store row's three charge event labels (first charge, double event, bonus), each in its own panel.
		{ typeof(UIDataModel.StroreItemObject), c => ((UIDataModel.StroreItemObject)c)._eventChargeInfo = new[] { "first", "double", "bonus" }
			.Select(n => (UILabel)Part(Part(c, n), "label", typeof(UILabel))).ToArray() },
		// The month subscription's two columns: a benefit grid, the buttons of each eButtonState (the Buy one named Buy_<column>) and the labels.
		{ typeof(UIDataModel.UI_Pop_MonthSubscription), c =>
			{
				UIDataModel.UI_Pop_MonthSubscription month = (UIDataModel.UI_Pop_MonthSubscription)c;
				int[] columns = { 1, 2 };
				month._grids = columns.Select(i => (UIGrid)Part(c, "grid" + i, typeof(UIGrid))).ToArray();
				month._buttons = columns.Select(i => new UIDataModel.UI_Pop_MonthSubscription.MapArray { data = Parts(c, new[] { "Buy_" + i, "Disable_" + i, "Use_" + i }).ToArray() }).ToArray();
				Func<string, UILabel[]> labels = n => columns.Select(i => (UILabel)Part(c, n + i, typeof(UILabel))).ToArray();
				month._lblRemainTime = labels("remainTime");
				month._lblCost = labels("cost");
				month._lblDisableCost = labels("disableCost");
				month._lblTitle = labels("title");
				month._lblMemo = labels("memo");
			} },
		// The daily quest screen: its grid's quest row (kept inactive as a prefab is), its one tab's toggle and the four quest point
		// rewards (item, point, stamp, effect).
		{ typeof(UI_Pop_QuestDaily), c =>
			{
				UI_Pop_QuestDaily quest = (UI_Pop_QuestDaily)c;
				quest._toggleTab = new[] { (UIToggle)Part(c, "dailyTab", typeof(UIToggle)) };
				quest._baseGrid.itemPrefab = Part(c, "questRow", typeof(UIDataModel.UI_Element_Quest)).transform;
				quest._baseGrid.itemPrefab.gameObject.SetActive(false);
				int[] points = { 1, 2, 3, 4 };
				quest._rewardItems = points.Select(i => (UIDataModel.UIItemObject)Part(c, "pointReward" + i, typeof(UIDataModel.UIItemObject))).ToArray();
				quest._lblPoints = points.Select(i => (UILabel)Part(c, "point" + i, typeof(UILabel))).ToArray();
				quest._completeStamp = Parts(c, points.Select(i => "stamp" + i)).ToArray();
				quest._clickAbleEffect = Parts(c, points.Select(i => "effect" + i)).ToArray();
			} },
		// A quest row: the three point-level sprites and three reward slots with their sprites and count labels.
		{ typeof(UIDataModel.UI_Element_Quest), c =>
			{
				UIDataModel.UI_Element_Quest row = (UIDataModel.UI_Element_Quest)c;
				int[] slots = { 1, 2, 3 };
				Func<string, UISprite[]> sprites = n => slots.Select(i => (UISprite)Part(c, n + i, typeof(UISprite))).ToArray();
				row._sprQuestPoint = sprites("questPoint");
				row._rewardItems = slots.Select(i => (UIDataModel.UIItemObject)Part(c, "reward" + i, typeof(UIDataModel.UIItemObject))).ToArray();
				row._spr_bgPromotion = sprites("bgPromotion");
				row._spr_promotion = sprites("promotion");
				row._sprItem = sprites("item");
				row._lblItem = slots.Select(i => (UILabel)Part(c, "itemCount" + i, typeof(UILabel))).ToArray();
			} },
		// The attendance calendar: a slot for each day of a month (Daily_Sequ 1 to 31).
		{ typeof(DailyRewardInven), c => ((DailyRewardInven)c)._invenSlot = Parts(c, Enumerable.Range(1, 31).Select(i => "slot" + i)).ToArray() },
		// The cumulative attendance reward: three reward models, for rows that share one day count.
		{ typeof(AccumulateRewardInven), c => ((AccumulateRewardInven)c)._accumulateRewardModel = Enumerable.Range(1, 3)
			.Select(i => (AccumulateRewardModel)Part(c, "reward" + i, typeof(AccumulateRewardModel))).ToArray() },
		// The piece inventory: its grid's item row (kept inactive as a prefab is).
		{ typeof(UIPopPieceInven), c =>
			{
				((UIPopPieceInven)c)._baseGrid.itemPrefab = Part(c, "itemRow", typeof(UIDataModel.UIItemListObject)).transform;
				((UIPopPieceInven)c)._baseGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// The item dialogues (Dialogue_Item, Dialogue_StoreItem): their yes, no and confirm buttons.
		{ typeof(UIPopupControlItem), c => ((UIPopupControlItem)c)._btnObjectList = Parts(c, new[] { "Btn_Yes", "Btn_No", "Btn_Confirm" }).ToList() },
		// The reward popup's panels, each the concrete reward part of its kind (the guild center's is a notice panel).
		{ typeof(UIPopRewardGet), c =>
			{
				UIPopRewardGet reward = (UIPopRewardGet)c;
				reward._rewardItem = (UIRewardBase)Part(c, "rewardItem", typeof(UIRewardItem));
				reward._rewardStat = (UIRewardBase)Part(c, "rewardStat", typeof(UIRewardStat));
				reward._rewardSkill = (UIRewardBase)Part(c, "rewardSkill", typeof(UIRewardSkill));
				reward._rewardNotice = (UIRewardBase)Part(c, "rewardNotice", typeof(UIRewardNotice));
				reward._rewardHeroStamp = (UIRewardBase)Part(c, "rewardHeroStamp", typeof(UIRewardHeroStamp));
				reward._rewardGuildCenter = (UIRewardBase)Part(c, "rewardGuildCenter", typeof(UIRewardNotice));
			} },
		// The PVP weekly reward panel's reward part: an item reward.
		{ typeof(MatchWeeklyReward), c => ((MatchWeeklyReward)c)._rewardItem = (UIRewardBase)Part(c, "rewardItem", typeof(UIRewardItem)) },
		// The floating message box's label template (baseLabel) holds its "Label".
		{ typeof(UILabelMsgBox), c => Part(c, "Label", typeof(UILabel)).transform.SetParent(((UILabelMsgBox)c).baseLabel.transform, false) },
		// An attendance day: the VIP grade label in its own panel, and the VIP 1 and VIP 2 marks with their labels.
		{ typeof(DailyRewardModel), c =>
			{
				DailyRewardModel day = (DailyRewardModel)c;
				day._vipGrade = (UILabel)Part(Part(c, "vip"), "grade", typeof(UILabel));
				day._jewelVips = Parts(c, new[] { "vip1", "vip2" }).ToArray();
				day._jewelVipLabels = new[] { "vip1Label", "vip2Label" }.Select(n => (UILabel)Part(c, n, typeof(UILabel))).ToArray();
			} },
		// The summon screen's ten cards.
		{ typeof(UIPopSummon), c => ((UIPopSummon)c)._rewardItemList = Enumerable.Range(1, 10)
			.Select(i => (UIGachaModelItem)Part(c, "card" + i, typeof(UIGachaModelItem))).ToList() },
		// The store's category tabs, one a category a store type lists (Shop_Base_Info).
		{ typeof(UIPopStore), c => ((UIPopStore)c)._categoryTabControl._tabObjs = Enumerable.Range(1, 4)
			.Select(i => (UITabButton)Part(((UIPopStore)c)._categoryTabControl, "category" + i, typeof(UITabButton))).ToList() },
	};

	/// <summary>By prefab path: the component its prefab holds where no line of the game asks for it. Only where a run showed
	/// the path stops without it.</summary>
	public static readonly Dictionary<string, Type> PrefabComponents = new Dictionary<string, Type>
	{
		// The title's server cheat popup (TitleManager.BtnServerCheat).
		{ "DevUI/ServerCheatPop", typeof(DevCheatServerPop) },
		// The event popup's detail panels of a side tab (UIManager.CreateEventTabDetail asks for their base class): attendance and
		// connect time.
		{ "UI/UI_Event/UI_Pop_Event_DailyReward", typeof(UI_Pop_Event_DailyReward) },
		{ "UI/UI_Event/UI_Pop_Event_Time", typeof(UI_Pop_Event_Time) },
	};

	// A part of a prefab that isn't shipped is itself a blank placeholder, a child of the owner: its component (if any) comes
	// with blank references.
	static Component Part(Component owner, string name, Type type = null)
	{
		GameObject go = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Player/" + owner.GetType().Name + "/" + name));
		go.name = name;
		go.transform.SetParent(owner.transform, false);
		return type == null ? go.transform : go.GetComponent(type);
	}

	static IEnumerable<GameObject> Parts(Component owner, IEnumerable<string> names)
	{
		return names.Select(n => Part(owner, n).gameObject).ToList();
	}
}
