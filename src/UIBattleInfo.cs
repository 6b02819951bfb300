/*
 * Base battle UI that holds the player unit, the HUD and the AI player list. It drives the low-HP
 * warning, stacks HP bars of units near the player, and sets each unit's gauge sprites, nickname
 * color and speech bubble. Most other members are empty or constant-returning virtual hooks for
 * derived classes to fill. InitHud must run before the camera properties return anything.
 * SetPlayer must run before any member that reads _player, since only IsHpWarning checks it for
 * null.
 */
using System;
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;
using DataForm;

public class UIBattleInfo : UIButtonController
{
	protected const int _hpWarningValue = 30;

	public UIComboManager _comboManager;

	/// <summary>
	/// Its active state doubles as the warning state, so UpdateHpWarning can detect when the
	/// warning starts.
	/// </summary>
	public GameObject hpWarning;			// hp 30% 이하 붉은색이 되는 오브젝트.

	public GameObject anchor_default;
	public GameObject prefabsIndicator;
	public GameObject anchorPlayerIndicator;      // 플레이어 인디케이터 표시하는 위치의 anchor(character anchor)
	public Camera    uiCamera;
	public Camera    joystickCamera;

	
	public UIHUD _hud;

	public GameObject _hudEmotion;

	public bool _isAutoPlay = false;

	protected Unit _player;

	public List<eClearType> _pveClearTypeList	= new List<eClearType>();
	
	protected List<Unit> _aiPlayers = new List<Unit>();

	private Camera _mainCamera;
	private Camera _uiCamera;

	/// <summary>
	/// Seconds gathered since the last HP-bar sort; SortHpBarPosition resets it to 0 only when a
	/// sort runs.
	/// </summary>
	protected float _hpbarSortInterval = 0f;


	protected void InitHud()
	{
		// Caches Camera.main once; MainCamera keeps returning this cached camera until it is set
		// again.
		this._mainCamera = Camera.main;
		this._uiCamera = uiCamera;
		this._hud.Init();
	}


	public Camera MainCamera
	{
		get { return this._mainCamera; }
		set { this._mainCamera = value; }
	}

	public Camera UICamera
	{
		get { return this._uiCamera;  }
		set { this._uiCamera = value; }
	}




