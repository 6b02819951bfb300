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
		// The options popup's areas in eUserInfoTabType order, each with its screen and inactive until shown, and a tab (toggle) for each.
		{ typeof(UI_Pop_GameOption), c =>
			{
				string[] tabs = Enum.GetNames(typeof(eUserInfoTabType));
				((UI_Pop_GameOption)c)._objArea = tabs.Select(n => Part(c, n, typeof(UI_Pop_GameOption).Assembly.GetType("ui_pop_" + n)).gameObject).ToArray();
				foreach (GameObject area in ((UI_Pop_GameOption)c)._objArea)
					area.SetActive(false);
				((UI_Pop_GameOption)c)._objTab = tabs.Select(n => Part(c, n + "Tab", typeof(UIToggle)).gameObject).ToArray();
			} },
		// My info: a label for each ePlayerInfo, five stars, and the rank grid's row prefab (kept inactive as a prefab is).
		{ typeof(ui_pop_myinfo), c =>
			{
				((ui_pop_myinfo)c)._lblInfo = Enum.GetNames(typeof(ePlayerInfo)).Select(n => (UILabel)Part(c, n, typeof(UILabel))).ToArray();
				((ui_pop_myinfo)c)._starList = Parts(c, new[] { "star1", "star2", "star3", "star4", "star5" }).ToArray();
				((ui_pop_myinfo)c)._rankGrid.itemPrefab = Part(c, "rankRow", typeof(UIDataModel.AnotherUserRankInfoListObject)).transform;
				((ui_pop_myinfo)c)._rankGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// A rank row: the icon of each match mode, in the order of its mode names.
		{ typeof(UIDataModel.AnotherUserRankInfoListObject), c => ((UIDataModel.AnotherUserRankInfoListObject)c)._matchIcon =
			Parts(c, new[] { "deathMatchIcon", "expertIcon", "leagueIcon", "tagMatchIcon" }).ToList() },
		// The server list: its one tab and its grid's row prefab, a channel row (kept inactive as a prefab is).
		{ typeof(UIPopServerChannel), c =>
			{
				((UIPopServerChannel)c)._tabList = new[] { (UIChannelTab)Part(c, "tab", typeof(UIChannelTab)) };
				((UIPopServerChannel)c)._baseGrid.itemPrefab = Part(c, "channelRow", typeof(UIChannelObject)).transform;
				((UIPopServerChannel)c)._baseGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// The simple hero select popup's grid row prefab, a hero row (kept inactive as a prefab is).
		{ typeof(UIPopSimpleHeroSelectComponent), c =>
			{
				((UIPopSimpleHeroSelectComponent)c)._heroGrid.itemPrefab = Part(c, "heroRow", typeof(UIDataModel.UISimpleHeroSelectItem)).transform;
				((UIPopSimpleHeroSelectComponent)c)._heroGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// A simple hero select row: the mark of each of the three team slots.
		{ typeof(UIDataModel.UISimpleHeroSelectItem), c => ((UIDataModel.UISimpleHeroSelectItem)c)._slotListImg =
			new[] { "slot1", "slot2", "slot3" }.Select(n => (UISprite)Part(c, n, typeof(UISprite))).ToArray() },
		// The friend popup: a tab object for each eFriendInfoType but None, in that order, the two marks (friendship points to
		// collect, requests waiting) and its grid's row prefab, a friend row (kept inactive as a prefab is).
		{ typeof(UIPopFriend), c =>
			{
				((UIPopFriend)c)._tabObjects = Parts(c, new[] { "friendTab", "requestTab", "recommendTab" }).ToList();
				((UIPopFriend)c)._notiObjs = Parts(c, new[] { "receiveEnergyNoti", "requestNoti" }).ToList();
				((UIPopFriend)c)._friendGrid.itemPrefab = Part(c, "friendRow", typeof(UIDataModel.FriendInfoListItem)).transform;
				((UIPopFriend)c)._friendGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// A friend row: the three states of the point sent and of the point received, a status mark for each eLastLoginTime
		// (friend and request layouts) and the online and offline marks.
		{ typeof(UIDataModel.FriendInfoListItem), c =>
			{
				UIDataModel.FriendInfoListItem row = (UIDataModel.FriendInfoListItem)c;
				row._sendEnergyStatus = Parts(c, new[] { "send0", "send1", "send2" }).ToList();
				row._receiveEnergyStatus = Parts(c, new[] { "receive0", "receive1", "receive2" }).ToList();
				string[] logins = Enum.GetNames(typeof(eLastLoginTime)).Where(n => n != "Max").ToArray();
				row._friendLoginStatusObj = Parts(c, logins.Select(n => "friend" + n)).ToList();
				row._friendWaitLoginStatusObj = Parts(c, logins.Select(n => "wait" + n)).ToList();
				row._friendConnectionStatusObj = Parts(c, new[] { "online", "offline" }).ToList();
			} },
		// Another player's profile: five stars and the rank grid's row prefab (kept inactive as a prefab is).
		{ typeof(UIPopSimpleFriendInfo), c =>
			{
				((UIPopSimpleFriendInfo)c)._starList = Parts(c, new[] { "star1", "star2", "star3", "star4", "star5" }).ToArray();
				((UIPopSimpleFriendInfo)c)._rankGrid.itemPrefab = Part(c, "rankRow", typeof(UIDataModel.AnotherUserRankInfoListObject)).transform;
				((UIPopSimpleFriendInfo)c)._rankGrid.itemPrefab.gameObject.SetActive(false);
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
	};

	/// <summary>By prefab path: the component its prefab holds where no line of the game asks for it. Only where a run showed
	/// the path stops without it.</summary>
	public static readonly Dictionary<string, Type> PrefabComponents = new Dictionary<string, Type>
	{
		// The title's server cheat popup (TitleManager.BtnServerCheat).
		{ "DevUI/ServerCheatPop", typeof(DevCheatServerPop) },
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
