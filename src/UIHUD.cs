using UnityEngine;
using System;
using System.Collections.Generic;
using E_Team = Share.Standard.NGame.NLogic.NGroup.E_Team.Enum;

// 머리위에 따라 다니는 UI
public class UIHUD : MonoBehaviour
{
	public Camera _hudCam = null;
	public GameObject _hudSubObj = null;
	public Camera _hudSubCam = null;

    /// <summary>
    /// Pools keyed by eHudType; Init fills them in hudResList row order, so row i must match enum
    /// value i.
    /// </summary>
    Dictionary<eHudType, BLMemoryPool> _hudDic = new Dictionary<eHudType, BLMemoryPool>();
	Dictionary<int, HpMpBarBase> _healthManaGagues = new Dictionary<int, HpMpBarBase>();
	Dictionary<int, MiniMapHpBar> _minimapHpbars = new Dictionary<int, MiniMapHpBar>();
	Dictionary<uint, WellHpBar> _wellHpGagues = new Dictionary<uint, WellHpBar>();
	Dictionary<uint, TowerHpBar> _towerGagues = new Dictionary<uint, TowerHpBar>();
	Dictionary<uint, GameObject> _playerBubbles = new Dictionary<uint, GameObject>();
	List<SimpleLabel> _simpleLabels = new List<SimpleLabel> ();

	/// <summary>
	/// Hp bar sort depths: local player 500, ally 400, enemy 300; monsters start at 1 and climb by
	/// the gap for every bar set up.
	/// </summary>
	int _hpbarSortPlayerOrder;
	int _hpbarSortAllyPlayerOrder;
	int _hpbarSortEnemyPlayerOrder;
	int _hpbarSortMonsterOrder;
	const int _hpbarSortOrderGap = 20;
	const int _maxHudGague = 10;
	int _skillBubbleDepth;

	GameObject _maskingHud;

    public void Init()
    {
        // Each row is a prefab name and its initial pool size as a string, parsed with
        // Convert.ToInt32 below.
        string[,] hudResList =
        {
            { ConstValues.ResName._player_Normal_Damage, "5" },
            { ConstValues.ResName._player_Crit_Damage, "5" },
            { ConstValues.ResName._player_Dot_Damage, "5" },
            { ConstValues.ResName._player_Miss, "5" },
            { ConstValues.ResName._player_Resist, "5" },

            { ConstValues.ResName._friendly_Normal_Damage, "5" },
            { ConstValues.ResName._friendly_Crit_Damage, "5" },
            { ConstValues.ResName._friendly_Dot_Damage, "5" },
            { ConstValues.ResName._friendly_Miss, "5" },
            { ConstValues.ResName._friendly_Resist, "5" },

            { ConstValues.ResName._enemy_Normal_Damage, "10" },
            { ConstValues.ResName._enemy_Crit_Damage, "10" },
            { ConstValues.ResName._enemy_Dot_Damage, "5" },
            { ConstValues.ResName._enemy_Miss, "5" },
            { ConstValues.ResName._enemy_Resist, "5" },

            { ConstValues.ResName._hpRecovery, "5" },
            { ConstValues.ResName._mpRecovery, "5" },
            { ConstValues.ResName._bubbuleSkill, "6" },
            { ConstValues.ResName._bubbuleTooltip, "3" },
            { ConstValues.ResName._bubbuleEscort, "1" },
            { ConstValues.ResName._bubbuleCantDash, "1" },

            { ConstValues.ResName._resHUDSkillcanclel, "6" },

        };

        int nMax = hudResList.GetLength(0);
        for (int i = 0; i < nMax; ++i)
        {
            // The row index is cast to eHudType, so adding, removing or reordering rows shifts
            // which prefab each hud type gets.
            eHudType type = (eHudType)i;
            _hudDic.Add(type, new BLMemoryPool());

            GameObject resObj = ResourceManager.LoadFromResourcesFolder(hudResList[i, 0]) as GameObject;
            _hudDic[type].Create(resObj, Convert.ToInt32(hudResList[i, 1]), this.transform);
            // Disables the loaded source prefab after the pool is built from it.
            resObj.SetActive(false);
        }

		//hpbar depth 설정
		_hpbarSortPlayerOrder = 500;
		_hpbarSortAllyPlayerOrder = 400;
		_hpbarSortEnemyPlayerOrder = 300;
		_hpbarSortMonsterOrder = 1;
		_skillBubbleDepth = 0;
		//UIGaugePool
		SingletonScene<UIGauagePool>.Instance.AddObject(ConstValues.ResName._resHudMonsterUnitHpBar, _maxHudGague);
	}

