/*
 * Drives the animated arena replay, played round by round. Awake sets up both UIArenaPlayer
 * panels, their units and the battle manager, and the loading-finish callback then starts round 0.
 * Each round walks eRoundAnimState in order, one main-animator state per step. Each animation end
 * calls EndAnimation, which advances the state, runs that step's work on every panel and plays the
 * next step, until the state reaches max and the next round begins. String events from the
 * animator end the last round with a win or lose effect, whose finish shows the result popup.
 * BtnSkip jumps the current round straight to its outcome.
 */
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using QueryForm;
using Share.Standard.NGame.NLogic.NGroup;

public class UIArenaBattle : UIMonoBehaviour
{
	public GameObject _offsetResult;
	public GameObject _resultprefabs;
	public GameObject _battleScene;
	public UILabel _roundLabel;
	public UIUnitCreator_UnPvp _unitCreator;
	public GameObject _battleStart;
	public AnimatorEventControllor _battleStartAnimCallback;
	public Animator _mainAnimator;
	public AnimatorEventControllor _mainAnimCallback;
	public List<UIArenaPlayer> _UIPlayers;
	public GameObject _ground;
	public GameObject _winEffect;
	public AnimationEventFunction _winAnimCallback;
	public GameObject _loseEffect;
	public AnimationEventFunction _loseAnimCallback;
	/// <summary>
	/// Current step of the round animation. EndAnimation advances it by one, so the enum order
	/// below is the playback order.
	/// </summary>
	eRoundAnimState _roundState = eRoundAnimState.round_start;
	/// <summary>
	/// Zero-based index of the round being shown. It also indexes each panel's round records and
	/// units.
	/// </summary>
	int _round = 0;
	/// <summary>
	/// Round count read from the match-rule table. Rounds 0 through _maxRound - 1 are played.
	/// </summary>
	int _maxRound = 0;
	bool _useSkipEndRound = false;

	public enum eRoundResult
	{
		win = 1,
		lose = 2,
	}

	/// <summary>
	/// max is a sentinel past the last step. Reaching it ends the round in CheckNextRound.
	/// </summary>
	enum eRoundAnimState
	{
		round_start,
		icon_slot_round,
		vs_in,
		player_inEff,
		player_in,
		hero_type_in,
		round_result,
		round_out,
		max
	}

	void Awake()
	{
		SetupBattle();
	}

