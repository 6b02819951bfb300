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
		// The PVE HUD's battle info: the anchors of the two allies' hero panels (team slots 2 and 3).
		{ typeof(UIBattleInfoPve), c => ((UIBattleInfoPve)c)._allyParents = Parts(c, new[] { "ally1", "ally2" }).ToList() },
		// The hero dungeon lobby: its hero grid's row prefab (a big hero card, kept inactive as a prefab is).
		{ typeof(UI_Pop_HeroDungeon_Lobby), c =>
			{
				((UI_Pop_HeroDungeon_Lobby)c)._heroGrid.itemPrefab = Part(c, "heroCard", typeof(UIDataModel.UI_Element_HeroBookHeroBig)).transform;
				((UI_Pop_HeroDungeon_Lobby)c)._heroGrid.itemPrefab.gameObject.SetActive(false);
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