	GameObject GetHudParent(eHudType type)
	{
		GameObject gameObject = null;

		// Skill bubbles are parented under the emotion HUD parent; every other type goes under
		// this object.
		if (type == eHudType.skill_bubble)
			gameObject = EmotionManager.GetHudParent();
		else
			gameObject = this.gameObject;

		return gameObject;
	}

    void OnDestory()
    {
        _hudDic.Clear();
    }

	UIBattleInfo GetUIBattleInfo()
	{
		return BattleManager.GetUIBattleInfo();
	}

	public void MakeHudDisplayPoint(eHudType type, Transform followTarget, object option = null, bool extend = true)
	{
		// No floating text while the battle UI is not updating or a scenario is playing.
		if (!GetUIBattleInfo().IsUpdateUI())
			return;

		if (SingletonScene<BattleManager>.Instance._IsScenarioPlaying)
			return;


		// extend is passed to the pool's GetItem; a null item means nothing is shown.
		GameObject unitHud = _hudDic[type].GetItem(extend);
		if (unitHud == null)
			return;

		GameObject hudPos = GetHudParent(type);
        
		BLUtils.SetChildToParent(unitHud, hudPos);
		SetFollowTarget(unitHud, followTarget);

		string convOption = null;
        
		// Floats are rounded to the nearest int, so 12.6 shows as "13"; any other option type
		// leaves the text null.
		if (option is float)
		{
			var value = (float)option;
			var round = Mathf.RoundToInt(value);
			convOption = round.ToString();
		}
		else if (option is int)
		{
			var value = (int)option;
			convOption = value.ToString();
		}
		else if (option is string)
		{
			convOption = (string)option;
		}

		UIHUDDamage damage = unitHud.GetComponent<UIHUDDamage>();

		switch (type)
		{
		case eHudType.hp_recovery:
		case eHudType.mp_recovery:
			convOption = string.Format("+{0}", convOption);
			break;

		case eHudType.skill_bubble:
			// Each skill bubble raises the counter by 3 and adds counter-1 to the sprite depth and
			// counter to the label depth, so later bubbles draw above earlier ones. The counter is
			// never reset here.
			_skillBubbleDepth += 3;
			damage.AddLabelDetph(_skillBubbleDepth - 1, _skillBubbleDepth);
			break;

		case eHudType.white_crit_damage:
			convOption = string.Format("{0}", convOption);
			break;
		}

        damage.RunDisplayString(convOption);
	}

	public void CreatePlayerBubble(Unit followTarget)
	{
		CreatePlayerIcon(ConstValues.ResName._bubbulePlyer, followTarget);
	}

	public void CreatePlayerEnemyBubble(Unit followTarget)
	{
		CreatePlayerIcon(ConstValues.ResName._bubbuleEnemy, followTarget);
	}

	void CreatePlayerIcon(string resName, Unit followTarget)
	{
		var obj = BLUtils.CreateGameObjectWithParent(this.gameObject, resName);
		SetFollowTarget(obj, followTarget.GetSocketTransHead());

		// The icon object is created and set to follow before this check; for a duplicate entity
		// id it is not stored in the dictionary.
		if (_playerBubbles.ContainsKey((uint)followTarget._EntityID))
			return;

		_playerBubbles.Add((uint)followTarget._EntityID, obj);
	}