	void StartBattle()
	{
		SetHeroGround();
		// The start animation's callback begins the first round's animation chain.
		_battleStartAnimCallback._OnCallback = RoundStart;
		_battleStart.SetActive(true);
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Battle_Start, 1);
		// Resets to round 0, so RoundStart plays round_start.
		SetRound(0);
	}

	void SetHeroGround()
	{
		_ground.layer = 8;
	}

	void SetupBattle()
	{
		// StartBattle runs only once loading finishes. Everything below prepares data before that.
		UIManager._Instance.SetLoadingFinshCallback(StartBattle);

		_useSkipEndRound = false;
		_round = 0;
		_maxRound = GameData.GetTable<DataTable.PvpBestHeroMatchRule>().GetValue(PvpBestHeroMatchRule.eMatchRule.Max_Round);

		// Panels must be set up before InitBattleManager, because CreateAllPlayer reads the hero
		// data each Setup builds.
		for (int i = 0; i < _UIPlayers.Count; i++)
		{
			_UIPlayers[i].Setup(_unitCreator, QueryData._BestHeroInfo.GetHeroes(_UIPlayers[i]._Team), QueryData._BestHeroInfo.GetRoundInfos(_UIPlayers[i]._Team));
		}

		CameraDirecter.Create();
		InitBattleManager(eStage_Type.NSPVP_BestHeroOld);
		SingletonScene<BuffIconRes>.Instance.CreatePool();
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_PVP_Moba, 1);
	}

	void InitBattleManager(eStage_Type eStageType)
	{
		// Init must come before unit creation, and SetupAfterCreatePlayers must come after it.
		SingletonScene<BattleManager>.Instance.Init(eStage_Type.NSPVP_BestHeroOld);
		CreateAllPlayer();
		SingletonScene<BattleManager>.Instance.SetupAfterCreatePlayers();
	}

	void SetRound(int round)
	{
		_round = round;
		// The label shows a one-based number, so round 0 displays as 1.
		_roundLabel.text = DataString.GetUIString("arena_battle_ui_round_string", "<>value<>", (_round+1).ToString());
		_roundState = eRoundAnimState.round_start;

		_UIPlayers.ForEach(obj =>
		{
			obj.SetRound(_round);
		});
	}

	void RoundStart()
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Battle_Result_Star, 1);
		PlayAnimator(_roundState);
	}

	void RoundRollingSlot()
	{
		_UIPlayers.ForEach(o =>
		{
			o.RoundRollingSlot(_round);
		});
	}

	void RoundInPlayer()
	{
		_UIPlayers.ForEach(o =>
		{
			o.RoundInPlayer(_round);
		});
	}

	void RoundFight()
	{
		_UIPlayers.ForEach(o =>
		{
			o.PlayBattle();
		});
	}

	void RoundOut()
	{
		_UIPlayers.ForEach(o =>
		{
			o.SetRoundResult(_round);
		});
	}

	bool IsMaxRound(int round)
	{
		// True once round reaches the table maximum. With a maximum of 3, rounds 0 to 2 play and 3
		// stops.
		return round >= _maxRound;
	}

	void PlayAnimator(eRoundAnimState state)
	{
		_roundState = state;

		// player_inEff plays no animator state and rebinds no callbacks. This step only records
		// the state.
		if (state == eRoundAnimState.player_inEff)
		{
			return;
		}

		_mainAnimCallback._OnCallback = EndAnimation;
		_mainAnimCallback._OnCallEvent = CallEventFromAnimation;
		_mainAnimCallback._OnCallEventString = CallEventFromAnimationString;

		// Only the slot-rolling step has one clip per round. On round index 1 it plays
		// icon_slot_round_2, while other steps play the bare enum name, such as vs_in.
		var stateNum = state == eRoundAnimState.icon_slot_round ? string.Format("_{0}", _round + 1) : string.Empty;
		var stateName = string.Format("{0}{1}", state.ToString(), stateNum);
		AnimatorWrapper.Play(_mainAnimator, stateName);
	}

	void EndAnimation()
	{
		// Advances to the next step. After round_out this yields max, which falls to default and
		// lets CheckNextRound start the following round.
		_roundState = (eRoundAnimState)((int)_roundState + 1);

		switch (_roundState)
		{
			case eRoundAnimState.icon_slot_round:

				SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_EFF_Arena_Roll, 0.6f);
				RoundRollingSlot();
				break;

			case eRoundAnimState.vs_in:

				break;

			case eRoundAnimState.player_inEff:

				SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.InGame_Eff_Battle_Start1, 1);
				break;

			case eRoundAnimState.player_in:

				RoundInPlayer();
				break;

			case eRoundAnimState.hero_type_in:

				break;

			case eRoundAnimState.round_result:
				RoundFight();
				break;

			case eRoundAnimState.round_out:

				SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Hero_Tag,1);
			
				RoundOut();
				break;

			default:
				break;
		}
		
		CheckNextRound();
	}

	void CallEventFromAnimation(int eventID)
	{
		_UIPlayers.ForEach(o =>
		{
			o.SetTypeCompareEvent(eventID);
		});
	}

	void CallEventFromAnimationString(string eventID)
	{
		// "pause" marks where the last round may end. "slotrollingfinsh" stops the current round's
		// slot icons.
		if (eventID.Equals("pause"))
		{
			SetAllRoundFinsh();
		}
		else if (eventID.Equals("slotrollingfinsh"))
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Next_Go, 1);
			_UIPlayers.ForEach(o =>
			{
				o.RoundRollingSlotFinsh(_round);
			});
		}
	}


	void SetAllRoundFinsh()
	{
		// Runs only on the final round. With a maximum of 3 and _round 2, 3 >= 3, so the animator
		// stops and the win or lose effect takes over. Either effect's finish calls SetResult.
		if (IsMaxRound(_round + 1))
		{
			var result = isMineWin();
			AnimatorWrapper.Stop(_mainAnimator);

			_winEffect.SetActive(result);
			_loseEffect.SetActive(!result);

			_winAnimCallback._OnFinsh = SetResult;
			_loseAnimCallback._OnFinsh = SetResult;
		}
	}

	void CheckNextRound()
	{
		if (_roundState == eRoundAnimState.max)
		{
			// After the last round _round equals _maxRound and nothing more starts. The ending
			// comes from SetAllRoundFinsh instead.
			_round++;

			if (!IsMaxRound(_round))
			{
				SetRound(_round);
				RoundStart();
			}
		}
		else
		{
			PlayAnimator(_roundState);
		}
	}

	bool isMineWin()
	{
		return QueryData._BestHeroInfo.IsWinMine();
	}

	/// <summary>
	/// Skips the rest of the current round. It forces state max, applies the slot, hero entry and
	/// result at once, then advances. On the final round, SetAllRoundFinsh has already shown the
	/// ending effect and CheckLastRoundSkip hides all units.
	/// </summary>
	public void BtnSkip()
	{
		if (!IsMaxRound(_round))
		{
			AnimatorWrapper.Stop(_mainAnimator);
			_roundState = eRoundAnimState.max;
			SetAllRoundFinsh();
			RoundRollingSlot();
			RoundInPlayer();
			RoundOut();
			CheckNextRound();
			CheckLastRoundSkip();
		}
	}

	void CheckLastRoundSkip()
	{
		_useSkipEndRound = IsMaxRound(_round);
		if (_useSkipEndRound)
		{
			_unitCreator.HideAll();
		}
	}

	void CreateAllPlayer()
	{
		var list = new List<HeroInfoData>();
		// Heroes from every panel go into one list for a single creation call. Each panel then
		// picks its own team's units back out in SetUnits.
		for (var i = 0; i < _UIPlayers.Count; i++)
		{
			_UIPlayers[i]._heroInfoData.ForEach(obj =>
			{
				list.Add(obj);
			});
		}

		_unitCreator.CreatePlayerUnit(list, CreateSpawnPoint());
		_unitCreator.HideAll();
		_UIPlayers.ForEach(obj =>
		{
			obj.SetUnits();
			obj.SetFlipHero();
		});
	}

	List<Vector3> CreateSpawnPoint()
	{
		var spawnPoints = new List<Vector3>();
		// Six spawn points, all at the origin. Each panel later reparents its round's unit under
		// its own offset in SetParent.
		for (var i = 0; i < 6; i++)
			spawnPoints.Add(Vector3.zero);
		return spawnPoints;
	}

	void SetResult()
	{
		var result = isMineWin();
		if (result)
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Battle_Win, 1);
		}
		else
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Battle_Lose, 1);
		}
		// Both effects and the battle scene are hidden before the popup appears.
		_winEffect.SetActive(false);
		_loseEffect.SetActive(false);
		_battleScene.SetActive(false);

		SingletonScene<BattleManager>.Instance.EndBattle();
		CreateResultPop();

		QuestProcessMgr.Check_Arena_Complete();
	}

	void CreateResultPop()
	{
		// The popup is cloned under _offsetResult, and its Setup fills it from the stored battle
		// data.
		var clone = BLUtils.CopyGameObjectWithParent(_resultprefabs, _offsetResult);
		var popResult = clone.GetComponent<UIPopArenaResult>();
		popResult.Setup();
	}
}
