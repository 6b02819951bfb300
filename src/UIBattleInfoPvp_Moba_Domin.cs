/*
 * Runs the battle HUD for the domination MOBA mode. On game start it creates well and tower
 * gauges, places minimap icons for towers and neutral mobs, and registers the tower callbacks in
 * addition to the base callbacks. An occupy event moves the tower's id between the red and blue
 * lists, updates the counter labels, swaps the icon sprite, fills the gauge and posts notices.
 * Occupying-progress events build up a per-tower TowerGageState that drives the gauge and warns
 * when an enemy is taking a tower the player's team holds. Each kill adds a feed entry, updates
 * the team kill score and then updates unit info.
 */
using System.Collections.Generic;
using UnityEngine;
using Share.Standard.NGame.NLogic.NGroup;
using PVP;

public class UIBattleInfoPvp_Moba_Domin : UIBattleInfoPvpMoba
{
  public UILabel _redTowerCount;
  public UILabel _blueTowerCount;

  /// <summary>
  /// Keyed by tower UID and filled once per tower at game start. Tower gauge state is instead
  /// created lazily on the first occupying event for that tower.
  /// </summary>
  Dictionary<uint, SpriteRenderer> _towerPvpIcons = new Dictionary<uint, SpriteRenderer>();
  Dictionary<uint, TowerGageState> _towerGageState = new Dictionary<uint, TowerGageState>();

  #region _LIST_TOWER_ID_ // 마지막에 소유한 타워 ID의 리스트이다.
  List<uint> _blueTowerIdList = new List<uint>();
  List<uint> _redTowerIdList = new List<uint>();
  #endregion

  #region publicFunc
  /// <summary>
  /// The override has no body, so the base team-occupy update does nothing in this mode.
  /// </summary>
  protected override void UpdateTeamOccupy()
  {

  }

  protected override void SetPvpMode()
  {
    base.SetPvpMode();

    SetComunityPanel();
  }

  protected override void SetComunityPanel()
  {
    _communityPanel.Setup(eBattleModeType.Warrior_Hall_Main, onEmotionShow);
  }

  /// <summary>
  /// Gauges and icons are created before the callbacks are registered, so the first tower events
  /// can find their entries.
  /// </summary>
  protected override void SetOnStartGame()
  {
    CreateWellHpGague();
    CreateTowerHPGague();
    SetTowerPvpIcon();
    SetNeutralMobPvpIcon();
    RegistNetWorkCallBack();
  }

  void CreateTowerHPGague()
  {
    DominationMapControl map = (DominationMapControl)SingletonMono<NetWorker>.Instance._Match._MapControl;
    foreach (var t in map._Towers) 
    {
      _hud.CreateTowerGague(t._UID, t._Bottom.transform);
    }
  }
  #endregion

  #region _CALLBACK_
  protected override void RegistNetWorkCallBack()
  {
    base.RegistNetWorkCallBack();

    OnTowerOccupy();
    OnTowerOccupying();
  }

  protected override void CBKillInfo(ushort owner, ushort target, int killCnt, int respawnTime)
  {
    UpdateMobaMatchScore(owner, target, killCnt, respawnTime);
  }
  #endregion

  #region updateScore
  void UpdateMobaMatchScore(ushort owner, ushort target, int killCnt, int respawnTime)
  {
    CreateKillInfo(owner, target);
    UpdateKillScore(owner, target);
    UpdateUnitInfo(owner, target, killCnt, respawnTime);
  }

  bool IsBuffMob(Unit unit)
  {
    return unit._UnitTeamColor == E_Team.Enum.None;
  }

  MobaTeamInfo GetTeamInfo(E_Team.Enum teamColor)
  {
    return _TeamObjects.Find(obj => obj._teamColor == teamColor);
  }

  /// <summary>
  /// Kills by team-less buff mobs are ignored. Only a hero killing a hero adds to the killer's team
  /// count, and that team is looked up by color.
  /// </summary>
  void UpdateKillScore(ushort owner, ushort target)
  {
    Unit killer = GetUnit(owner);
    if (IsBuffMob(killer) == true)
    {
      return;
    }

    Unit victim = GetUnit(target);
    if (victim._UnitType == eUnitType.hero && killer._UnitType == eUnitType.hero)
    {
      MobaTeamInfo team = GetTeamInfo(killer._UnitTeamColor);
      team.AddKillCount();
    }
  }
  #endregion

  #region towerEvent
  void OnTowerOccupy()
  {
    SingletonMono<PVP.NetWorker>.Instance._CallbackControl.Add(PVP.CallbackName.OnTowerOccupy, (o) =>
    {
      OccupyData occupy = o as OccupyData;
      SetTowerCount(occupy.id, occupy.team);
      UpdateMinimapTowerIcon(occupy.id, occupy.team);

      // Gauge state exists only if an occupying event came first. The HUD gauge is set to full (1
      // of 1) either way.
      if (_towerGageState.ContainsKey(occupy.id) == true)
        _towerGageState[occupy.id].HaveTower(occupy.team);

      _hud.UpDateTowerGague(occupy.id, occupy.team, 1f, 1f);

      MobaNoticePopManager.msgType noticeType = occupy.team == E_Team.Enum.Red ? MobaNoticePopManager.msgType.Domination_Melee_Tower_Red : MobaNoticePopManager.msgType.Domination_Melee_Tower_Blue;
      _noticePop.CreateNotice(noticeType, E_Team.Enum.None);

      Tower tower = FindTower(occupy.id);
      if (tower != null)
      {
        _miniMapNoticer.SetAttackEnemyStructNotice(tower._Position);
      }
    });
  }