	public GameObject GetPlayerIcon(int index)
	{
		if (_playerBubbles.ContainsKey((uint)index))
			return _playerBubbles[(uint)index];

		return null;
	}

	public void SetFollowTarget(GameObject owner, Transform followTarget)
	{
		UIBattleInfo battleInfo = GetUIBattleInfo();
		FollowTarget follow = owner.GetComponent<FollowTarget>();
		// Reuses an existing FollowTarget or adds one, then points it at the battle's main and UI
		// cameras.
		follow = (follow != null) ? follow : owner.AddComponent<FollowTarget>();

		follow._target = followTarget;
		follow._gameCamera = battleInfo.MainCamera;
		follow._uiCameara = battleInfo.UICamera;
	}

    public void SetupHpMPBar(Unit unit)
	{
		if (IsFirstShowHpInfo(unit))
			ShowHpMpBar(unit);
		else
			HideHpMpBar(unit);
	}

	/// <summary>
	/// Players, NPCs, buff monsters and tower units start with their bar shown; all others start
	/// hidden.
	/// </summary>
	bool IsFirstShowHpInfo(Unit unit)
	{
		return unit.AmIPlayer() || unit.AmINPC()
			|| unit.AmIBuffMonster()
			|| unit.AmITowerGroup();
	}

	/// <summary>
	/// Units that get their bar shown on each hp update while alive.
	/// </summary>
	bool IsShowHpInfo(Unit unit)
	{
		return unit.AmIMonsterGroup() || unit.AmINPC()
			|| unit.CheckUnitType(eUnitType.buff_monster);
	}

	public void ShowHpMpBar(Unit unit)
	{
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague != null)
			gague.Show();

