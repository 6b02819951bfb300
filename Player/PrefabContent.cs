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
		// The hero list's grid row prefab (a hero row, kept inactive as a prefab is).
		{ typeof(UIPopHeroList), c =>
			{
				((UIPopHeroList)c)._heroGrid.itemPrefab = Part(c, "heroRow", typeof(UIDataModel.UI_Element_HeroList)).transform;
				((UIPopHeroList)c)._heroGrid.itemPrefab.gameObject.SetActive(false);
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
