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
		// The PVP match lobby's ranking grid row (a MatchLobbyObject, kept inactive as a prefab is), with the rank marks of ranks 1 to 3.
		{ typeof(MatchLobbyMain), c =>
			{
				((MatchLobbyMain)c)._rankingGrid.itemPrefab = Part(c, "rankingRow", typeof(MatchLobbyObject)).transform;
				((MatchLobbyMain)c)._rankingGrid.itemPrefab.gameObject.SetActive(false);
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
		// The PVE HUD's panels of the two allied heroes (an arena team's second and third hero).
		{ typeof(UIBattleInfoPve), c => ((UIBattleInfoPve)c)._allyParents = Parts(c, new[] { "ally1", "ally2" }).ToList() },
		// The PVP result screen's arena part: the offset shown for Arena_Expert holds its UI model, with the illustrations of
		// the team's three heroes.
		{ typeof(UIPopPvPResult), c => ((UIPopPvPResult)c)._offsetArenaPlay.GetComponent<PVPResultUIModelArenaPlay>() },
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
