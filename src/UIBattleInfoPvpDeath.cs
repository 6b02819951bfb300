/*
 * Drives the battle HUD for a free-for-all deathmatch. After the base class sets up PvP mode, it
 * fills the per-unit status slots, creates a kill/death tally for every unit and shows the
 * player's own icon. On game start it adds well gauges and registers network callbacks. Each kill
 * updates the tallies and RankingData, recomputes ranks, reorders the list and moves each unit
 * widget into the slot for its position. A leaving player is pushed down the ranking and can set
 * the last-player-standing flag, which delays the finish animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Share.Standard.NGame.NLogic;
using Share.Standard.NGame.NLogic.NGroup;
using Share.Standard.NGame.NLogic.NBattleInfo;
using PVP;
using UIDataModel;

public class UIBattleInfoPvpDeath : UIBattleInfoPvp
{
  public UILabel labelKillCount;
  public UILabel labelDieCount;
  /// <summary>
  /// The unit that most recently killed the local player. While it is set, that unit keeps its
  /// revenge marker, and continuous-kill events for it do not overwrite that marker.
  /// </summary>
  public Unit _revengeInfo;
  /// <summary>
  /// Slots indexed by list position: SetRankingList parents the widget of the i-th ranking entry
  /// under _rankPos[i], so there must be at least as many slots as entries.
  /// </summary>
  public List<GameObject> _rankPos = new List<GameObject>();
  public GameObject objFinshAni;
  public Animator animatorFinsh;
  public AnimatorEventControllor animFinshEvt;

  /// <summary>
  /// One entry per unit, filled once by SetupkillInfo. Indexing a unit that was not in _allUnits at
  /// that point throws KeyNotFoundException.
  /// </summary>
  Dictionary<Unit, KillInfo> _killInfo = new Dictionary<Unit, KillInfo>();

  #region _PUBLIC_FUNC_
  protected override void SetPvpMode()
  {
    base.SetPvpMode();

    InitDeath();
  }

  /// <summary>
  /// SetupkillInfo has to run here, before game start registers the kill callbacks that index
  /// _killInfo.
  /// </summary>
  void InitDeath()
  {
    HideAllTeamInfo();
    CreateTeamUnitInfo();
    SetupkillInfo();
    _hud.GetPlayerIcon(_player._EntityID).SetActive(true);    //아군 플레이어 위치 표시

    _communityPanel.Setup(eBattleModeType.Arena_DeathMatch, onEmotionShow);
  }

  protected override void OnStartGame()
  {
    base.OnStartGame();
    SetStartDeath();
  }

  void SetStartDeath()
  {
    CreateWellHpGague();
    RegistNetWorkCallBack();
  }

  public override void ShowUIIndicators(Unit unit)
  {
    ShowMiniMapIcon(unit);
    ShowHpMpBar(unit);
  }

  protected override void UpdateOther()
  {
    base.UpdateOther();

    UpdatePlayersFieldOfVision();
    SortHpBarPosition();
  }

  public override void SetLeaveUser(PlayerInfo playerInfo)
  {
    base.SetLeaveUser(playerInfo);

    // The leaving player is looked up by uID, and the result is used without a null check.
    PVP.NetworkObject netObject = SingletonMono<NetWorker>.Instance._Match.Find(playerInfo.uID);
    netObject._Unit.SetActive(false);

    UIUnitPvpMoba uiUnit = FindUIUnit(netObject._Unit);
    uiUnit.SetupInGameLeave();

    HideHpMpBar(netObject._Unit);

    RankingData rankingData = _rankingList.Find((RankingData o) => o._unitentityID == netObject._Unit._EntityID);
    // The unit is flagged as left before re-ranking, so IsShowUIIndicators hides it and its
    // ranking entry gets the leaver base rank.
    netObject._Unit._IsGameLeave = true;
    rankingData.SetLeave();
    CalcDeathMatchRankingForInGame(_rankingList, null, null);
    SetRankingList();

    List<PVP.NetworkObject> unitList = SingletonMono<NetWorker>.Instance._Match.GetUnits();
    // The unit list is filtered only by this leaver's uID. When exactly one unit remains, the flag
    // makes PlayGameEndAnimation wait _leaveWinWaitTime before the finish animation.
    List<PVP.NetworkObject> unitAliveList = unitList.FindAll(o => o._UID != playerInfo.uID);
    _IsLastOnePlayWin = unitAliveList.Count == 1 ? true : false;
  }
  #endregion

  #region _CALCULATE_RANKING_IN_DEATHMATCH_
  void CalcDeathMatchRankingForInGame(List<RankingData> datas, Unit LastUpdateKiller, Unit LastUpdateVictim)
  {
    CalcDeathRanking(datas);
    SortDeathRanking(datas, LastUpdateKiller, LastUpdateVictim);
  }

  /// <summary>
  /// Each entry's rank is 1 plus the number of entries that score strictly higher, so tied scores
  /// share a rank. For example, scores 30, 50, 50 and 10 give ranks 3, 1, 1 and 4.
  /// </summary>
  void CalcDeathRanking(List<RankingData> datas)
  {
    datas.ForEach(delegate (RankingData obj)
    {
      // Leavers start at the list size instead of 1, so they always rank at or below every
      // remaining player.
      obj._Ranking = obj._leaveUser ? datas.Count : 1;
    });

    for (int a = 0; a < datas.Count; ++a)
    {
      for (int b = 0; b < datas.Count; ++b)
      {
        if (a == b)
          continue;

        if (datas[a].CaclSortScore() < datas[b].CaclSortScore())
        {
          datas[a]._Ranking += 1;
        }
      }
    }
  }

  /// <summary>
  /// Bubble sort into descending order of the two-argument score, which gets the latest killer and
  /// victim (both null after a leave). The strict comparison keeps equal scores in their current
  /// order. _Ranking is not changed here, so ranks still come from the plain score.
  /// </summary>
  void SortDeathRanking(List<RankingData> datas, Unit LastUpdateKiller, Unit LastUpdateVictim)
  {
    for (int a = 0; a < datas.Count - 1; ++a)
    {
      for (int b = 0; b < datas.Count - 1 - a; ++b)
      {
        if (datas[b].CaclSortScore(LastUpdateKiller, LastUpdateVictim) < datas[b + 1].CaclSortScore(LastUpdateKiller, LastUpdateVictim))
        {
          RankingData tmpData = datas[b];
          datas[b] = datas[b + 1];
          datas[b + 1] = tmpData;
        }
      }
    }
  }
  #endregion

  protected override bool IsShowUIIndicators(Unit unit)
  {
    return base.IsShowUIIndicators(unit) && !unit._IsGameLeave;
  }

  #region _RANKING_
  /// <summary>
  /// Walks the list in its sorted order. rankingIndex always equals index, so the top entry goes
  /// into _rankPos[0]. The rank number is written to the unit's health gauge, and then either to
  /// the player's own display or to the matching AI indicator.
  /// </summary>
  protected override void SetRankingList()
  {
    int rankingIndex = 0;
    for (int index = 0; index < _rankingList.Count; ++index)
    {
      Unit unit = _allUnits.Find(obj => obj._EntityID == _rankingList[index]._unitentityID);
      UIUnitPvpMoba uiUnit = FindUIUnit(unit);

      _hud.GetHealthManaGague(unit).SetRanking(_rankingList[index]._Ranking);

      //랭킹 UI 더하기
      BLUtils.UIAddChild(_rankPos[rankingIndex], uiUnit.gameObject);

      if (_rankingList[index]._unitentityID == _player._EntityID)//플레이어 랭킹
      {
        UpdateMyRanking(unit, _rankingList[index]._Ranking);
      }
      else
      {
        foreach (var indicator in _aiIndicators)
        {
          UIBattleIndicatorPVPDeath indic = indicator.Value as UIBattleIndicatorPVPDeath;
          if (indic != null && indic._owner._EntityID == _rankingList[index]._unitentityID)
            indic.SetRanking(_rankingList[index]._Ranking);
        }
      }
      ++rankingIndex;
    }
  }
  #endregion

  #region _UI_PLAYER_STATUS_
  /// <summary>
  /// _unitInfos is indexed in step with _allUnits, so it must hold at least as many slots. The
  /// player's unit is set up as home and every other unit as away.
  /// </summary>
  void CreateTeamUnitInfo()
  {
    for (int i = 0; i < _allUnits.Count; i++)
    {
      if (_allUnits[i] == _player)
      {
        _unitInfos[i].Setup(_allUnits[i], eTeamType.home);
        _unitInfos[i].SetActivePlayer(true);
      }
      else
      {
        _unitInfos[i].Setup(_allUnits[i], eTeamType.away);
      }
    }
  }
  #endregion

  #region _CALL_BACK_
  protected override void RegistNetWorkCallBack()
  {
    base.RegistNetWorkCallBack();

    OnTimeSync();
    OnWellHP();
  }

  protected override void OnKillEvent()
  {
    // Each kill event builds a hidden kill-feed entry and enqueues it. RunKillInfo is called now
    // and is also passed to the entry as its callback.
    SingletonMono<NetWorker>.Instance._CallbackControl.Add(PVP.CallbackName.OnKillEvent, (o) =>
    {
      KillEvent killEvent = (KillEvent)o;
      Unit killer = GetUnit(killEvent.killerID);
      Unit victim = GetUnit(killEvent.victimID);
      GameObject info = BLUtils.CopyGameObjectWithParent(prefabsKillInfo, anchorKillInfo);
      info.GetComponent<UIPvpKillInfoObj>().Set(killer, victim, RunKillInfo, killEvent.eventType, killEvent.count);
      info.SetActive(false);
      _killQueue.Enqueue(info);
      RunKillInfo();

      // Streak display. The player's own streak always shows. Another unit's streak shows on its
      // widget, minimap icon and gauge only if that unit is not the current revenge target, so the
      // revenge marker is not replaced.
      if (killEvent.eventType == E_KillEvent.Enum.ContinuousKill)
      {
        if (killer == _player)
        {
          FindUIUnit(killer).SetKilTypeInfo(killEvent.eventType, killEvent.count);
          _hud.GetHealthManaGague(killer).SetKillInfo(killEvent.eventType, killEvent.count);
        }
        else if (_revengeInfo != killer)
        {
          FindUIUnit(killer).SetKilTypeInfo(killEvent.eventType, killEvent.count);
          _miniMapIcon[killer].GetComponent<UIPvpMinimapUnitStateInfo>().SetConsecutiveKill();
          _hud.GetHealthManaGague(killer).SetKillInfo(killEvent.eventType, killEvent.count);
        }
      }
      else if(killEvent.eventType == E_KillEvent.Enum.ContinuousKill_Block)
      {
        if (killEvent.count > 1 && killer == _player)
        {
          FindUIUnit(killer).SetKilTypeInfo(E_KillEvent.Enum.ContinuousKill, killEvent.count);
          _hud.GetHealthManaGague(killer).SetKillInfo(E_KillEvent.Enum.ContinuousKill, killEvent.count);

        }
        else if (killEvent.count > 1 && _revengeInfo != killer)
        {
          FindUIUnit(killer).SetKilTypeInfo(E_KillEvent.Enum.ContinuousKill, killEvent.count);
          _miniMapIcon[killer].GetComponent<UIPvpMinimapUnitStateInfo>().SetConsecutiveKill();
          _hud.GetHealthManaGague(killer).SetKillInfo(E_KillEvent.Enum.ContinuousKill, killEvent.count);
        }
      }
    });
  }
  #endregion

  protected override void SetAnimationDirector(ResultData result, System.Action onExit)
  {
    StartCoroutine(PlayGameEndAnimation(result, onExit, _IsLastOnePlayWin));
  }

  /// <summary>
  /// Polls every 0.1 seconds until the PvP loading flag is set, then optionally waits. onExit runs
  /// from the animator event callback, not when the coroutine ends.
  /// </summary>
  IEnumerator PlayGameEndAnimation(ResultData result, System.Action onExit, bool waitTime)
  {
    while (true)
    {
      if (UIManager._Instance.IsPVPMyLoadingDone())
        break;

      yield return new WaitForSeconds(0.1f);
    }

    if (waitTime == true)
      yield return new WaitForSeconds(_leaveWinWaitTime);

    objFinshAni.SetActive(true);
    animatorFinsh.Play("Play");
    animFinshEvt._OnCallback = () =>
    {
      if (onExit != null)
        onExit();
    };

    yield return null;
  }

  #region _SET_UI_PLAYER_STATUS_
  public override void UpdateMyRanking(Unit unit, int ranking)
  {
    if (IsMineUnit(unit._EntityID))
    {
      HpMpBarBase comp = _hud.GetHealthManaGague(unit);
      comp.SetRanking(ranking);
    }
  }
  #endregion

  protected override void LoadBattleResultScene(ResultData result)
  {
    base.LoadBattleResultScene(result);

    SceneLoader.LoadScene(eBLSceneName.PVPResult);
  }

  #region _UPDATE_KILL/DEATH_NUMBER_
  protected override void CBKillInfo(ushort owner, ushort target, int killCnt, int respawnTime)
  {
    UpdateUnitInfo(owner, target, killCnt, respawnTime);
    UpdateDeathMatchScore(owner, target, killCnt);
  }

  /// <summary>
  /// The killer's kill count is overwritten with the server total, while the victim's death count
  /// is incremented locally. Ranks are recomputed before the widgets change. Each widget is sent
  /// both its kill and death values so the assist display stays consistent.
  /// </summary>
  void UpdateUnitInfo(ushort owner, ushort target, int killCnt, int respawnTime)
  {
    Unit killer = GetUnit(owner);
    Unit victim = GetUnit(target);
    RankingData rankingData = _rankingList.Find((RankingData obj) => obj._unitentityID == killer._EntityID);
    RankingData rankingData2 = _rankingList.Find((RankingData obj) => obj._unitentityID == victim._EntityID);
    _killInfo[killer].killCouint = killCnt;
    _killInfo[victim].deathCount++;
    rankingData.SetKillCount(killCnt);
    rankingData2.AddDeathCount();
    CalcDeathMatchRankingForInGame(_rankingList, killer, victim);
    UIUnitPvpMoba uiUnitKiller = FindUIUnit(killer);
                    
    if (uiUnitKiller != null)
    {
      uiUnitKiller.SetKill(killCnt);
      uiUnitKiller.SetDeathCount(_killInfo[killer].deathCount);  //for KillAssist
    }

    UIUnitPvpMoba uiUnitVictim = FindUIUnit(victim);
    if (uiUnitVictim != null)
    {
      uiUnitVictim.SetKill(_killInfo[victim].killCouint);      //for KillAssist
      uiUnitVictim.SetDeathCount(_killInfo[victim].deathCount);
      uiUnitVictim.SetDeath(respawnTime);
    }

    // If the player made the kill, the victim's streak and revenge marks are cleared. If the
    // player died, the marks on the previous revenge target are cleared and the killer becomes the
    // new revenge target, marked on its gauge, widget and minimap icon.
    if (IsMineUnit(killer._EntityID))
    {
      FindUIUnit(victim).ResetKillInfo();
      _hud.GetHealthManaGague(victim).SetKillInfo(E_KillEvent.Enum.none);
      _miniMapIcon[victim].GetComponent<UIPvpMinimapUnitStateInfo>().DeactiveStateIcons();
    }
    else if (IsMineUnit(victim._EntityID))
    {
      if (_revengeInfo != null)
      {
        _miniMapIcon[_revengeInfo].GetComponent<UIPvpMinimapUnitStateInfo>().DeactiveStateIcons();
        _hud.GetHealthManaGague(_revengeInfo).SetKillInfo(E_KillEvent.Enum.none);
        FindUIUnit(_revengeInfo).ResetKillInfo();
      }

      _revengeInfo = killer;
      _hud.GetHealthManaGague(killer).SetKillInfo(E_KillEvent.Enum.Revenge);
      _hud.GetHealthManaGague(victim).SetKillInfo(E_KillEvent.Enum.none);
      FindUIUnit(killer).SetKilTypeInfo(E_KillEvent.Enum.Revenge);
      FindUIUnit(victim).ResetKillInfo();
      _miniMapIcon[killer].GetComponent<UIPvpMinimapUnitStateInfo>().SetRevenge();
    }
  }

  /// <summary>
  /// Moves widgets to their new rank slots, then refreshes the player's kill and death labels from
  /// RankingData.
  /// </summary>
  void UpdateDeathMatchScore(ushort owner, ushort target, int killCnt)
  {
    SetRankingList();

    //ui에서 처리하기 위해 추가
    SetLabelMyKillDeathCount();
  }

  void SetLabelMyKillDeathCount()
  {
    PVP.NetworkPlayer netPlayer = SingletonMono<NetWorker>.Instance.GetMyPlayer();
    // The local player's unit is found by casting its network UID to ushort.
    Unit unitOwner = GetUnit((ushort)netPlayer._UID);
    RankingData data = _rankingList.Find((RankingData obj) => obj._unitentityID == unitOwner._EntityID);
    labelKillCount.text = string.Format("{0}", data._killCount);
    labelDieCount.text = string.Format("{0}", data._deathCount);
  }

  /// <summary>
  /// The server-supplied death count overwrites three copies: the widget, the RankingData entry and
  /// _killInfo. The label then reads back from RankingData.
  /// </summary>
  protected override void SetMineDeadCount(int deadCount, int spawnTime)
  {
    PVP.NetworkPlayer netPlayer = SingletonMono<NetWorker>.Instance.GetMyPlayer();
    Unit unitOwner = GetUnit((ushort)netPlayer._UID);
    UIUnitPvpMoba uiUnit = FindUIUnit(unitOwner);
    uiUnit.SetDeathCount(deadCount);

    RankingData data = _rankingList.Find((RankingData obj) => obj._unitentityID == unitOwner._EntityID);
    data.SetDeathCount(deadCount);

    _killInfo[unitOwner].deathCount = deadCount;
    labelDieCount.text = string.Format("{0}", data._deathCount);
  }
  #endregion

  #region _KILL_INFO_
  /// <summary>
  /// Dictionary.Add throws on a duplicate unit, so this must run only once per match.
  /// </summary>
  void SetupkillInfo()
  {
    foreach (var item in _allUnits)
    {
      KillInfo kill = new KillInfo();
      _killInfo.Add(item, kill);
    }
  }

  public class KillInfo
  {
    public int killCouint;
    public int deathCount;
  }
  #endregion

  /// <summary>
  /// The health gauge sprite is chosen from the unit's team type.
  /// </summary>
  protected override string GetGagueSpriteName(Unit unit)
  {
    return BLUtils.GetGagueSpriteName(unit._UnitTeamType);
  }

  protected override string GetGagueDamageSpriteName(Unit unit)
  {
    return BLUtils.GetDameageGagueSpriteName(unit._UnitTeamType);
  }
}
