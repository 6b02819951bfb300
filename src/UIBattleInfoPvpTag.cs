/*
 * Drives the in-battle HUD for a team PVP mode where each side has several units but one active
 * player per team, and the active player can be switched by tagging. When the game starts, each
 * unit in _allUnits is bound to the next free blue or red UI slot. SetPreNetworkCall then gathers
 * every NetworkPlayer into _netPlayer, and UpdateOther uses that list each frame for
 * field-of-vision checks. The network callbacks registered in RegistAllCallback update the kill
 * labels, the dead faces and the active-slot highlight. Both the tag callback and SetChangePlayer
 * end in SetCurrentPlayer.
 */
using System;
using System.Collections.Generic;
using PVP;
using DataForm;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class UIBattleInfoPvpTag : UIBattleInfoPvp
{
    public GameObject objFinshAni;
    public Animator animatorFinsh;
    public AnimatorEventControllor animFinshEvt;

	public UILabel labelBlueKill;
	public UILabel labelRedKill;
    public UILabel labelTimeMin;
    public UILabel labelTimeSec;
    /// <summary>
    /// Slots are filled in the order units appear in _allUnits for each team. Setup needs at least
    /// as many slots as there are units on a team, and at least one slot per team because index 0
    /// is used.
    /// </summary>
    public List<UIDataModel.UIUnitPvpMoba> _redUnitInfos;
    public List<UIDataModel.UIUnitPvpMoba> _blueUnitInfos;

    public UILabel labelBlueNickName;
	public UILabel labelRedNickName; 
    public ChangePlayerPop _changePlayerPop;

    /// <summary>
    /// Filled only by SetPreNetworkCall, so UpdatePlayersFieldOfVision has nothing to check before
    /// that call.
    /// </summary>
    List<NetworkPlayer> _netPlayer = new List<NetworkPlayer>();
	public GameObject _btnDevExit;

	protected override void SetPvpMode()
	{
		base.SetPvpMode();

        InitTag();
    }

    private void InitTag()
    {
        _communityPanel.Setup(eBattleModeType.Arena_DeathMatch, null);
    }

	protected override void OnStartGame()
	{
		base.OnStartGame();
		Setup();
	}

	public override void SetLeaveUser(PlayerInfo playerInfo)
	{
        base.SetLeaveUser(playerInfo);

        _IsLastOnePlayWin = true;

        // Every slot of the leaving player's team is marked as left, not only that player's slot.
        List<UIDataModel.UIUnitPvpMoba>  list = playerInfo.team == E_Team.Enum.Blue ? _blueUnitInfos : _redUnitInfos;
        list.ForEach(obj => obj.SetupInGameLeave());
    }

	private void Setup()
	{
		var player = _player;

		int blueCount = 0;
		int redCount = 0;
        
        // Shows the icon for the local player's entity.
        _hud.GetPlayerIcon(player._EntityID).SetActive(true);
		
        _allUnits.ForEach(obj =>
		{
            // Example: units ordered Blue, Red, Blue fill blue[0], red[0], blue[1]. Each counter
            // advances after its unit because increaseTeamCount returns 1 only when the colours
            // match.
            UIDataModel.UIUnitPvpMoba uiPvpUnit = obj._UnitTeamColor == E_Team.Enum.Blue ? _blueUnitInfos[blueCount] : _redUnitInfos[redCount];
            NetworkPlayer _netPlayer = obj.GetComponent<NetworkPlayer>();
            uiPvpUnit.Setup(obj, obj._UnitTeamColor);
			uiPvpUnit.SetUID((ushort)_netPlayer._UID);
			uiPvpUnit.NoUseKillDeath();
			blueCount += increaseTeamCount(obj._UnitTeamColor, E_Team.Enum.Blue);
			redCount += increaseTeamCount(obj._UnitTeamColor, E_Team.Enum.Red);
		});

		// The first slot of each team starts highlighted as that team's active player.
		_blueUnitInfos[0].SetActivePlayer(true);
		_redUnitInfos[0].SetActivePlayer(true);
	}

	public int increaseTeamCount(E_Team.Enum color, E_Team.Enum checkColor)
	{
		// Returns 1 or 0 so the result can be added straight onto a team counter.
		return color == checkColor ? 1 : 0;
	}

	public override void ShowUIIndicators(Unit unit)
	{
		// Units at zero HP or below get no HP/MP bar.
		if (unit._HPCurrent > 0)
			ShowHpMpBar(unit);
	}

	protected override void UpdateOther()
	{
		base.UpdateOther();
		UpdatePlayersFieldOfVision();
		SortHpBarPosition();
	}

	protected override void UpdatePlayersFieldOfVision()
	{
		// Only players whose _IsEntering flag is set get a field-of-vision check.
		_netPlayer.ForEach(obj =>
		{
			if (obj._IsEntering)
				CheckFieldOfVision(obj._Unit);
		});
	}

    public override void SetPreNetworkCall()
	{
        _allUnits.ForEach(obj => {
            obj.InitHPMPBar();
            // This local shadows the _netPlayer field, which is why the add below uses
            // this._netPlayer.
            NetworkPlayer _netPlayer = obj.GetComponent<NetworkPlayer>();
			_hud.SetNickNameWithLevel(_netPlayer._Unit._UnitNickName, obj);
            // Units that are not entering keep their bar hidden until a tag or change shows it.
            if (!_netPlayer._IsEntering)
                _hud.HideHpMpBar(obj);
            this._netPlayer.Add(_netPlayer);
        });

        SetScoreLabelColorWithGagueColor();
	}

    void RegistButton(UIPVPTagHeroInfo obj)
    {
        obj.RegistButton(() =>
        {
            if (obj.CanTag(_player))
                SingletonMono<NetWorker>.Instance.CQ_TagPlayer(obj.GetPVPPlayerInfo().uID);
        });
    }

    void SetScoreLabelColorWithGagueColor()
    {
        // Each label shows the name of the first unit of that colour. A team with no unit would
        // make Find return null.
        labelBlueNickName.text = _allUnits.Find(obj=>obj._UnitTeamColor == E_Team.Enum.Blue)._UnitNickName;
        labelRedNickName.text = _allUnits.Find(obj => obj._UnitTeamColor == E_Team.Enum.Red)._UnitNickName;
    }

	public override void UpdateHpMpBar(float sliderCurrentValue, Unit unit)
	{
		var uiPvpUnit = unit._UnitTeamColor == E_Team.Enum.Blue
			? _blueUnitInfos.Find(obj => obj.IsFind(unit))
			: _redUnitInfos.Find(obj => obj.IsFind(unit));
		// Units with no matching slot are skipped.
		if (uiPvpUnit != null)
			uiPvpUnit.SetHp(sliderCurrentValue);
	}

	protected override void LoadBattleResultScene(PVP.ResultData result)
	{
		base.LoadBattleResultScene(result);

		SceneLoader.LoadScene(eBLSceneName.PVPResult);
	}

	protected override void PlayEvent(PVP.ResultData result, Action onExit)
	{
		// Goes straight to PlayWinLose without calling the base implementation.
		PlayWinLose(result, onExit);
	}

    protected override void CBKillInfo(ushort owner, ushort target, int killCnt, int respawnTime)
    {
        // respawnTime is not used in this mode.
        UpdateDeathMatchScore(owner, target, killCnt);
    }

    void UpdateDeathMatchScore(ushort owner, ushort target, int killCnt)
    {
        // The target id is looked up in the match registry and cast to NetworkPlayer. The target's
        // bar is hidden and its slot marked dead, then the killer's team label and the kill feed
        // are updated.
        var network = SingletonMono<NetWorker>.Instance._Match.Find(target) as NetworkPlayer;
        _hud.HideHpMpBar(network._Unit);
        SetDeadFace(network);
        SetMineKillCount(owner, killCnt);
		CreateKillInfo(owner, target);
    }

	void DevBtnSet()
	{
		if (_btnDevExit != null)
		{
			_btnDevExit.SetActive(false);
		}
	}

	List<UIDataModel.UIUnitPvpMoba> GetUIUnits(E_Team.Enum teamColor)
	{
		return teamColor == E_Team.Enum.Blue ? _blueUnitInfos : _redUnitInfos;
	}

	UIDataModel.UIUnitPvpMoba GetUIUnits(E_Team.Enum teamColor, int index)
	{
		return teamColor == E_Team.Enum.Blue ? _blueUnitInfos[index] : _redUnitInfos[index];
	}

	E_Team.Enum GetEnemyTeamColor(E_Team.Enum teamColor)
	{
		return teamColor == E_Team.Enum.Blue ? E_Team.Enum.Red : E_Team.Enum.Blue;
	}

    void SetDeadFace(NetworkPlayer player)
    {
        List<UIDataModel.UIUnitPvpMoba> list = GetUIUnits(player._Unit._UnitTeamColor);
        list.ForEach(obj =>
        {
            if (obj.GetUnit() == player._Unit)
                obj.SetDeath();
        });
    }

	protected override void SetMineKillCount(ushort owner, int killCnt)
	{
		NetworkObject networkObject = SingletonMono<NetWorker>.Instance._Match.Find(owner);
		// The label shows killCnt exactly as received rather than adding to a local total. The
		// killer's team colour picks which label gets it.
		string processText = string.Format("{0}", killCnt);
		if (networkObject._Unit._UnitTeamColor == E_Team.Enum.Blue)
			labelBlueKill.text = processText;
		else
			labelRedKill.text = processText;
	}

	protected override void RegistAllCallback()
	{
        // Registration order: time sync, kill counter, result, then the tag callback.
        OnTimeSync();
		RegistKillCounter();
		RegistResult();
		RegistOnTagPlayer();
	}


    protected virtual void RegistOnTagPlayer()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnTagPlayer, o =>
        {
			// On a tag, a same-team unit becomes _player. An enemy tag instead hides all enemy
			// bars and opens the change popup with the name from the Stats table. In both cases
			// the slot highlight and the new unit's bar are updated afterwards.
			var network = (NetworkPlayer)o;
			
			var characterTable = GameData.GetTable<DataTable.Stats>().GetData(network._Unit._UnitName);

            if (network._Unit._UnitTeamColor == _player._UnitTeamColor)
            {
                // Hides the bar before SetPlayer, so it is the outgoing player's bar that gets
                // hidden.
                _hud.HideHpMpBar(_player);
                SetPlayer(network._Unit);
            }
            else
            {
                _allUnits.ForEach(obj =>
                {
                    if(obj._UnitTeamColor != _player._UnitTeamColor)
                        _hud.HideHpMpBar(obj);
                });
                _changePlayerPop.SetChange(characterTable._UnitName, network._Unit._UnitName, network._Unit._UnitTeamColor == E_Team.Enum.Blue);
			}

			List<UIDataModel.UIUnitPvpMoba> list = GetUIUnits(network._Unit._UnitTeamColor);
			SetCurrentPlayer(list, network._Unit);

            _hud.ShowHpMpBar(network._Unit);
        });
    }

	public override void SetChangePlayer(NetworkPlayer player)
	{
		// Unlike the tag callback, the popup here depends on IsHomeTeam rather than on matching
		// _player's colour, and enemy bars are not hidden.
		if (!player._Unit.IsHomeTeam())
		{
			var characterTable = GameData.GetTable<DataTable.Stats>().GetData(player._Unit._UnitName);
			_changePlayerPop.SetChange(characterTable._UnitName, player._Unit._UnitName, player._Unit._UnitTeamColor == E_Team.Enum.Blue);
		}

		if (player._Unit._UnitTeamColor == _player._UnitTeamColor)
			SetPlayer(player._Unit);

		_hud.ShowHpMpBar(player._Unit);

		List<UIDataModel.UIUnitPvpMoba> list = GetUIUnits(player._Unit._UnitTeamColor);
		SetCurrentPlayer(list, player._Unit);
	}

	void SetCurrentPlayer(List<UIDataModel.UIUnitPvpMoba> list, Unit player)
	{
		foreach (var info in list)
			info.SetActivePlayer(info.IsFind(player));
	}

	/// <summary>
	/// Empty override. In this mode, bars are set up by InitHPMPBar in SetPreNetworkCall.
	/// </summary>
	protected override void CreateHpMapBar()
	{

	}
}