		GameObject icon = GetPlayerIcon(unit._EntityID);
		if (icon != null)
			icon.SetActive(true);
	}

	public void ReStartTweenHpMpBar(Unit unit)
	{
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague != null)
			gague.TweenReStart();
	}

	public void HideHpMpBar(Unit unit)
	{
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague != null)
			gague.Hide();

		GameObject icon = GetPlayerIcon(unit._EntityID);
		if (icon != null)
			icon.SetActive(false);
	}

	public void ShowMinimapHpBar(Unit unit)
	{
		MiniMapHpBar gague = GetMinimapGague(unit);
		if (gague != null)
			gague.SetActive(true);
	}

	public void HideMinimapHpBar(Unit unit)
	{
		MiniMapHpBar gague = GetMinimapGague(unit);
		if (gague != null)
			gague.SetActive(false);
	}

	public void SetupTeamColor(Unit unit, string sprName)
	{
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague != null)
			gague.SetTeamColor(sprName);
	}

	public void SetupNickNameColor(Unit unit, Color labelColor, Color labelOutLineColor, Color backgroundColor)
	{
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague != null)
		{
			gague.SetNickNameColor(labelColor);
			gague.SetNickNameOutLineColor(labelOutLineColor);
			gague.SetNickNameBackgroundColor(backgroundColor);
		}
	}

	public void SetupNickNameColor(Unit unit, Color labelColor)
	{
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague != null)
			gague.SetNickNameColor(labelColor);
	}

	public void SetupExpBackgroundColor(Unit unit, Color backgroundColor)
	{
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague != null)
			gague.SetExpBackgroundColor(backgroundColor);
	}

	public void SetupDameageColor(Unit unit, string sprName)
	{
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague != null)
			gague.SetDameageColor(sprName);
	}

	// 체력바 갱신
	void UpdateHpInfo(Unit unit, int currentHp, int maxHp)
	{
		UIBattleInfo ui = BattleManager.GetUIBattleInfo();
		if (ui == null)
			return;

		if (!ui.IsUpdateUI())
			return;

		if (SingletonScene<BattleManager>.Instance._IsScenarioPlaying)
			return;

		HpMpBarBase hpMpBar = GetHealthManaGague(unit);
        if(hpMpBar == null)
            return;

        if(IsShowHpInfo(unit) && unit.IsAlive())
            hpMpBar.Show();

		// Hp is clamped to 0..maxHp before the slider value is taken; at 0 hp the bar object is
		// deactivated.
		int hp = Mathf.Max(0, Mathf.Min(currentHp, maxHp));
		float value = BLUtils.CalcSlideValue(hp, maxHp);
		hpMpBar.GetGameObject().SetActive(hp != 0);

		ShowEditorHpValue(hpMpBar,hp, maxHp);
		hpMpBar.SetHpSlider(value);
		UpdateMiniMapUnitHp(unit, value);

		ui.UpdateHpMpBar(value, unit);
	}

	void UpdateMiniMapUnitHp(Unit unit, float currentHp)
	{
		// Only tower-group units mirror hp onto a minimap bar.
		if (unit.AmITowerGroup() == false)
			return;

		MiniMapHpBar miniMapHpBar = GetMinimapGague(unit);
		if (miniMapHpBar != null)
			miniMapHpBar.SetHpSlider(currentHp);
	}

	public HpMpBarBase GetHealthManaGague(Unit unit)
	{
		if (unit == null)
			return null;

		if (!_healthManaGagues.ContainsKey(unit._EntityID))
			return null;

		return _healthManaGagues[unit._EntityID];
	}

	public MiniMapHpBar GetMinimapGague(Unit unit)
	{
		if (unit == null)
			return null;

		if (!_minimapHpbars.ContainsKey(unit._EntityID))
			return null;

		return _minimapHpbars[unit._EntityID];
	}

	void UpdateMpInfo(Unit unit, int currentMp, int maxMp)
	{
		if (BattleManager.GetBattleMode() == null)
			return;

		HpMpBarBase hpMpBar = GetHealthManaGague(unit);
		if (hpMpBar == null)
			return;

		// The mana slider updates only for home-team players.
		if (unit.IsHomePlayer())
		{
			float value = BLUtils.CalcSlideValue(currentMp, maxMp);
			hpMpBar.SetMpSlider(value);
		}
	}

	void ShowEditorHpValue(HpMpBarBase gague, int currentHp, int MaxHp)
	{
	}

    public void UpdateBuffIcon(Unit unit)
    {
        HpMpBarBase gague = GetHealthManaGague(unit);

        if (gague == null || unit._BuffManager == null)
            return;
        
        // 남아있는 UI 처리.
        gague.RemoveEndBuffIcon(unit);

        gague.SetBuffIcons(unit);
    }

	public SimpleLabel CreateSimpleLabel(Transform followTarget)
	{
		SimpleLabel simpleLabel = null;
		// Reuses the first inactive label; a new one is created only when all are active. A reused
		// label is pointed at the requested follow target.
		foreach (SimpleLabel simpleInstance in _simpleLabels) 
		{
			if (!simpleInstance.IsActive()) 
			{
				simpleLabel = simpleInstance;
				SetFollowTarget(simpleLabel.gameObject, followTarget);
				break;
			}
		}
		if (simpleLabel == null) 
		{
			var go = BLUtils.CreateGameObjectWithParent(this.gameObject, ConstValues.ResName._resHudSimpleLabel);			
			simpleLabel = go.GetComponent<SimpleLabel>();
			SetFollowTarget(go, followTarget);
			_simpleLabels.Add(simpleLabel);
		}
		return simpleLabel;
	}

	public HpMpBarBase CreateMonsterGauageFromPool(Transform followTarget, Unit unit)
	{
		// 풀에서 꺼내오기
		var obj = SingletonScene<UIGauagePool>.Instance.GetObject(ConstValues.ResName._resHudMonsterUnitHpBar);

		// Scale is saved and restored because reassigning transform.parent can change localScale.
		var originScale = obj.transform.localScale;		

		obj.transform.parent = this.gameObject.transform;
		obj.transform.localScale = originScale;

		obj.SetActive(true);

		return SetupGauage(obj, unit, followTarget);
	}

    public HpMpBarBase CreateGague(Transform followTarget, Unit unit)
	{		
		var resName = (!IsMonster(unit)) 
						? ConstValues.ResName._resHudUnitHpBar
						: ConstValues.ResName._resHudMonsterUnitHpBar;

		return CreateHealthManaGague(followTarget, unit, resName);
	}

	public GameObject CreateMinimapGague(Unit unit, string resName)
	{
		var obj = BLUtils.CreateGameObjectWithParent(_hudSubObj, resName);
		_minimapHpbars.Add(unit._EntityID, obj.GetComponent<MiniMapHpBar>());

		return obj;
	}

	public void InitMinimapGague()
	{
		foreach (var kvp in _minimapHpbars)
		{
			UnityEngine.Object.DestroyImmediate(kvp.Value.gameObject);
		}
		_minimapHpbars.Clear();
	}

    public HpMpBarBase CreateHealthManaGague(Transform followTarget, Unit unit, string resName)
	{
		var gagueObj = BLUtils.CreateGameObjectWithParent(this.gameObject, resName);

		return SetupGauage(gagueObj, unit, followTarget);
	}

	HpMpBarBase SetupGauage(GameObject go, Unit unit, Transform followTarget)
	{
		// 체력바 정렬 깊이
		int sortOrder = GetSortOrder(unit);

		HpMpBarBase gague = go.GetComponent<HpMpBarBase>();

		SetFollowTarget(go, followTarget);
		gague.Init(unit, sortOrder);
		// Duplicate entity ids are ignored, so the first gauge registered for an id stays.
		AddGagues(unit._EntityID, gague);
		InitHpMpBar(unit);

		// Raised on every setup, not only for monsters, so each later monster bar gets a depth 20
		// higher.
		_hpbarSortMonsterOrder += _hpbarSortOrderGap;
		return gague;
	}

	int GetSortOrder(Unit unit)
	{
		// The controllable player wins over home/away checks.
		if (SingletonScene<BattleManager>.Instance._UnitManager.IsControllablePlayer(unit._EntityID))
			return _hpbarSortPlayerOrder;

		int sortOrder =
			(unit.IsHomePlayer()) ? _hpbarSortAllyPlayerOrder : 
			(unit.IsAwayPlayer()) ? _hpbarSortEnemyPlayerOrder :
			_hpbarSortMonsterOrder;

		return sortOrder;
	}

	void InitHpMpBar(Unit unit)
	{
		// Draws current values once, then hooks the unit so later hp/mp changes call these
		// methods.
		UpdateHpInfo(unit, unit._HPCurrent, unit._HPMax );
		UpdateMpInfo(unit, unit._MPCurrent, unit._MPMax );
		unit._HUD_HpCallback = UpdateHpInfo;
		unit._HUD_MpCallback = UpdateMpInfo;
	}

	public void ReflashHpMpBar(Unit unit)
	{
		UpdateHpInfo(unit, unit._HPCurrent, unit._HPMax);
		UpdateMpInfo(unit, unit._MPCurrent, unit._MPMax);
	}

	public void ShowBlind(Transform followTarget)
	{
		if (_maskingHud == null)
			_maskingHud = BLUtils.CreateGameObjectWithParent(this.gameObject, ConstValues.ResName._resHudMasking);

		SetFollowTarget(_maskingHud, followTarget);
		_maskingHud.SetActive(true);
		GetUIBattleInfo().SetMiniMapCommanderHide(true);
	}

	public void HideBlind()
	{
		GetUIBattleInfo().SetMiniMapCommanderHide(false);
		// Expects ShowBlind to have run first; _maskingHud is created only there.
		_maskingHud.SetActive(false);
	}

	private void AddGagues(int key, HpMpBarBase data)
	{
		if (_healthManaGagues.ContainsKey(key))
			return;

		_healthManaGagues.Add(key, data);
	}

    public void RemoveGagues(int key)
    {
        if (!_healthManaGagues.ContainsKey(key))
            return;

        _healthManaGagues.Remove(key);
    }

	public GameObject CreateTowerGague(uint uid, Transform followTarget)
	{
		var trans = BLUtils.CreateGameObjectWithParent(this.gameObject, ConstValues.ResName._resHudTowerBar);
        trans.SetActive(true);
		TowerHpBar a = trans.GetComponent<TowerHpBar>();
		SetFollowTarget(trans, followTarget);
		_towerGagues.Add(uid, a);
		// A new tower bar starts full with team None.
		a.UpdateHpBar(1f, E_Team.None);
		return trans;

	}
	public GameObject CreateWellHealthGague(uint uid, Transform followTarget)
	{
		var trans = BLUtils.CreateGameObjectWithParent(this.gameObject, ConstValues.ResName._resHudWellHpBar);

		WellHpBar a = trans.GetComponent<WellHpBar>();
		SetFollowTarget(trans, followTarget);

		a.wellHPBar.value = 1f;
		a.WellRefillBar.value = 0f;

		_wellHpGagues.Add(uid, a);
		return trans;

	}

	public void ShowPlatformDownMark(Unit unit)
	{		
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague == null)
			return;

		gague.ShowPlatformMark();
	}

	public void HidePlatformDownMark(Unit unit)
	{
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague == null)
			return;

		gague.HidePlatformMark();
	}

	public void UpDateEXPBar(Unit unit, float currentExp, float maxExp)
	{
		HpMpBarBase gague = GetHealthManaGague(unit);
		if (gague != null)
		{
			// maxExp of 0 or less gives 0 instead of a division by zero.
			float divD = (maxExp <= 0f) ? 0f : currentExp / maxExp;
			gague.SetExpSlider(divD);
		}
	}

	public void UpDateTowerGague(uint id, E_Team team, float value, float maxValue)
	{
		if (_towerGagues.ContainsKey(id))
		{
			// No guard on maxValue here, unlike the exp and well updates.
			_towerGagues[id].UpdateHpBar(value / maxValue,  team);
		}
	}

	public void UpDateWellHPGague(uint id, float prvHP, float currentHP, float maxHP)
	{
		var value = (maxHP <= 0f) ? 0f : currentHP / maxHP;

		if (_wellHpGagues.ContainsKey(id))
		{
			var bar = _wellHpGagues[id];
			// Hp falling: the main bar shows the value and the refill bar empties. Hp rising below
			// max: the value is drawn on the refill bar with the main bar at 0. Reaching max
			// restores the main bar.
			if (prvHP - currentHP > 0)
			{
				bar.wellHPBar.value = value;
				bar.WellRefillBar.value = 0f;
			}
			else if (prvHP - currentHP < 0) 
			{
				if (currentHP == maxHP)
				{
					bar.wellHPBar.value = value;
					bar.WellRefillBar.value = 0f;
				}
				else
				{
					bar.wellHPBar.value = 0f;
					bar.WellRefillBar.value = value;
				}
			}
			else
			{
				bar.wellHPBar.value = value;
			}
		}
	}

    bool IsMonster(Unit unit)
    {
        //unit eUnit타입이 monster군에 속하는지 확인한다.
        return unit._UnitType != eUnitType.hero;
	}

    public void SetNickNameWithLevel(string nickName, Unit unit)
    {
        HpMpBarBase gague = GetHealthManaGague(unit);
        gague.SetNickName(nickName);
        gague.SetLevel(unit._UnitLevel);
    }
}
