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
		// UI_Manager's popup layers (UIPopup.PopList, in ePopLayer order; Layer_0 is Layer_1's other name): the busy indicator
		// and every popup sit on one.
		{ typeof(UIPopup), c => ((UIPopup)c).PopList.AddRange(Parts(c, Enum.GetNames(typeof(UIPopup.ePopLayer)).Where(n => n != "max" && n != "Layer_0"))) },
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
		// The stage info screen: the on/off objects of its three hero slots, the element mark, the three clear stars and the slots' icon anchors.
		{ typeof(UIPopStageInfo), c =>
			{
				UIPopStageInfo info = (UIPopStageInfo)c;
				info._OnObjects = Parts(c, new[] { "on1", "on2", "on3" }).ToArray();
				info._OffObjects = Parts(c, new[] { "off1", "off2", "off3" }).ToArray();
				info._weekMarks = new[] { (UISprite)Part(c, "weekMark", typeof(UISprite)) };
				info.clearStarList = Parts(c, new[] { "star1", "star2", "star3" }).ToList();
				info._heroIconSlotParent = Parts(c, new[] { "slot1", "slot2", "slot3" }).ToList();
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
		// The unit prefab (ingame_common/Unit): the graphic socket that the unit's sprite goes under, and the PVP minimap
		// icon's offset with its icon and team colour.
		{ typeof(UnitPlayer), c =>
			{
				Part(c, "graphic");
				Component offset = Part(c, "offset_pvp_icon");
				Part(offset, "pvp_icon");
				Part(offset, "pvp_team_color");
			} },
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
		// The options popup's areas in eUserInfoTabType order, each with its screen and inactive until shown, and a tab (toggle) for each,
		// wired to its handler; the my info tab starts on.
		{ typeof(UI_Pop_GameOption), c =>
			{
				string[] tabs = Enum.GetNames(typeof(eUserInfoTabType));
				Action<bool>[] handlers = { ((UI_Pop_GameOption)c).TabMyInfoShow, ((UI_Pop_GameOption)c).TabGameSettingShow, ((UI_Pop_GameOption)c).TabGameInfoShow };
				((UI_Pop_GameOption)c)._objArea = tabs.Select(n => Part(c, n, typeof(UI_Pop_GameOption).Assembly.GetType("ui_pop_" + n)).gameObject).ToArray();
				foreach (GameObject area in ((UI_Pop_GameOption)c)._objArea)
					area.SetActive(false);
				((UI_Pop_GameOption)c)._objTab = tabs.Select((n, i) => Tab(c, (UIToggle)Part(c, n + "Tab", typeof(UIToggle)), handlers[i], i == 0).gameObject).ToArray();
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
		// The friend popup: a tab object for each eFriendInfoType but None, in that order, and its tab button (toggle) wired to
		// its handler (the friend tab's starts on), the two marks (friendship points to collect, requests waiting) and its grid's
		// row prefab, a friend row (kept inactive as a prefab is).
		{ typeof(UIPopFriend), c =>
			{
				((UIPopFriend)c)._tabObjects = Parts(c, new[] { "friendTab", "requestTab", "recommendTab" }).ToList();
				Action<bool>[] handlers = { ((UIPopFriend)c).TabClick_GameFriend, ((UIPopFriend)c).TabClick_FriendAccept, ((UIPopFriend)c).TabClick_FriendRecommand };
				((UIPopFriend)c)._tabBtnObjects = new[] { "friendTabBtn", "requestTabBtn", "recommendTabBtn" }.Select((n, i) => Tab(c, (UIToggle)Part(c, n, typeof(UIToggle)), handlers[i], i == 0).gameObject).ToList();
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
		// The guild lobby's floating menu: its four event buttons.
		{ typeof(GuildFloatingMenu), c => ((GuildFloatingMenu)c)._buttonList = new[] { eGuildLobbyEventType.Banquet, eGuildLobbyEventType.PositionBnous,
			eGuildLobbyEventType.BnousContest, eGuildLobbyEventType.EventBase }.Select(t => { GuildFloatingMenuButton button = (GuildFloatingMenuButton)Part(c, t.ToString(),
			typeof(GuildFloatingMenuButton)); button._eventType = t; return button; }).ToList() },
		// The banquet popup: its open/closed info and its three reward buttons (claimable, not yet, claimed).
		{ typeof(GuildEventBanquet), c =>
			{
				((GuildEventBanquet)c)._openInfoObj = Parts(c, new[] { "open", "closed" }).ToArray();
				((GuildEventBanquet)c)._rewardButton = Parts(c, new[] { "reward", "notYet", "rewarded" }).ToArray();
			} },
		// The position bonus popup: its three reward buttons (claimable, no rank, claimed) and four item slots.
		{ typeof(GuildEventPosition), c =>
			{
				((GuildEventPosition)c)._rewardButton = Parts(c, new[] { "reward", "noRank", "rewarded" }).ToArray();
				((GuildEventPosition)c)._itemInfo = new[] { "item1", "item2", "item3", "item4" }.Select(n => (UIDataModel.UIItemObject)Part(c, n, typeof(UIDataModel.UIItemObject))).ToArray();
			} },
		// The guild bonus popup's three tabs: open bonuses, payment and scramble.
		{ typeof(GuildBonus), c => ((GuildBonus)c)._subTab = new[] { eGuildBnousTab.GuildBonusOpen, eGuildBnousTab.GuildBonusPayment, eGuildBnousTab.GuildBonusScramble }
			.Select(t => { GuildBonusTabBase tab = (GuildBonusTabBase)Part(c, t.ToString(), t == eGuildBnousTab.GuildBonusOpen ? typeof(GuildBonusTab)
				: t == eGuildBnousTab.GuildBonusPayment ? typeof(GuildBonusTabGet) : typeof(GuildBonusTabScramble)); tab._tabType = t;
				return new GuildBonus.TabModel { _tabType = t, _tabObject = tab }; }).ToList() },
		// The open bonus tab: a row for the gold, gem and jackpot bonuses.
		{ typeof(GuildBonusTab), c => ((GuildBonusTab)c)._modelList = new[] { eGuildBnousType.Gold, eGuildBnousType.Jam, eGuildBnousType.Jackpot }
			.Select(t => { GuildBnousModel model = (GuildBnousModel)Part(c, t.ToString(), typeof(GuildBnousModel)); model._modelType = t; return model; }).ToList() },
		// The payment tab: a package button for gold, gems and hero pieces.
		{ typeof(GuildBonusTabGet), c => ((GuildBonusTabGet)c)._modelList = new[] { eGuildBnousGiveType.Gold, eGuildBnousGiveType.Jam, eGuildBnousGiveType.HeroPiece }
			.Select(t => { GuildBnousGiveModel model = (GuildBnousGiveModel)Part(c, t.ToString(), typeof(GuildBnousGiveModel)); model._type = t; return model; }).ToList() },
		// The scramble tab's grid row (kept inactive as a prefab is).
		{ typeof(GuildBonusTabScramble), c =>
			{
				((GuildBonusTabScramble)c)._grid.itemPrefab = Part(c, "scrambleRow", typeof(GuildBnousScrambleModel)).transform;
				((GuildBonusTabScramble)c)._grid.itemPrefab.gameObject.SetActive(false);
			} },
		// The management popup's four tabs, each with the permissions that show it (the admin tab: any of its buttons').
		{ typeof(GuildMgt), c => ((GuildMgt)c)._guildTabList = new[] { eGuildMgtTab.Info, eGuildMgtTab.Member, eGuildMgtTab.Admin, eGuildMgtTab.Diary }.Select(t =>
			{
				GuildMgtTabBase tab = (GuildMgtTabBase)Part(c, t.ToString(), t == eGuildMgtTab.Info ? typeof(GuildMgtTabInfo) : t == eGuildMgtTab.Member ? typeof(GuildMgtTabMember)
					: t == eGuildMgtTab.Admin ? typeof(GuildMgtTabModifity) : typeof(GuildMgtTabDiary));
				tab._tabType = t;
				tab._permissionList = t != eGuildMgtTab.Admin ? new List<eGuildPermissionType> { eGuildPermissionType.AllAllow } : new List<eGuildPermissionType> { eGuildPermissionType.Emblem,
					eGuildPermissionType.Public, eGuildPermissionType.Intro, eGuildPermissionType.Notice, eGuildPermissionType.Handover, eGuildPermissionType.Dissolution };
				return new GuildMgt.TabModel { _tabType = t, _tabObject = tab };
			}).ToList() },
		// The management info tab's member row (kept inactive as a prefab is).
		{ typeof(GuildMgtTabInfo), c => { ((GuildMgtTabInfo)c)._grid.itemPrefab = Part(c, "memberRow", typeof(GuildMgtInfoMemberModel)).transform; ((GuildMgtTabInfo)c)._grid.itemPrefab.gameObject.SetActive(false); } },
		// The diary tab's row (kept inactive as a prefab is).
		{ typeof(GuildMgtTabDiary), c => { ((GuildMgtTabDiary)c)._grid.itemPrefab = Part(c, "diaryRow", typeof(GuildMgtDiaryModel)).transform; ((GuildMgtTabDiary)c)._grid.itemPrefab.gameObject.SetActive(false); } },
		// The member tab's sub-tabs (members, invites, join requests), each with its row and the permission that enables it.
		{ typeof(GuildMgtTabMember), c => ((GuildMgtTabMember)c)._subTab = new[] { eGuildMgtSubTab.Member, eGuildMgtSubTab.Invite, eGuildMgtSubTab.JoinComfirm }.Select(t =>
			{
				GuildMgtSubTabBase tab = (GuildMgtSubTabBase)Part(c, t.ToString(), t == eGuildMgtSubTab.Member ? typeof(GuildMgtSubTabMemberList)
					: t == eGuildMgtSubTab.Invite ? typeof(GuildMgtSubTabInviteList) : typeof(GuildMgtSubTabJoinComfirmList));
				tab._tabType = t;
				tab._permissionChecker._permissionType = t == eGuildMgtSubTab.Member ? eGuildPermissionType.AllAllow : t == eGuildMgtSubTab.Invite ? eGuildPermissionType.Invite : eGuildPermissionType.approval;
				tab._listModel = Part(tab, "row", t == eGuildMgtSubTab.Member ? typeof(GuildMgtMemberModel) : t == eGuildMgtSubTab.Invite ? typeof(GuildMgtInvitedModel) : typeof(GuildMgtJoinComfirmModel)).gameObject;
				tab._listModel.SetActive(false);
				return new GuildMgtTabMember.SubTabModel { _tabType = t, _tabObject = tab };
			}).ToList() },
		// A member row's last login: a marker for each eLastLoginTime, in that order.
		{ typeof(GuildLoginTimeModel), c => ((GuildLoginTimeModel)c)._timeMarker = Enum.GetValues(typeof(eLastLoginTime)).Cast<eLastLoginTime>().Where(t => t != eLastLoginTime.Max)
			.Select(t => new GuildLoginTimeModel.TimeMarker { _loginTime = t, _gameObject = Part(c, t.ToString()).gameObject }).ToList() },
		// The member list's two sort lists, wired to their handlers.
		{ typeof(GuildMgtSubTabMemberList), c =>
			{
				((GuildMgtSubTabMemberList)c)._orderBy.onChange.Add(new EventDelegate((MonoBehaviour)c, "OnReSortingBy"));
				((GuildMgtSubTabMemberList)c)._orderKind.onChange.Add(new EventDelegate((MonoBehaviour)c, "OnReSortingKind"));
			} },
		// The invite popup's row of a recommended player (kept inactive as a prefab is).
		{ typeof(GuildMgtInvitePopup), c => { ((GuildMgtInvitePopup)c)._grid.itemPrefab = Part(c, "userRow", typeof(GuildMgtInviteForGuildModel)).transform; ((GuildMgtInvitePopup)c)._grid.itemPrefab.gameObject.SetActive(false); } },
		// The handover's member list: its member row (kept inactive as a prefab is).
		{ typeof(GuildMgtSelectMemberPopup), c => { ((GuildMgtSelectMemberPopup)c)._handOverPrefab = Part(c, "memberRow", typeof(GuildMgtMemberModel)).gameObject; ((GuildMgtSelectMemberPopup)c)._handOverPrefab.SetActive(false); } },
		// The development screen: per donation (free, gold, small gem, big gem) its point, price, give and reward labels and its done mark;
		// five weekly and five total ranking rows.
		{ typeof(GuildDevelopment), c =>
			{
				GuildDevelopment development = (GuildDevelopment)c;
				string[] gives = { "free", "gold", "smallGem", "bigGem" };
				development._getPointText = gives.Select(n => (UILabel)Part(c, n + "GetPoint", typeof(UILabel))).ToArray();
				development._buyPointText = gives.Select(n => (UILabel)Part(c, n + "BuyPoint", typeof(UILabel))).ToArray();
				development._givePointText = gives.Select(n => (UILabel)Part(c, n + "GivePoint", typeof(UILabel))).ToArray();
				development._rewardItemVaueText = gives.Select(n => (UILabel)Part(c, n + "Reward", typeof(UILabel))).ToArray();
				development._giveCompleteObj = Parts(c, gives.Select(n => n + "Complete")).ToArray();
				development._rankingWeeklyModelList = Enumerable.Range(1, 5).Select(i => (GuildDevelopRankingModel)Part(c, "weekly" + i, typeof(GuildDevelopRankingModel))).ToList();
				development._rankingTotalModelList = Enumerable.Range(1, 5).Select(i => (GuildDevelopRankingModel)Part(c, "total" + i, typeof(GuildDevelopRankingModel))).ToList();
			} },
		// The weekly donation gauge: per reward step its slider, count label and chest.
		{ typeof(GuildDonationClearManager), c =>
			{
				GuildDonationClearManager clear = (GuildDonationClearManager)c;
				string[] steps = { "step1", "step2", "step3", "step4" };
				clear._slider = steps.Select(n => (UISlider)Part(c, n + "Slider", typeof(UISlider))).ToArray();
				clear._displayGiveNums = steps.Select(n => (UILabel)Part(c, n + "Count", typeof(UILabel))).ToList();
				clear._rewardBoxList = steps.Select(n => (MapClearRewardBox)Part(c, n + "Chest", typeof(MapClearRewardBox))).ToList();
			} },
		// The temple's two grids, every buff and the buffs owned, with their rows (kept inactive as a prefab is).
		{ typeof(GuildTemple), c => ((GuildTemple)c)._templeGrid = new[] { typeof(UIDataModel.UITempleListObject), typeof(UIDataModel.UITempleMyInfoListObject) }.Select(t =>
			{
				UIBaseGrid grid = (UIBaseGrid)Part(c, t.Name, typeof(UIBaseGrid));
				grid.itemPrefab = Part(grid, "row", t).transform;
				grid.itemPrefab.gameObject.SetActive(false);
				return grid;
			}).ToArray() },
		// A temple row: its cost labels, its level info (next level, max) and its upgrade buttons (on, off).
		{ typeof(UIDataModel.UITempleListObject), c =>
			{
				((UIDataModel.UITempleListObject)c)._buffCost = new[] { (UILabel)Part(c, "cost", typeof(UILabel)) };
				((UIDataModel.UITempleListObject)c)._buffLvInfo = Parts(c, new[] { "nextLevel", "maxLevel" }).ToArray();
				((UIDataModel.UITempleListObject)c)._buffUpBtn = Parts(c, new[] { "upgrade", "upgradeOff" }).ToArray();
			} },
		// The temple level-up popup's minus, plus and max buttons (on, off).
		{ typeof(UIPopupTempleLevelUp), c =>
			{
				((UIPopupTempleLevelUp)c)._buffMinusBtn = Parts(c, new[] { "minus", "minusOff" }).ToArray();
				((UIPopupTempleLevelUp)c)._buffPlusBtn = Parts(c, new[] { "plus", "plusOff" }).ToArray();
				((UIPopupTempleLevelUp)c)._buffMaxBtn = Parts(c, new[] { "max", "maxOff" }).ToArray();
			} },
		// The guild boss lobby: an anchor for each weekday's tab, the three party slots with their weekly-hero marks, the week's three
		// recommended heroes, and the start buttons (play, replay, disabled) with their entry count labels.
		{ typeof(UI_Pop_GuildBoss_Lobby), c =>
			{
				UI_Pop_GuildBoss_Lobby lobby = (UI_Pop_GuildBoss_Lobby)c;
				string[] three = { "1", "2", "3" };
				lobby._tabAnchors = Parts(c, Enumerable.Range(0, 7).Select(i => "tab" + i)).ToArray();
				lobby._PlayerHeroInfos = three.Select(n => (UIDataModel.UnitIconModelBase)Part(c, "player" + n, typeof(UIDataModel.UnitIconModelBase))).ToList();
				lobby._heroWeeklyEffect = Parts(c, three.Select(n => "weeklyEffect" + n)).ToList();
				lobby._weeklyHeroLst = three.Select(n => (UIHeroFaceAnimation)Part(c, "weeklyHero" + n, typeof(UIHeroFaceAnimation))).ToList();
				lobby._startButtons = Parts(c, Enum.GetNames(typeof(UI_Pop_GuildBoss_Lobby.eStartButtonState))).ToArray();
				lobby._remainCount = lobby._startButtons.Select(b => (UILabel)Part(c, b.name + "Count", typeof(UILabel))).ToArray();
			} },
		// The guild create tab's emblem grids (background, mark, colour), each with its item (kept inactive as a prefab is).
		{ typeof(GuildCreat), c => ((GuildCreat)c)._gridList = new[] { eEmblemElement.bg, eEmblemElement.mark, eEmblemElement.color }.Select(t =>
			{
				GameObject element = Part(c, t + "Item", typeof(GuildCreateSelectModel)).gameObject;
				element.SetActive(false);
				return new GuildCreat.GridModel { _gridType = t, _grid = (UIGrid)Part(c, t + "Grid", typeof(UIGrid)), _element = element };
			}).ToList() },
		// The emblem change popup's emblem picker: its grids, as the create tab's.
		{ typeof(GuildEmblemCreateBase), c => ((GuildEmblemCreateBase)c)._gridList = new[] { eEmblemElement.bg, eEmblemElement.mark, eEmblemElement.color }.Select(t =>
			{
				GameObject element = Part(c, t + "Item", typeof(GuildCreateSelectModel)).gameObject;
				element.SetActive(false);
				return new GuildEmblemCreateBase.GridModel { _gridType = t, _grid = (UIGrid)Part(c, t + "Grid", typeof(UIGrid)), _element = element };
			}).ToList() },
		// The sweep popup's result box: its effect's tween.
		{ typeof(UISweepObject), c => ((UISweepObject)c)._effTween = (UITweener)Part(c, "eff", typeof(TweenAlpha)) },
		// The area map (MapObjects/<Area_Map_Resource>): the stage anchors of its normal (Stage_Object_1..10) and elite (1..6) modes.
		{ typeof(UISelectMapInfo), c =>
			{
				UISelectMapInfo map = (UISelectMapInfo)c;
				map._nomalObj = Part(c, "normal").gameObject;
				map._eliteObj = Part(c, "elite").gameObject;
				for (int i = 1; i <= 10; i++)
					Part(map._nomalObj.transform, "Stage_Object_" + i);
				for (int i = 1; i <= 6; i++)
					Part(map._eliteObj.transform, "Stage_Object_" + i);
			} },
		// The daily dungeon card: its weekday marks, on and off, Monday to Sunday.
		{ typeof(UIDataModel.UIDailyDungeonSelectObject), c =>
			{
				string[] days = { "mon", "tue", "wed", "thu", "fri", "sat", "sun" };
				((UIDataModel.UIDailyDungeonSelectObject)c)._weekMarksOn = days.Select(n => (UISprite)Part(c, n + "On", typeof(UISprite))).ToArray();
				((UIDataModel.UIDailyDungeonSelectObject)c)._weekMarksOff = days.Select(n => (UISprite)Part(c, n + "Off", typeof(UISprite))).ToArray();
			} },
		// The underground dungeon: its floor grid's row prefab (a floor row, kept inactive as a prefab is), the enemy buff icons and the team's three hero icons.
		{ typeof(UIDataModel.UI_Pop_UnderDungeon), c =>
			{
				((UIDataModel.UI_Pop_UnderDungeon)c)._baseGrid.itemPrefab = Part(c, "floorRow", typeof(UIDataModel.UI_Element_UnderDungeon)).transform;
				((UIDataModel.UI_Pop_UnderDungeon)c)._baseGrid.itemPrefab.gameObject.SetActive(false);
				((UIDataModel.UI_Pop_UnderDungeon)c)._sprEnemyBuffIcons = new[] { "buff1", "buff2" }.Select(n => (UISprite)Part(c, n, typeof(UISprite))).ToArray();
				((UIDataModel.UI_Pop_UnderDungeon)c)._PlayerHeroInfos = new[] { "hero1", "hero2", "hero3" }.Select(n => (UIDataModel.UnitIconModelBase)Part(c, n, typeof(UIDataModel.UnitIconModelBase))).ToList();
			} },
		// The underground floor row: its treasure box of each eRareLevel (normal, rare).
		{ typeof(UIDataModel.UI_Element_UnderDungeon), c => ((UIDataModel.UI_Element_UnderDungeon)c)._boxs = new[] { "normal", "rare" }
			.Select(n => (UIDataModel.UIUnderDungeonBox)Part(c, n, typeof(UIDataModel.UIUnderDungeonBox))).ToArray() },
		// The guild arena ranking popup: its two tabs (guild, personal), a mark for each member grade, and each grid's row (kept inactive as a prefab is).
		{ typeof(GuildRankingPopup), c =>
			{
				GuildRankingPopup ranking = (GuildRankingPopup)c;
				ranking._rankingTab._tabObjs = new[] { "guildTab", "personalTab" }.Select(n => (UITabButton)Part(c, n, typeof(UITabButton))).ToList();
				ranking._guildGrade = Parts(c, Enum.GetNames(typeof(eGuildMemberGrade)).Where(n => n != "max")).ToList();
				ranking._guildGrid.itemPrefab = Part(c, "guildRow", typeof(UIDataModel.GuildSurvivalRankingGuildList)).transform;
				ranking._userGrid.itemPrefab = Part(c, "userRow", typeof(UIDataModel.GuildSurvivalRankingUserList)).transform;
				ranking._guildGrid.itemPrefab.gameObject.SetActive(false);
				ranking._userGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// A ranking row's rank icons (first, second, third, others).
		{ typeof(UIDataModel.GuildSurvivalRankingGuildList), c => ((UIDataModel.GuildSurvivalRankingGuildList)c)._rankIcon = Parts(c, new[] { "rank1", "rank2", "rank3", "rankOther" }).ToList() },
		// A member ranking row's rank icons and its member grade marks.
		{ typeof(UIDataModel.GuildSurvivalRankingUserList), c =>
			{
				((UIDataModel.GuildSurvivalRankingUserList)c)._rankIcon = Parts(c, new[] { "rank1", "rank2", "rank3", "rankOther" }).ToList();
				((UIDataModel.GuildSurvivalRankingUserList)c)._guildGrade = Parts(c, Enum.GetNames(typeof(eGuildMemberGrade)).Where(n => n != "max")).ToList();
			} },
		// The PVE HUD's battle info: the anchors of the two allies' hero panels (team slots 2 and 3).
		{ typeof(UIBattleInfoPve), c => ((UIBattleInfoPve)c)._allyParents = Parts(c, new[] { "ally1", "ally2" }).ToList() },
		// The hero dungeon lobby: its hero grid's row prefab (a big hero card, kept inactive as a prefab is) and its role tabs, each
		// wired to its handler; the all tab starts on.
		{ typeof(UI_Pop_HeroDungeon_Lobby), c =>
			{
				((UI_Pop_HeroDungeon_Lobby)c)._heroGrid.itemPrefab = Part(c, "heroCard", typeof(UIDataModel.UI_Element_HeroBookHeroBig)).transform;
				((UI_Pop_HeroDungeon_Lobby)c)._heroGrid.itemPrefab.gameObject.SetActive(false);
				Tab(c, (UIToggle)Part(c, "allTab", typeof(UIToggle)), ((UI_Pop_HeroDungeon_Lobby)c).TabAllHeroShow, true);
				Tab(c, (UIToggle)Part(c, "tankTab", typeof(UIToggle)), ((UI_Pop_HeroDungeon_Lobby)c).TabShowTank);
				Tab(c, (UIToggle)Part(c, "dealerTab", typeof(UIToggle)), ((UI_Pop_HeroDungeon_Lobby)c).TabShowDealer);
				Tab(c, (UIToggle)Part(c, "supportTab", typeof(UIToggle)), ((UI_Pop_HeroDungeon_Lobby)c).TabShowSupport);
			} },
		// The big hero card: its tier, role and element marks, for the hero owned and not.
		{ typeof(UIDataModel.UI_Element_HeroBookHeroBig), c =>
			{
				string[] marks = { "tier", "role", "element" };
				((UIDataModel.UI_Element_HeroBookHeroBig)c)._ableinfos = marks.Select(n => (UISprite)Part(c, n + "On", typeof(UISprite))).ToArray();
				((UIDataModel.UI_Element_HeroBookHeroBig)c)._disableInfos = marks.Select(n => (UISprite)Part(c, n + "Off", typeof(UISprite))).ToArray();
			} },
		// The hero dungeon's stage list: its grid's row prefab (a stage row, kept inactive as a prefab is).
		{ typeof(UIPopHeroStageShortCut_HeroStage), c =>
			{
				((UIPopHeroStageShortCut_HeroStage)c)._heroGrid.itemPrefab = Part(c, "stageRow", typeof(UIDataModel.UI_Element_HeroDungeon)).transform;
				((UIPopHeroStageShortCut_HeroStage)c)._heroGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// The HeroDungeon scene's HUD, as PVEBattle's: the battle info and the battle control.
		{ typeof(HeroDungeonScene), c =>
			{
				Part(c, "UIBattleInfoPve", typeof(UIBattleInfoPve));
				Part(c, "UIBattleControl", typeof(UIBattleControl));
			} },
		// The area map's star chests: three chests, each with its star count labels (front and back) and reward icon.
		{ typeof(MapClearRewardManager), c =>
			{
				MapClearRewardManager chests = (MapClearRewardManager)c;
				string[] names = { "chest1", "chest2", "chest3" };
				chests._rewardBoxList = names.Select(n => (MapClearRewardBox)Part(c, n, typeof(MapClearRewardBox))).ToList();
				chests._displayStarNums = names.Select(n => (UILabel)Part(c, n + "Stars", typeof(UILabel))).ToList();
				chests._displayBackStarNums = names.Select(n => (UILabel)Part(c, n + "BackStars", typeof(UILabel))).ToList();
				chests._rewardIcon = Parts(c, names.Select(n => n + "Reward")).ToList();
			} },
		// The guild arena's and the guild boss's result screens hold the result screen's hero rows.
		{ typeof(UIPopGuildSurvivalResult), c => PrefabContent[typeof(UIPopBattleResult)](c) },
		{ typeof(UIPopGuildBossResult), c => PrefabContent[typeof(UIPopBattleResult)](c) },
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
		// The daily quest screen: its grid's quest row (kept inactive as a prefab is), its one tab's toggle (on, wired to its handler)
		// and the four quest point rewards (item, point, stamp, effect).
		{ typeof(UI_Pop_QuestDaily), c =>
			{
				UI_Pop_QuestDaily quest = (UI_Pop_QuestDaily)c;
				quest._toggleTab = new[] { Tab(c, (UIToggle)Part(c, "dailyTab", typeof(UIToggle)), quest.TabDayQuestShow, true) };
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
		// The death room's kill targets: a label and a check for each of its three star steps.
		{ typeof(DeathRoomTargetCount), c =>
			{
				string[] steps = { "step1", "step2", "step3" };
				((DeathRoomTargetCount)c)._starGradeKillCount = steps.Select(n => (UILabel)Part(c, n + "Kills", typeof(UILabel))).ToArray();
				((DeathRoomTargetCount)c)._clearCheck = Parts(c, steps.Select(n => n + "Check")).ToArray();
			} },
		// The daily, survival and underground result screens: the result screen's hero rows, as UIPopBattleResult's.
		{ typeof(UIPopDailyDungeonResult), c => PrefabContent[typeof(UIPopBattleResult)](c) },
		{ typeof(UIPopSuvivalResult), c => PrefabContent[typeof(UIPopBattleResult)](c) },
		{ typeof(UIPopUnderDungeonResult), c => PrefabContent[typeof(UIPopBattleResult)](c) },
		// The arena lobby's row prefabs, an arena row for the challenge grid and one for the ranking grid (kept inactive as a prefab is).
		{ typeof(UIPopPvpArenaLobby), c =>
			{
				((UIPopPvpArenaLobby)c)._challengePrefab = Part(c, "challengeRow", typeof(UIArenaGridModel)).gameObject;
				((UIPopPvpArenaLobby)c)._rankingPrefab = Part(c, "rankingRow", typeof(UIArenaGridModel)).gameObject;
				((UIPopPvpArenaLobby)c)._challengePrefab.SetActive(false);
				((UIPopPvpArenaLobby)c)._rankingPrefab.SetActive(false);
			} },
		// The PVP loading screen's hero card anchors: three a team, blue 0 to 2 and red 3 to 5 (a death match fills them in turn).
		{ typeof(UIPVPLoadingBaseModel), c => ((UIPVPLoadingBaseModel)c)._attachList = Parts(c, Enumerable.Range(0, 6).Select(i => "anchor" + i)).ToList() },
		// The PVP ready check's player slots, six (a death match's players).
		{ typeof(UIPVPMatchReady), c => ((UIPVPMatchReady)c)._userList = Enumerable.Range(1, 6).Select(i => (PVPUserInfoSlot)Part(c, "slot" + i, typeof(PVPUserInfoSlot))).ToList() },
		// The PVP hero selection's sort tabs (all and recommended in the small grid, all five sorts in the big one), each calling
		// its sort's TabCB handler as it changes, and its grid's row prefab (a hero cell, kept inactive as a prefab is).
		{ typeof(UIPvpMatchHeroSelecter), c =>
			{
				UIPvpMatchHeroSelecter selecter = (UIPvpMatchHeroSelecter)c;
				selecter._tabModel = new[] { UIPvpMatchHeroSelecter.eHeroSelectGridMode.small, UIPvpMatchHeroSelecter.eHeroSelectGridMode.big }
					.SelectMany(m => (m == UIPvpMatchHeroSelecter.eHeroSelectGridMode.small ? new[] { eGridSortType.all, eGridSortType.Recommend } : (eGridSortType[])Enum.GetValues(typeof(eGridSortType)))
					.Select(t =>
					{
						UIToggle tab = (UIToggle)Part(c, m + "_" + t, typeof(UIToggle));
						Action<bool> handler = t == eGridSortType.all ? selecter.TabCBAllHeroShow : t == eGridSortType.Tanker ? selecter.TabCBShowTanker
							: t == eGridSortType.DameageDealer ? selecter.TabCBShowDealer : t == eGridSortType.Support ? (Action<bool>)selecter.TabCBShowSupport : selecter.TabCBShowRecommend;
						EventDelegate.Add(tab.onChange, () => handler(UIToggle.current.value));
						return new UIPvpMatchHeroSelecter.TabModel { _gridMode = m, _gridType = t, _tabToogle = tab };
					})).ToList();
				selecter._heroGrid.itemPrefab = Part(c, "heroRow", typeof(UIDataModel.UIPvpMatchHeroSelectModel)).transform;
				selecter._heroGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// The PVP hero info's three skill icons.
		{ typeof(UIPvpMatch_HeroInfo), c => ((UIPvpMatch_HeroInfo)c)._skillSprite = new[] { "skill1", "skill2", "skill3" }.Select(n => (UISprite)Part(c, n, typeof(UISprite))).ToArray() },
		// The PVP match lobby's ranking grid row (a MatchLobbyObject, kept inactive as a prefab is), with the rank marks of ranks 1 to 3,
		// and its tab buttons, one an eTabType in its order, each a button that clicks its tab.
		{ typeof(MatchLobbyMain), c =>
			{
				((MatchLobbyMain)c)._rankingGrid.itemPrefab = Part(c, "rankingRow", typeof(MatchLobbyObject)).transform;
				((MatchLobbyMain)c)._rankingGrid.itemPrefab.gameObject.SetActive(false);
				((MatchLobbyMain)c)._tapControl._tabObjs = Enum.GetNames(typeof(MatchLobbyMain.eTabType))
					.Select(n => { UITabButton tab = (UITabButton)Part(((MatchLobbyMain)c)._tapControl, n, typeof(UITabButton)); tab.GetComponent<UIButton>().onClick.Add(new EventDelegate(tab, "Click_Tab")); return tab; }).ToList();
			} },
		{ typeof(MatchLobbyObject), c => ((MatchLobbyObject)c)._rankMarks = Parts(c, new[] { "rank1", "rank2", "rank3" }).ToList() },
		// The invite lobby's friend and guild grid rows (a PVPInvitePlayerModel each, kept inactive as a prefab is).
		{ typeof(PVPTabInviteListManager), c =>
			{
				PVPTabInviteListManager list = (PVPTabInviteListManager)c;
				list._friendInviteListGrid.itemPrefab = Part(c, "friendRow", typeof(PVPInvitePlayerModel)).transform;
				list._guildInviteListGrid.itemPrefab = Part(c, "guildRow", typeof(PVPInvitePlayerModel)).transform;
				list._friendInviteListGrid.itemPrefab.gameObject.SetActive(false);
				list._guildInviteListGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// An invite row's mark for each InviteState.
		{ typeof(PVPInvitePlayerModel), c => ((PVPInvitePlayerModel)c)._inviteList = ((InviteState[])Enum.GetValues(typeof(InviteState)))
			.Select(s => new PVPInvitePlayerModel.Invite { _inviteState = s, _target = Part(c, s.ToString()).gameObject }).ToList() },
		// The invite lobby's three member slots (a team), numbered 1 to 3.
		{ typeof(PVPInviteLobbyModel), c => ((PVPInviteLobbyModel)c)._userInfoes = Enumerable.Range(1, 3)
			.Select(i => new PVPInviteLobbyModel.UserInfoSlot { _slotNo = i, _info = (PVPUserInfoSlot)Part(c, "slot" + i, typeof(PVPUserInfoSlot)) }).ToList() },
		// The invite lobby's friend and guild tabs, inactive until the player is in the room: toggles whose change calls OnTab
		// with the tab's type; the friend tab starts on.
		{ typeof(PVPInviteLobbyManager), c => ((PVPInviteLobbyManager)c)._tabInitList = new[] { eInviteLobbyTabType.Friend, eInviteLobbyTabType.Guild }.Select(t =>
			{
				UIToggle tab = (UIToggle)Part(c, t.ToString(), typeof(UIToggle));
				tab.startsActive = t == eInviteLobbyTabType.Friend;
				EventDelegate.Add(tab.onChange, () => ((PVPInviteLobbyManager)c).OnTab(UIToggle.current.value, t));
				tab.gameObject.SetActive(false);
				return tab.gameObject;
			}).ToList() },
		// The DeathMatchScene scene's HUD (the death match's battle info and the battle control) and its map's first spawn point.
		{ typeof(PVP.DeathMatchScene), c =>
			{
				Part(c, "UIBattleInfoPvpDeath", typeof(UIBattleInfoPvpDeath));
				Part(c, "UIBattleControl", typeof(UIBattleControl));
				Part(c, "spawnpoint1", typeof(PVP.SpawnPoint)).tag = ConstValues.Tags._spawnpoint;
			} },
		// The PVP result screen's arena, death match and team parts: the offsets shown for Arena_Expert, Arena_DeathMatch and the
		// team matches hold their UI models, the arena's with the illustrations of the team's three heroes.
		{ typeof(UIPopPvPResult), c =>
			{
				((UIPopPvPResult)c)._offsetArenaPlay.GetComponent<PVPResultUIModelArenaPlay>();
				((UIPopPvPResult)c)._offsetDeath.GetComponent<PVPResultUIModelDeath>();
				((UIPopPvPResult)c)._offsetTeam.GetComponent<PVPResultUIModelTeam>();
			} },
		{ typeof(PVPResultUIModelArenaPlay), c => ((PVPResultUIModelArenaPlay)c)._illustHero = new[] { "hero1", "hero2", "hero3" }.Select(n => (UISprite)Part(c, n, typeof(UISprite))).ToList() },
		// The death match lobby's reward part of the player's weekly rank: an item reward.
		{ typeof(MatchLobbyDeath), c => ((MatchLobbyDeath)c)._rewardItem = (UIRewardBase)Part(c, "rewardItem", typeof(UIRewardItem)) },
		// The last league season's ranking popup: its grid's row (a UIPVPSeasonRankModel, kept inactive as a prefab is), with
		// the rank icons of ranks 1, 2 and the others.
		{ typeof(UIPVPBeforeSeasonRankPop), c =>
			{
				((UIPVPBeforeSeasonRankPop)c)._grid.itemPrefab = Part(c, "rankRow", typeof(UIPVPSeasonRankModel)).transform;
				((UIPVPBeforeSeasonRankPop)c)._grid.itemPrefab.gameObject.SetActive(false);
			} },
		{ typeof(UIPVPSeasonRankModel), c => ((UIPVPSeasonRankModel)c)._rankIcon = Parts(c, new[] { "rank1", "rank2", "rank3" }).ToList() },
		// The hero list's grid row prefab (a hero row, kept inactive as a prefab is) and its tabs (all, tanker, dealer, support), each
		// wired to its handler.
		{ typeof(UIPopHeroList), c =>
			{
				((UIPopHeroList)c)._heroGrid.itemPrefab = Part(c, "heroRow", typeof(UIDataModel.UI_Element_HeroList)).transform;
				((UIPopHeroList)c)._heroGrid.itemPrefab.gameObject.SetActive(false);
				Tab(c, ((UIPopHeroList)c)._allHeroShowToggle, ((UIPopHeroList)c).TabAllHeroShow);
				Tab(c, (UIToggle)Part(c, "tankerTab", typeof(UIToggle)), ((UIPopHeroList)c).TabShowTanker);
				Tab(c, (UIToggle)Part(c, "dealerTab", typeof(UIToggle)), ((UIPopHeroList)c).TabShowDealer);
				Tab(c, (UIToggle)Part(c, "supportTab", typeof(UIToggle)), ((UIPopHeroList)c).TabCbShoWSupport);
			} },
		// The hero list's row: the tier, role and element icons of its owned and unowned faces.
		{ typeof(UIDataModel.UI_Element_HeroList), c =>
			{
				((UIDataModel.UI_Element_HeroList)c)._ableinfos = new[] { "tier", "role", "element" }.Select(n => (UISprite)Part(c, "able_" + n, typeof(UISprite))).ToArray();
				((UIDataModel.UI_Element_HeroList)c)._disableInfos = new[] { "tier", "role", "element" }.Select(n => (UISprite)Part(c, "disable_" + n, typeof(UISprite))).ToArray();
			} },
		// The hero info screen's tab buttons, one a HeroInfoTabType after None in its order, each a button that clicks its tab.
		{ typeof(UI.UIHeroInfoController), c => ((UI.UIHeroInfoController)c)._tapControl._tabObjs = Enum.GetNames(typeof(UI.UIHeroInfoController.HeroInfoTabType)).Skip(1)
			.Select(n => { UITabButton tab = (UITabButton)Part(((UI.UIHeroInfoController)c)._tapControl, n, typeof(UITabButton)); tab.GetComponent<UIButton>().onClick.Add(new EventDelegate(tab, "Click_Tab")); return tab; }).ToList() },
		// The hero detail page's three active skill icons.
		{ typeof(HeroInfo_ContentPage), c => ((HeroInfo_ContentPage)c)._activeSkillList = new[] { "skill1", "skill2", "skill3" }.Select(n => (UISkillIconModel)Part(c, n, typeof(UISkillIconModel))).ToList() },
		// The status graph's mesh renderer with its material.
		{ typeof(StatusGraph), c => c.GetComponent<MeshRenderer>().sharedMaterials = new[] { new Material(Shader.Find("Sprites/Default")) } },
		// The summon result's three active skill rows: icon, name, description, cooldown and skill point labels.
		{ typeof(UIPopHeroSummon), c =>
			{
				UIPopHeroSummon pop = (UIPopHeroSummon)c;
				string[] rows = { "skill1", "skill2", "skill3" };
				pop._skillSprite = rows.Select(n => (UISprite)Part(c, n + "Icon", typeof(UISprite))).ToArray();
				pop._skillName = rows.Select(n => (UILabel)Part(c, n + "Name", typeof(UILabel))).ToArray();
				pop._skillInfo = rows.Select(n => (UILabel)Part(c, n + "Info", typeof(UILabel))).ToArray();
				pop._skillCoolTime = rows.Select(n => (UILabel)Part(c, n + "CoolTime", typeof(UILabel))).ToArray();
				pop._skillPoint = rows.Select(n => (UILabel)Part(c, n + "Point", typeof(UILabel))).ToArray();
			} },
		// The skill page: the active and passive tabs' badges and their skill slots, three a tab.
		{ typeof(UIPopHeroSkillInfo), c =>
			{
				UIPopHeroSkillInfo page = (UIPopHeroSkillInfo)c;
				page._notiList = Parts(c, new[] { "activeNoti", "passiveNoti" }).ToList();
				page._activeList = new[] { "active1", "active2", "active3" }.Select(n => (UIDataModel.UISkillListObject)Part(c, n, typeof(UIDataModel.UISkillListObject))).ToList();
				page._passiveList = new[] { "passive1", "passive2", "passive3" }.Select(n => (UIDataModel.UISkillListObject)Part(c, n, typeof(UIDataModel.UISkillListObject))).ToList();
			} },
		// The promotion popup's three material slots.
		{ typeof(UIPopHeroEvloution), c => ((UIPopHeroEvloution)c)._promotionUpNeedItemList = new[] { "material1", "material2", "material3" }.Select(n => (UIDataModel.UIItemObject)Part(c, n, typeof(UIDataModel.UIItemObject))).ToList() },
		// The star grade page's star contents, one a star of eUnitStarGrade from star_1 to star_6.
		{ typeof(UIPopHeroGradeManager), c => ((UIPopHeroGradeManager)c)._starModelList = Enumerable.Range(1, 6)
			.Select(n => { UIGradeStarContent star = (UIGradeStarContent)Part(c, "star" + n, typeof(UIGradeStarContent)); star._starModel = (eUnitStarGrade)n; return star; }).ToList() },
		// A star content: its slot anchors (the steps of a star, the last the hero's slot) and its step and hero slot prefabs (kept
		// inactive as a prefab is), a slot with its star row and hero face.
		{ typeof(UIGradeStarContent), c =>
			{
				UIGradeStarContent star = (UIGradeStarContent)c;
				star._positions = Parts(c, new[] { "pos1", "pos2", "pos3", "pos4", "pos5", "posHero" }).ToList();
				UIHeroStarModel[] models = new[] { "baseStarModel", "heroStarModel" }.Select(n => (UIHeroStarModel)Part(c, n, typeof(UIHeroStarModel))).ToArray();
				foreach (UIHeroStarModel model in models)
				{
					model._starList = Parts(model, Enumerable.Range(1, 6).Select(n => "star" + n)).ToList();
					model._heroFaceIcon = (UIHeroFaceAnimation)Part(model, "heroFace", typeof(UIHeroFaceAnimation));
					model.gameObject.SetActive(false);
				}
				models[1]._heroModel = true;
				star._prefabsBaseStarModel = models[0].gameObject;
				star._prefabsHeroStarModel = models[1].gameObject;
			} },
		// The hero info screen's seven gear slots, one a part of eItem_Parts_Idx from head to weapon.
		{ typeof(ItemGroupControl), c => ((ItemGroupControl)c)._gearItemObject = Enumerable.Range(1, 7)
			.Select(n => { UIDataModel.UIItemObject slot = (UIDataModel.UIItemObject)Part(c, ((eItem_Parts_Idx)n).ToString(), typeof(UIDataModel.UIItemObject)); slot.partidx = (eItem_Parts_Idx)n; return slot; }).ToList() },
		// The smelt page's two stat rows, before and after (the step row's first and second stat).
		{ typeof(EquipSmeltRefinement), c =>
			{
				((EquipSmeltRefinement)c)._beforePreoperty = new[] { "before1", "before2" }.Select(n => (UIStatProperty)Part(c, n, typeof(UIStatProperty))).ToList();
				((EquipSmeltRefinement)c)._afterPreoperty = new[] { "after1", "after2" }.Select(n => (UIStatProperty)Part(c, n, typeof(UIStatProperty))).ToList();
			} },
		// The jewel page's grid row prefab (a jewel row, kept inactive as a prefab is) and its six jewel slots of a gear part.
		{ typeof(Jewel_ContentPage), c =>
			{
				((Jewel_ContentPage)c)._grid.itemPrefab = Part(c, "jewelRow", typeof(UIDataModel.JewelListItemObject)).transform;
				((Jewel_ContentPage)c)._grid.itemPrefab.gameObject.SetActive(false);
				((Jewel_ContentPage)c)._defaultSlotList = Enumerable.Range(1, 6).Select(n => (Jewel_Slot_Info)Part(c, "slot" + n, typeof(Jewel_Slot_Info))).ToList();
			} },
		// A jewel slot's backgrounds, one a colour of eJewelType after None.
		{ typeof(Jewel_Slot_Info), c => ((Jewel_Slot_Info)c)._jewelBg = Parts(c, Enum.GetNames(typeof(eJewelType)).Skip(1)).ToList() },
		// A gear slot's jewel marks, one a jewel slot of its part (six, as the jewel page's slots).
		{ typeof(UIItemJewelInfo), c => ((UIItemJewelInfo)c)._jewelSlotList = Parts(c, Enumerable.Range(1, 6).Select(n => "jewel" + n)).ToList() },
		// The weapon skin piece shop: its grid's row, one a skin.
		{ typeof(UI_Pop_WeaponPieceShop), c =>
			{
				((UI_Pop_WeaponPieceShop)c)._baseGrid.itemPrefab = Part(c, "pieceRow", typeof(UIDataModel.UI_Element_WeaponPieceShop)).transform;
				((UI_Pop_WeaponPieceShop)c)._baseGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// The collection recall popup: the gem and gold paths' percent labels, their buttons (before and after a recall) and prices.
		{ typeof(UIPopHeroCollection), c =>
			{
				UIPopHeroCollection pop = (UIPopHeroCollection)c;
				pop._collectionInfo = new[] { "gemInfo", "goldInfo" }.Select(n => (UILabel)Part(c, n, typeof(UILabel))).ToArray();
				pop._collectionGemButton = Parts(c, new[] { "gemOff", "gemOn" }).ToArray();
				pop._collectionGoldButton = Parts(c, new[] { "goldOff", "goldOn" }).ToArray();
				pop._collectionPrice = new[] { "gemPrice", "goldPrice" }.Select(n => (UILabel)Part(c, n, typeof(UILabel))).ToArray();
				pop._collectionAfter = Parts(c, new[] { "before", "after" }).ToArray();
			} },
		// The slate page: its page tabs and its slots (slot indexes as the slot table's).
		{ typeof(SlateArrangeMent), c =>
			{
				((SlateArrangeMent)c)._slateTabs = new[] { "tab1", "tab2" }.Select(n => (SlateTabModel)Part(c, n, typeof(SlateTabModel))).ToList();
				((SlateArrangeMent)c)._slates = new[] { 1, 2 }.Select(i => (SlateModel)Part(c, "slate" + i, typeof(SlateModel))).ToList();
				for (int i = 0; i < 2; i++)
					((SlateArrangeMent)c)._slates[i]._slateSlotIndex = i + 1;
			} },
		// The rune shop: its grid's row, one a rune.
		{ typeof(UIPopSlateShop), c =>
			{
				((UIPopSlateShop)c)._grid.itemPrefab = Part(c, "runeRow", typeof(UIDataModel.UIStoreRuneListObject)).transform;
				((UIPopSlateShop)c)._grid.itemPrefab.gameObject.SetActive(false);
			} },
		// The hero book's detail: its buff grid's row, one a buff.
		{ typeof(UI_Pop_HeroBookDetail), c =>
			{
				((UI_Pop_HeroBookDetail)c)._buffGrid.itemPrefab = Part(c, "buffRow", typeof(UIDataModel.UI_Element_HeroBook_Buff)).transform;
				((UI_Pop_HeroBookDetail)c)._buffGrid.itemPrefab.gameObject.SetActive(false);
			} },
		// The hero book's buff row: its labels (eLabel order) and a mark for each eHeroBookBuffState.
		{ typeof(UIDataModel.UI_Element_HeroBook_Buff), c =>
			{
				((UIDataModel.UI_Element_HeroBook_Buff)c)._label = new[] { "title", "info", "stepNum" }.Select(n => (UILabel)Part(c, n, typeof(UILabel))).ToArray();
				((UIDataModel.UI_Element_HeroBook_Buff)c)._object = Parts(c, new[] { "locks", "act", "complete" }).ToArray();
			} },
		// The slate page's and the fusion's crest inventory: its crest row.
		{ typeof(CrestInven), c =>
			{
				((CrestInven)c)._crestInvenPrefabs = Part(c, "crestRow", typeof(CrestModel)).gameObject;
				((CrestInven)c)._crestInvenPrefabs.SetActive(false);
			} },
		// The slate screen: its arrangement page and its fusion share the screen's one crest inventory.
		{ typeof(UIPopSlate), c =>
			{
				((UIPopSlate)c)._arrangMent._crestInven = ((UIPopSlate)c)._inven;
				((UIPopSlate)c)._combine._inven = ((UIPopSlate)c)._inven;
			} },
		// The fusion: its two input slots and its result slot.
		{ typeof(SlateCombine), c => ((SlateCombine)c)._slates = Enum.GetValues(typeof(CombineSlateModel.eCombineSlateType)).Cast<CombineSlateModel.eCombineSlateType>()
			.Where(t => t != CombineSlateModel.eCombineSlateType.max).Select(t =>
			{
				CombineSlateModel slot = (CombineSlateModel)Part(c, t.ToString(), typeof(CombineSlateModel));
				slot._combineSlateType = t;
				return slot;
			}).ToList() },
		// The death match HUD's player status slots, one for each of a room's six players.
		{ typeof(UIBattleInfoPvpDeath), c => ((UIBattleInfoPvpDeath)c)._unitInfos = Enumerable.Range(1, 6)
			.Select(i => (UIDataModel.UIUnitPvpMoba)Part(c, "unitInfo" + i, typeof(UIDataModel.UIUnitPvpMoba))).ToList() },
		// A PVP player status slot's team colour mark and HP gauge, one for each E_Team value (None to __Max__).
		{ typeof(UIDataModel.UIUnitPvpMoba), c =>
			{
				var slot = (UIDataModel.UIUnitPvpMoba)c;
				slot._teamColor = Enumerable.Range(0, 8).Select(i => Part(c, "teamColor" + i).gameObject).ToArray();
				slot._teamHpGage = Enumerable.Range(0, 8).Select(i => Part(c, "teamHpGage" + i).gameObject).ToArray();
			} },
		// The Tower of March's floor cards, one a floor (Daily_Dungeon_Tower_Normal to _Hell, 211 to 214).
		{ typeof(UIPopTowerOfMarchStage), c => ((UIPopTowerOfMarchStage)c)._stageObj = Enumerable.Range(1, 4)
			.Select(i => (UIDataModel.UITowerOfMarchSelectObject)Part(c, "floor" + i, typeof(UIDataModel.UITowerOfMarchSelectObject))).ToArray() },
		// A floor card's three hero places: icon, empty decoration, cover and face offset.
		{ typeof(UIDataModel.UITowerOfMarchSelectObject), c =>
			{
				var card = (UIDataModel.UITowerOfMarchSelectObject)c;
				card.hero = Enumerable.Range(1, 3).Select(i => (UIDataModel.UnitIconModelBase)Part(c, "hero" + i, typeof(UIDataModel.UnitIconModelBase))).ToArray();
				card.deco = Parts(c, Enumerable.Range(1, 3).Select(i => "deco" + i)).ToArray();
				card.cover = Parts(c, Enumerable.Range(1, 3).Select(i => "cover" + i)).ToArray();
				card.faceOffset = Parts(c, Enumerable.Range(1, 3).Select(i => "faceOffset" + i)).ToArray();
			} },
		// The league season reward popup's item slots, one a reward row of its rank or tier (four, a chosen count).
		{ typeof(UIPvpSeasonRewardPopup), c => ((UIPvpSeasonRewardPopup)c)._rewardItemList = Enumerable.Range(1, 4)
			.Select(i => (UIDataModel.UIItemObject)Part(c, "reward" + i, typeof(UIDataModel.UIItemObject))).ToList() },
		// The library: its stream sprites (eSprStream order), a notice mark for each tab (main, sub), the tabs' toggles (main,
		// sub, herobook), the detail toggles of the main tab (areas 1 to 10) and of the sub tab (eScenarioSubDetailTab), named
		// <tab>_<n> as TabNameToNumber reads them, and its grids' rows (a scenario, a hero of the hero book).
		{ typeof(UI_Pop_Library), c =>
			{
				((UI_Pop_Library)c)._sprStreams = Enum.GetNames(typeof(UI_Pop_Library.eSprStream)).Select(n => (UISprite)Part(c, n, typeof(UISprite))).ToArray();
				((UI_Pop_Library)c)._objnotic = Parts(c, new[] { "noticeMain", "noticeSub" }).ToArray();
				((UI_Pop_Library)c)._toggleTab = new[] { eScenarioType.main, eScenarioType.sub, eScenarioType.herobook }.Select(t => (UIToggle)Part(c, "tab" + t, typeof(UIToggle))).ToArray();
				((UI_Pop_Library)c)._toggleDetailMainTab = Enumerable.Range(1, 10).Select(i => (UIToggle)Part(c, "Main_" + i, typeof(UIToggle))).ToArray();
				((UI_Pop_Library)c)._toggleDetailSubTab = Enum.GetValues(typeof(eScenarioSubDetailTab)).Cast<int>().Select(i => (UIToggle)Part(c, "Sub_" + i, typeof(UIToggle))).ToArray();
				((UI_Pop_Library)c)._itemPrefab_Library = Part(c, "libraryRow", typeof(UIDataModel.UI_Element_Library)).transform;
				((UI_Pop_Library)c)._itemPrefab_Library.gameObject.SetActive(false);
				((UI_Pop_Library)c)._itemPrefab_HeroBook = Part(c, "heroRow", typeof(UIDataModel.UI_Element_HeroBookHeroSmall)).transform;
				((UI_Pop_Library)c)._itemPrefab_HeroBook.gameObject.SetActive(false);
			} },
		// The library's scenario row: its two number sprites (the second shows on sub scenarios only).
		{ typeof(UIDataModel.UI_Element_Library), c => ((UIDataModel.UI_Element_Library)c)._sprNumber = new[] { "number1", "number2" }
			.Select(n => (UISprite)Part(c, n, typeof(UISprite))).ToArray() },
		// The scenario dialogue: a name label, a line label, a text box and a next mark for each speaker position (left,
		// center, right), an actor for each, and the chapter title's objects and labels (eChapterType order).
		{ typeof(ScenarioDialogue), c =>
			{
				var dialogue = (ScenarioDialogue)c;
				string[] at = { "Left", "Center", "Right" };
				dialogue._labelName = at.Select(n => (UILabel)Part(c, "name" + n, typeof(UILabel))).ToArray();
				dialogue._labelCommunication = at.Select(n => (UILabel)Part(c, "line" + n, typeof(UILabel))).ToArray();
				dialogue._textBox = Parts(c, at.Select(n => "textBox" + n)).ToArray();
				dialogue._nextGoMark = Parts(c, at.Select(n => "next" + n)).ToArray();
				dialogue._actors = at.Select(n => (UIScenarioActor)Part(c, "actor" + n, typeof(UIScenarioActor))).ToList();
				dialogue._objChapter = Parts(c, Enum.GetNames(typeof(Scenario.eChapterType))).ToArray();
				dialogue._lblChapter = Enum.GetNames(typeof(Scenario.eChapterType)).Select(n => (UILabel)Part(c, n + "Label", typeof(UILabel))).ToArray();
			} },
		// The survival lobby's minimap: a slot for each of the 18 stages (UI_Pop_SurvivalLobby._maxStep), in stage order.
		{ typeof(UI_Pop_SurvivalLobby), c => ((UI_Pop_SurvivalLobby)c)._stageInfos = Enumerable.Range(1, 18)
			.Select(i => (UISuvival_StageInfo)Part(c, "stage" + i, typeof(UISuvival_StageInfo))).ToList() },
		// The tutorial overlay: a background for each Tutorial_Event type (Non to PopTip2), each with its step Tutorial_<type>.
		{ typeof(UI_Pop_Tutorials), c => ((UI_Pop_Tutorials)c)._background = Enumerable.Range(0, (int)DataForm.Tutorial_Event.eTutorial_EventType.PopTip2 + 1)
			.Select(i => ((DataForm.Tutorial_Event.eTutorial_EventType)i).ToString())
			.Select(n => Part(c, n, typeof(UI_Pop_Tutorials).Assembly.GetType("Tutorial_" + n)).gameObject).ToArray() },
		// The underground map's door and its light: a position tween for each eDoorAnimation (up, down), in that order, on each.
		{ typeof(UnderDugeonDoor), c =>
			{
				foreach (GameObject go in new[] { c.gameObject, ((UnderDugeonDoor)c)._light })
					foreach (eDoorAnimation ani in Enum.GetValues(typeof(eDoorAnimation)))
						go.AddComponent<TweenPosition>().enabled = false;
			} },
		// The death match result's UI model: the player's hero illustration and the player rows' offsets, one for each of a
		// room's six players.
		{ typeof(PVPResultUIModelDeath), c =>
			{
				((PVPResultUIModelDeath)c)._sprPlayerIllustList = new List<UISprite> { (UISprite)Part(c, "illust", typeof(UISprite)) };
				((PVPResultUIModelDeath)c)._userInfoOffsetList = Enumerable.Range(1, 6)
					.Select(i => new PVPResultUIModelBase.UserInfoOffset { _offset = Part(c, "userInfo" + i).gameObject }).ToList();
			} },
		// A death match result row: a rank mark for each of six places, the nickname and the level labels.
		{ typeof(PVPResultGridModelDeath), c =>
			{
				((PVPResultGridModelDeath)c)._rankings = Enumerable.Range(1, 6).Select(i => Part(c, "rank" + i).gameObject).ToList();
				((PVPResultGridModelDeath)c)._nickName = new List<UILabel> { (UILabel)Part(c, "nickName", typeof(UILabel)) };
				((PVPResultGridModelDeath)c)._levelLabel = new List<UILabel> { (UILabel)Part(c, "level", typeof(UILabel)) };
			} },
		// The MobaScene scene's HUD (the team match's battle info and the battle control) and its map's first spawn point.
		{ typeof(PVP.MobaScene), c =>
			{
				Part(c, "UIBattleInfoPvpMoba", typeof(UIBattleInfoPvpMoba));
				Part(c, "UIBattleControl", typeof(UIBattleControl));
				Part(c, "spawnpoint1", typeof(PVP.SpawnPoint)).tag = ConstValues.Tags._spawnpoint;
			} },
		// A float score's rounding: one decimal, as its format ({0:N1}) shows it (the code's 100 is past what rounding takes).
		{ typeof(UITweenFloatScore), c => ((UITweenFloatScore)c)._floatPosition = 1 },
		// The guild's grade popup: a tab for each grade it offers, each with its grade and a toggle on its shown part (_offset, so
		// a tab hidden as not offered isn't picked), wired to OnToogle with the tab's grade; none starts on.
		{ typeof(GuildMgtChangePermissionPopup), c => ((GuildMgtChangePermissionPopup)c)._gradeList = new[] { eGuildMemberGrade.subMaster, eGuildMemberGrade.honor, eGuildMemberGrade.elite,
			eGuildMemberGrade.normal }.Select(g => { GuildMgtChangePermissionTabModel tab = (GuildMgtChangePermissionTabModel)Part(c, g.ToString(), typeof(GuildMgtChangePermissionTabModel)); tab._grade = g;
				Tab(c, tab._offset.GetComponent<UIToggle>(), on => ((GuildMgtChangePermissionPopup)c).OnToogle(tab._grade, on)); return tab; }).ToList() },
		// The settings tab's toggles, one an eToggleGameOption, each wired to the OnToggle handler of its option (the damage info's
		// have none; SaveOption keeps them); the three quality toggles are one group, one on at a time.
		{ typeof(ui_pop_gamesetting), c =>
			{
				ui_pop_gamesetting s = (ui_pop_gamesetting)c;
				Action<bool>[] handlers = { s.OnToggleBGsound, s.OnToggleEffSound, s.OnToggleVibrate, s.OnToggleAvoidSleepTimeout, s.OnToggleSaveBattery, s.OnToggleControllerButton,
					s.OnToggleControllerJoyStick, null, null, s.OnToggleGameSystemAlarm, s.OnTogglePushAlarm, s.OnToggleNoticeAlarm, s.OnToggleInvateFriend, s.OnToggleInvateFreeWar,
					s.OnToggleInvateGuild, s.OnToggleGameQualityHigh, s.OnToggleGameQualityNormal, s.OnToggleGameQualityLow };
				s._toggleInfos = Enum.GetValues(typeof(ui_pop_gamesetting.eToggleGameOption)).Cast<ui_pop_gamesetting.eToggleGameOption>()
					.Where(t => t != ui_pop_gamesetting.eToggleGameOption.Max).Select(t => new ui_pop_gamesetting.ToggleGameOptionInfo { _type = t, _toggle = (UIToggle)Part(c, t.ToString(), typeof(UIToggle)) }).ToArray();
				foreach (ui_pop_gamesetting.ToggleGameOptionInfo info in s._toggleInfos.Where(i => handlers[(int)i._type] != null))
					Tab(c, info._toggle, handlers[(int)info._type]).group = info._type >= ui_pop_gamesetting.eToggleGameOption.GameQuality_High ? c.GetHashCode() : 0;
			} },
		// The event gacha's event tabs (ten), each with a toggle of the popup's group whose change calls ToggleEvent.
		{ typeof(UIPopGachaEvent), c => ((UIPopGachaEvent)c)._btnEventList = Enumerable.Range(1, 10).Select(i =>
			{
				UIToggle toggle = (UIToggle)Part(Part(c, "event" + i), "toggle", typeof(UIToggle));
				toggle.group = c.GetHashCode();
				toggle.onChange.Add(new EventDelegate((MonoBehaviour)c, "ToggleEvent"));
				return toggle.transform.parent.gameObject;
			}).ToArray() },
		// The hero level-up page's potion slots, four.
		{ typeof(UIPopHeroLevelUp), c => ((UIPopHeroLevelUp)c)._ItemAnchors = Parts(c, new[] { "potion1", "potion2", "potion3", "potion4" }).ToList() },
		// The sweep result's exp potion slots, four.
		{ typeof(UIPopSweep), c => ((UIPopSweep)c)._expPotionList = Parts(c, new[] { "expPotion1", "expPotion2", "expPotion3", "expPotion4" }).ToList() },
		// The league season's ranking popup: its grid's row (a UIPVPSeasonRankModel, kept inactive as a prefab is) and its season and
		// friend tabs, each wired to its handler; the season tab starts on.
		{ typeof(UIPVPSeasonRankPop), c =>
			{
				Tab(c, (UIToggle)Part(c, "rankTab", typeof(UIToggle)), ((UIPVPSeasonRankPop)c).OnTabRank, true);
				Tab(c, (UIToggle)Part(c, "friendTab", typeof(UIToggle)), ((UIPVPSeasonRankPop)c).OnTabFriend);
				((UIPVPSeasonRankPop)c)._grid.itemPrefab = Part(c, "rankRow", typeof(UIPVPSeasonRankModel)).transform;
				((UIPVPSeasonRankPop)c)._grid.itemPrefab.gameObject.SetActive(false);
			} },
		// The team match result's UI model: the player's hero illustration, the player rows' offsets (blue's three, then red's
		// three) and each team's win mark.
		{ typeof(PVPResultUIModelTeam), c =>
			{
				((PVPResultUIModelTeam)c)._sprPlayerIllustList = new List<UISprite> { (UISprite)Part(c, "illust", typeof(UISprite)) };
				((PVPResultUIModelTeam)c)._userInfoOffsetList = Enumerable.Range(1, 6)
					.Select(i => new PVPResultUIModelBase.UserInfoOffset { _offset = Part(c, "userInfo" + i).gameObject }).ToList();
				((PVPResultUIModelTeam)c)._winTeamList = new[] { Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Blue, Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Red }
					.Select(t => new PVPResultUIModelTeam.WinTeam { _teamColor = t, _offset = Part(c, "win" + t).gameObject }).ToList();
			} },
		// A team match result row: the nickname and the level labels.
		{ typeof(PVPResultModeTeam), c =>
			{
				((PVPResultModeTeam)c)._nickName = new List<UILabel> { (UILabel)Part(c, "nickName", typeof(UILabel)) };
				((PVPResultModeTeam)c)._level = new List<UILabel> { (UILabel)Part(c, "level", typeof(UILabel)) };
			} },
		// The MobaScene HUD's player status slots: blue's three, then red's three.
		{ typeof(UIBattleInfoPvpMoba), c => ((UIBattleInfoPvpMoba)c)._unitInfos = Enumerable.Range(1, 6)
			.Select(i => (UIDataModel.UIUnitPvpMoba)Part(c, "unitInfo" + i, typeof(UIDataModel.UIUnitPvpMoba))).ToList() },
		// The chat window's tabs (the chat popup's, in eChatTabType order), each toggle wired to its tab's handler.
		{ typeof(ChatNormal), c => ((ChatNormal)c)._model._tabModel.ForEach(t => Tab(c, t._tabToogle, new Action<bool>[] { ((ChatNormal)c).TabSystemChat,
			((ChatNormal)c).TabNormalChat, ((ChatNormal)c).TabWhisperChat, ((ChatNormal)c).TabGuildChat, ((ChatNormal)c).TabPVPChat }[(int)t._tabType])) },
		// The simple hero select popup's role tabs, each wired to its handler; the all tab starts on.
		{ typeof(UIPopSimpleHeroSelectManager), c =>
			{
				Tab(c, (UIToggle)Part(c, "allTab", typeof(UIToggle)), ((UIPopSimpleHeroSelectManager)c).Tab_All, true);
				Tab(c, (UIToggle)Part(c, "tankerTab", typeof(UIToggle)), ((UIPopSimpleHeroSelectManager)c).Tab_Tanker);
				Tab(c, (UIToggle)Part(c, "dealerTab", typeof(UIToggle)), ((UIPopSimpleHeroSelectManager)c).Tab_Dealer);
				Tab(c, (UIToggle)Part(c, "supportTab", typeof(UIToggle)), ((UIPopSimpleHeroSelectManager)c).Tab_Support);
			} },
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
		// The underground and guild boss maps (bundle/asset): the map info that their modes find in the loaded map.
		{ "map_underdungeon/map_underdungeon", typeof(UnderDungeonMap_Info) },
		{ "map_guildboss/map_guildboss", typeof(GuildBossMap_Info) },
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

	// A screen's tab: a toggle of the screen's group (one on at a time), on at the start or not, whose change calls the tab's
	// handler with its state.
	static UIToggle Tab(Component screen, UIToggle tab, Action<bool> handler, bool on = false)
	{
		tab.group = screen.GetHashCode();
		tab.startsActive = on;
		EventDelegate.Add(tab.onChange, () => handler(UIToggle.current.value));
		return tab;
	}
}