	// 최저 생명력 check
	protected virtual void UpdateHpWarning()
	{
		bool hpWarningCheck = IsHpWarning();

		// The sound plays only when the warning turns on while the object is not yet active, not
		// on every call while HP stays low.
		if (hpWarningCheck == true && this.hpWarning.activeInHierarchy == false)
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Low_Hp);
		}
		
		// 최저 생명력 이하 빨간의 붉은 표시 변경 및 low hp 사운드 플레이.
		if (hpWarningCheck != hpWarning.activeSelf)
			hpWarning.SetActive(hpWarningCheck);
	}

	public void SetPlayer(Unit unit)
	{
		_player = unit;
		
		// The battle control's dash and the player's skill manager end up sharing one dash
		// instance set up for this player.
		SingletonScene<BattleManager>.Instance._UIBattleControl._dash.Setup(_player);		
		_player._SkillManager._Dash = SingletonScene<BattleManager>.Instance._UIBattleControl._dash;
	}

	private bool IsHpWarning()
	{
		if (null == this._player)
			return false;

		// The percent is truncated to int before the check, so 30.9 becomes 30 and still counts as
		// low.
		int hpPercent = (int)BLUtils.GetPercent( _player._HPCurrent,	// 현재 hp.
												  _player._HPMax);		// 최대 hp.
		return (hpPercent <= _hpWarningValue);
	}

	public string GetHeroLowMPText()
	{
		// The text index is picked per hero name from the wave-clear text table, then read from
		// the hero group-clear string table.
		int index = GameData.GetTable<DataTable.HeroWaveClearTextRange>().GetHeroLowVigorTextIndex(_player._UnitName);
		return DataString._BaseString.GetString(eStringTableName.String_Hero_GroupClear_Text, index);
	}

	public void ShowHeroLowMP()
	{
		// 대쉬 실패 사운드
		_player.PlaySoundEmptyMana();

		// 대쉬 실패 대사
		_hud.MakeHudDisplayPoint( eHudType.dash_cannot_bubble, _player.GetSocketTransHead(), GetHeroLowMPText());

	}


	public virtual bool IsUpdateUI()
	{
		return true;
	}

	public virtual void SortHpBarPosition()
	{
		_hpbarSortInterval += Time.deltaTime;

		// Limits sorting to roughly three times a second. The timer is not reset here, so once
		// 0.33 s have passed the sort is retried every frame until the player stops jumping.
		if( _hpbarSortInterval <= 0.33f ) 
			return;
		
		if ( IsHpBarSortAbleStatus() )
				_hpbarSortInterval = 0;
		else
			return;

		// AI players and monsters share one running index, so monsters stack below the AI bars.
		// With two nearby AI players and one nearby monster, the offsets are -8 and -16, then 3 ×
		// 5 = -15.
		int hpbarIndex = 1;

		float aiOffset = 8;		// offset
		float monOffset = 5;	// offset

		SortHpBarPosition(ref hpbarIndex, _aiPlayers, aiOffset );
		SortHpBarPosition(ref hpbarIndex, SingletonScene<UnitManager>.Instance._Monsters, monOffset, true );
	}

	private void SortHpBarPosition( ref int sortOrder, List<Unit> checkUnits, float gap, bool checkDead = false )
	{
		foreach( Unit unit in checkUnits )
		{
			// Only the monster pass sets checkDead, so dead monsters (HP 0 or less) get no slot;
			// AI players always count.
			bool isActive = ( false == checkDead || ( 0 < unit._HPCurrent ) );

			// Units out of range or not counted still get a zero offset, which clears a shift left
			// by an earlier sort.
			Vector2 position = Vector2.zero;

			if ( CheckHpBarSortDistance( unit ) )
			{
				if( isActive )
				{
					position = new Vector2(0, -sortOrder * gap );
					sortOrder ++;
				}
			}

			HpMpBarBase hpMp = _hud.GetHealthManaGague( unit );

			if( null != hpMp )
				hpMp.SetFollowTargetPosition(position);

		}
	}

	private bool CheckHpBarSortDistance( Unit unit )
	{
        float dist = 2f; 

		// Compares local positions, so it assumes both units share a parent space; exactly 2 apart
		// does not count as near.
		return 	Vector3.Distance(unit._Transform.localPosition, _player._Transform.localPosition) < dist;
	}

	private bool IsHpBarSortAbleStatus()
	{
		return false == _player.IsJumpState();
	}
	// hp게이지

	protected virtual void ShowHpMpBar(Unit unit)
	{
		_hud.ShowHpMpBar( unit );
	}


	protected virtual void HideHpMpBar(Unit unit)
	{
		_hud.HideHpMpBar( unit );
	}

	protected virtual void HideHpMpBar(List<Unit> units)
	{
		units.ForEach((obj) =>
		              {
			              _hud.HideHpMpBar(obj);
		              });
	}




	#region 유닛별 UI컬러 설정

	public virtual void SetupUnitHUD(Unit unit)
	{
		SetupGaugeColor(unit);

		if (unit.AmIPlayer())
		{
			// Player-controlled units get a bubble: enemies get the enemy bubble, and allies get
			// whatever PlayerBubbleCreateByModeType makes. Every unit, player or not, then gets
			// its HP/MP bar.
			if (_player.IsEnemy(unit))
			{
				_hud.CreatePlayerEnemyBubble(unit);
			}
			else
			{
				PlayerBubbleCreateByModeType(unit);
			}
		}
		_hud.SetupHpMPBar(unit);
	}

	public virtual void PlayerBubbleCreateByModeType(Unit unit)
	{
		_hud.CreatePlayerBubble(unit);
	}

	// 게이지, 데미지 바, hp text(닉네임) 컬러 설정
	protected void SetupGaugeColor(Unit unit)
	{
		SetupGaugeColor(unit, GetGagueSpriteName(unit), GetGagueDamageSpriteName(unit), GetTeamColor(unit));
	}

	protected virtual string GetGagueSpriteName(Unit unit)
	{
		return BLUtils.GetGagueSpriteName(unit._UnitTeamType);
	}
	
	protected virtual string GetGagueDamageSpriteName(Unit unit)
	{
		return BLUtils.GetDameageGagueSpriteName(unit._UnitTeamType);
	}

	protected virtual Color GetTeamColor(Unit unit)
	{
		// Allies, including the player, get the None team color; only enemies show their own team
		// color.
		E_Team.Enum type = _player.IsEnemy(unit) ? unit._UnitTeamColor : E_Team.Enum.None;
		return BLUtils.GetTeamColor(type);
	}

	private void SetupGaugeColor(Unit unit, string gaugeName, string gaugeDamageName, Color teamColor)
	{
		_hud.SetupTeamColor(unit, gaugeName);
		_hud.SetupDameageColor(unit, gaugeDamageName);
		_hud.SetupNickNameColor(unit, teamColor);
	}
	#endregion

	#region hud 캐릭터별 좌표 제어 ( 노틀과 같이 헤더에 위치시킬수도 있음 )



	public void SetActiveHud(bool active)
	{
		_hud.gameObject.SetActive(active);
	}

	public Vector3 HideHud()
	{
		Vector3 vecHudPos = _hud.gameObject.transform.localPosition;
		// Moves the HUD far off screen instead of disabling it. It returns the old position so
		// ResumeHud can restore it; calling this twice returns the off-screen position the second
		// time.
		_hud.gameObject.transform.localPosition = new Vector3(-39999f, -39999f, -39999f);

		return vecHudPos;
	}

	public void ResumeHud(Vector3 vecHudPos)
	{
		_hud.gameObject.transform.localPosition = vecHudPos;
	}
	#endregion 캐릭터별 좌표 제어

	/// <summary>
	/// Does nothing here. This and the other empty or constant-returning virtual members below are
	/// hooks that a derived class may override.
	/// </summary>
	public virtual void ResetAndBeginGameTimer()
	{

	}

	public virtual void CreateRevivalPop(Action<bool> onCallback)
	{
		
	}

	public virtual void SetMiniMapCommanderHide(bool isOn)
	{
		
	}

	public virtual void SetPreNetworkCall()
	{
	
	}

	public virtual void SetChangePlayer(PVP.NetworkPlayer player)
	{
		
	}

	public virtual void SetDeathCounter(float revivalTime)
	{
		
	}

	public virtual int GetStageStarRate()
	{
		return 0;
	}


	// 배틀 기본 UI
	public virtual void CreateBattleBaseUi(eStage_Type type, int stageIndex, Unit player, List<Unit> aiPlayers)
	{

	}

	public virtual void CreateNpcBaseUi( List<Unit> npcs)
	{

	}



	public virtual void CreateIndicator(List<Unit> aiPlayers, Unit player)
	{

	}

	public virtual void SetUIStarter(Action onExit, int StageIdx)
	{
		
	}

	public virtual void SetDead(Unit deadUnit)
	{

	}

	public virtual void SetWaveInfo(float MaxWave, eStage_Type stageType)
	{
		
	}

	public virtual void ShowGoIndicator(bool isRight)
	{
		
	}

	public virtual void HideGoIndicator()
	{
		
	}

	public virtual void AddPlayTime(float time)
	{
		
	}

	public virtual void HideWaveInfo()
	{

	}

	public virtual void UpdateWaveInfo(float curWave)
	{
		
	}

	public virtual void OnClearWave()
	{
		
	}


	public virtual void SetLeaveUser(PVP.PlayerInfo playerInfo)
	{
		
	}


	public virtual void UpdateMonsterKillCount(int monsterKill)
	{
		
	}

	public virtual void ShowLastWaveDirect(List<BaseStats> monList)
	{
		
	}


	#region 보스
	




	public virtual void UpdateMyRanking( Unit unit, int ranking )
	{

	}

	public virtual void UpdateHpMpBar( float sliderCurrentValue, Unit unit )
	{

	}
	
	public virtual bool OnClearStage(Unit monster)
	{
		return false;
	}

	// 파괴하기 stage 의 Destroyer 죽었는지 체크.
	public virtual bool OnDeadDestroyer(Unit monster)
	{
		return false;
	}

	public virtual void SetupTimeOver(Action onTimeOver)
	{
		
	}

	public virtual void ReplayByRevival()
	{
		
	}

	public virtual void SetStageClear()
	{
		
	}


	public virtual void SetStageFail()
	{
		
	}


	public virtual void SetStageLastAttack(bool active)
	{
		
	}


	public virtual void OnDamage(eDamageType damageType, int totalDamage, Unit defender, Unit attacker)
	{
		
	}


	public virtual void SetupNextTagHero(Unit deadUnit)
	{
		
	}
	

	public virtual void ShowUI()
	{
	
	}


	public virtual void HideUI()
	{
		
	}


	public virtual void Close()
	{

	}
	

	public virtual void ShowUIIndicators(Unit unit)
	{

	}

	public virtual void HideUIIndicators(Unit unit)
	{
		// Unlike the hooks around it, the default here hides the unit's HP/MP bar.
		HideHpMpBar(unit);
	}


	#endregion


	public virtual void CreateSkillCutScene(Unit targetUnit, eSkillSlot skillSlotNum)
	{
		
	}
	
	public virtual void SetupMonsterUI(Unit unit)
	{

	}

	public virtual void ResetMonsterUI(Unit unit)
	{

	}


	public virtual void SetAutoPlay(bool isOn)
	{
		
	}


	public virtual void CreateWeather(ePveWeather weatherIdx)
	{
		
	}

	public virtual void ReseumeWeather()
	{
		
	}
	

	public virtual void HideWeather()
	{
		
	}


	public virtual void HideDropBox()
	{
		
	}


	public virtual void SetAwakeShild()
	{
		
	}

	public virtual void ShowAwakeShield(int count)
	{
		
	}

	public virtual void ShowGuildBossDamage(int damage)
	{
		
	}


	public virtual void ShowChangePhase(Unit unit, int beforePhase, int phase)
	{

	}
	



	public virtual void ShowBattleUser(int count)
	{
		
	}

	public virtual float GetRemainTime()
	{
		return 0f;
	}

	public virtual void UpdateMpHp()
	{

	}
}