  protected override void PlayEvent(ResultData result, System.Action onExit)
  {
    PlayWinLose(result, onExit);
  }

  /// <summary>
  /// Moves the id from the other team's list into the winner's list. For example, if red takes
  /// tower 7 from blue, blue loses 7 and red gains it, and both labels show the new list sizes.
  /// </summary>
  void SetTowerCount(uint id, E_Team.Enum team)
  {
    if (team == E_Team.Enum.Red)
    {
      if (_blueTowerIdList.Contains(id) == true)
      {
        _blueTowerIdList.Remove(id);
      }
      _redTowerIdList.Add(id);
    }
    else
    {
      if (_redTowerIdList.Contains(id) == true)
      {
        _redTowerIdList.Remove(id);
      }
      _blueTowerIdList.Add(id);
    }

    _redTowerCount.text = _redTowerIdList.Count.ToString();
    _blueTowerCount.text = _blueTowerIdList.Count.ToString();
  }

  void UpdateMinimapTowerIcon(uint id, E_Team.Enum team)
  {
    // Every team other than Red gets the blue sprite. A tower with no icon entry is skipped.
    string teamStr = team == E_Team.Enum.Red ? "tower_red" : "tower_blue";
    if (_towerPvpIcons.ContainsKey(id) == true)
    {
      _towerPvpIcons[id].sprite = GetSpriteRenderSprMuti(teamStr);
    }
  }


  void OnTowerOccupying()
  {
    SingletonMono<PVP.NetWorker>.Instance._CallbackControl.Add(PVP.CallbackName.OnTowerOccupying, (o) =>
    {
      OccupyingData occupy = (OccupyingData)o;

      // A new state starts with no owning team and uses the event's max value. Each event then
      // records that team's value and recalculates which team currently leads.
      if (_towerGageState.ContainsKey(occupy.id) == false)
      {
        TowerGageState data = new TowerGageState(E_Team.Enum.None, occupy.max);
        _towerGageState.Add(occupy.id, data);
      }
      _towerGageState[occupy.id].SetTeamValue(occupy.team, occupy.value);
      _towerGageState[occupy.id].CalcGage();

      _hud.UpDateTowerGague(occupy.id, _towerGageState[occupy.id].GetCurrentType(), _towerGageState[occupy.id].GetCurrentValue(), occupy.max);

      // The warning fires only when the current gauge type is the player's team and the progress
      // came from a different team.
      if (_towerGageState[occupy.id].GetCurrentType() == _player._UnitTeamColor)
      {
        Tower tower = FindTower(occupy.id);
        if (tower != null && occupy.team != _player._UnitTeamColor)
        {
          _noticePop.CreateNotice(MobaNoticePopManager.msgType.Domination_OurTower, E_Team.Enum.Red);
          _miniMapNoticer.SetMyTeamDemageNotice(tower._Position);
        }
      }
    });
  }
  #endregion

  /// <summary>
  /// Returns null if no tower has this UID. The callbacks check for that before using the position.
  /// </summary>
  Tower FindTower(uint uID)
  {
    DominationMapControl map = SingletonMono<NetWorker>.Instance._Match._MapControl as DominationMapControl;
    return map._Towers.Find(t => t._UID == uID);
  }

  void SetNeutralMobPvpIcon()
  {
    List<NetworkObject> unitList = SingletonMono<NetWorker>.Instance._Match.GetUnits();
    for (int i = 0; i < unitList.Count; ++i)
    {
      NetworkObject unit = unitList[i];
      if (IsNeutralMob(unit._Unit))
        SetNeutralMobPvpIcon(unit._Unit);
    }
  }

  void SetTowerPvpIcon()
  {
    DominationMapControl map = (DominationMapControl)SingletonMono<NetWorker>.Instance._Match._MapControl;
    foreach (var t in map._Towers) 
    {
      LoadPvpIconSprite(t._UID, t._Transform, "tower_normal", new UnityEngine.Vector3(5f, 5f, 1f));
    }
  }

  /// <summary>
  /// Dictionary.Add throws if the id already has an icon, so this runs once per tower from
  /// SetTowerPvpIcon.
  /// </summary>
  protected void LoadPvpIconSprite(uint id, UnityEngine.Transform trans, string sprName, UnityEngine.Vector3 scale)
  {
    int Order = 40;//영웅의 미니맵 아이콘
    //아이콘 설정
    SpriteRenderer sr = SetSpriteRenderSpr(trans, sprName, scale);
    sr.sortingOrder = Order;
    sr.sortingLayerName = eSortingLayerType.PostEffect.ToString();
    _towerPvpIcons.Add(id, sr);
  }

  /// <summary>
  /// Creates a new child at the local origin of trans with the given scale and assigns the named
  /// sprite through GetSpriteRenderSprMuti.
  /// </summary>
  SpriteRenderer SetSpriteRenderSpr(UnityEngine.Transform trans, string sprName, UnityEngine.Vector3 scale)
  {
    UnityEngine.GameObject obj = new UnityEngine.GameObject();
    obj.transform.parent = trans;
    obj.transform.localPosition = UnityEngine.Vector3.zero;
    obj.transform.localScale = scale;
    obj.layer = 31;
    SpriteRenderer sr = obj.AddComponent<SpriteRenderer>();
    sr.sprite = GetSpriteRenderSprMuti(sprName);

    return sr;
  }
}
