/*
 * Runs a range of scenario event rows as a coroutine: each row from the Scenario_Event_Main table
 * goes to CommandMaker, and the loop waits for that command, either the dialogue ending or the
 * row's delay, before moving on. Dialogue commands set _IsDialogueRunning; ScenarioDialogue clears
 * it through OneScriptEnd or triggers Skip, which stops the loop and fades out. At the end,
 * ScenarioEnd either tears down the dialogue and this object when no scenario is queued, or only
 * clears the stage for the next queued one. Init must run before StartScenarion, which uses the
 * dialogue.
 */
using UnityEngine;
using UnityEngine.UI;
using Scenario;
using System;
using System.Collections;
using System.Collections.Generic;
using DataForm;
using DataTable;

public class ScenarioManager : MonoBehaviour
{
	public CommandMaker _maker;
	private ScenarioDialogue _dialogue;
	private Action _endCallback;
	private Coroutine _runScript;
	/// <summary>
	/// True while a dialogue line or chapter text is shown; RunScript and WaitCommand block on it.
	/// </summary>
	public bool _IsDialogueRunning = false;
	/// <summary>
	/// Set by Skip's fade callback; a RunScript loop still waiting on dialogue then jumps past
	/// endIdx.
	/// </summary>
	private bool _skipped = false;
	/// <summary>
	/// Fallback event row that GetData uses when an index has no row.
	/// </summary>
	private const int _scenarioErrorIndex = 1;

	/// <summary>
	/// In-memory event list filled by GaraSetScript and played by TestRunScript; each fill appends
	/// more entries.
	/// </summary>
	List<DataForm.Scenario_Event_Main> _lstScenario = new List<DataForm.Scenario_Event_Main>();

	public static ScenarioManager Create()
	{
		GameObject obj = new GameObject("ScenarioManager");
		return obj.AddComponent<ScenarioManager>();
	}

	public void Init()
	{
		// The maker and dialogue are created once and kept across calls, while both flags are
		// reset on every call.
		if (null == _maker)
		{
			var obj = new GameObject("commadMaker");
			_maker = obj.AddComponent<CommandMaker>();
			_maker.Init( this );
		}

		if (null == _dialogue)
		{
			_dialogue = ScenarioDialogue.Create();
			// The dialogue reports a finished line through OneScriptEnd and a skip request through
			// Skip.
			_dialogue.Init( OneScriptEnd, Skip );
			InputManager.Instance.SetScenarioDialogue(_dialogue);
		}

		_IsDialogueRunning = false;
		_skipped = false;
	}

	public void StartScenarion(int scriptIdx, int startIdx, int endIdx, Action endCallback)
	{
		_endCallback = endCallback;
		_dialogue.SetupMode( GetScenarioMode( scriptIdx ) );
		// The handle is kept so that Skip can stop this coroutine.
		_runScript = StartCoroutine(RunScript(startIdx, endIdx));
	}

	private IEnumerator RunScript( int startIdx, int endIdx )
	{
		var currIdx = startIdx;

		// The do-while runs at least one row even when startIdx is greater than endIdx.
		do
		{
			// The skip callback is attached again for each row if the dialogue has cleared it.
			if( GetDialogue()._onSkip == null )
			{
				GetDialogue()._onSkip = Skip;
			}

			var data = GetData( currIdx );

			if( data != null )
			{
				_maker.ExcuteCommand( data );
			}

			yield return StartCoroutine( WaitCommand( data ) );

			while(_IsDialogueRunning)
			{
				// Skipping sets currIdx to endIdx + 1, and the increment below makes it endIdx +
				// 2; for example, endIdx 20 gives 22, so the loop exits.
				if(_skipped)
				{
					currIdx = endIdx + 1;
				}

				yield return null;
			}

			currIdx++;

		} while( currIdx <= endIdx );

		ScenarioEnd();

		yield return null;
	}

	void GaraSetScript(float wait, int heroIdx, eActorPosition heroPos, eScenarioCmd cmd, float val1, float val2, float val3)
	{
		List<DataForm.Scenario_Event_Main> lst = _lstScenario;

		DataForm.Scenario_Event_Main data = new DataForm.Scenario_Event_Main();

		data.command = cmd;
		data.Value_1 = val1;
		data.Value_2 = val2;
		data.Value_3 = val3;
		data.Delay = wait;
		data.Hero_Idx = heroIdx;
		data.Hero_Pos = heroPos;

		lst.Add(data);
	}

	private IEnumerator WaitCommand(DataForm.Scenario_Event_Main data)
	{
		if (data == null)
		{
			yield break;
		}

		// Text commands block until the dialogue ends, camera shake waits zero seconds, and every
		// other command waits for its row's Delay; one more frame follows in all cases.
		if (data.command == eScenarioCmd.Say_On
			|| data.command == eScenarioCmd.Text_On)
		{
			yield return new WaitWhile(() => { return true == _IsDialogueRunning; });
		}
		else if (data.command == eScenarioCmd.Cam_Special_On)
		{
			yield return new WaitForSeconds(data.Delay);
		}
		else if (data.command == eScenarioCmd.Cam_Shake_On)
		{
			yield return new WaitForSeconds(0);
		}
		else
		{
			yield return new WaitForSeconds(data.Delay);
		}

		yield return null;
	}

	private IEnumerator RunFadeIn(Action actFinish)
	{
		// Issues the fade-out command, waits for the balance table's fade duration, then runs the
		// callback.
		var waitTime = Runfade(eFade.Out);
		yield return new WaitForSeconds(waitTime);
		actFinish();
		yield return null;
	}

	private IEnumerator ClearScenario()
	{
		// Unit creator coroutines are stopped, and any event loading is allowed to finish before
		// scenario resources are cleared.
		if( _maker._unitCreator )
		{
			_maker._unitCreator.StopAllCoroutines();
			yield return new WaitWhile(() => { return _maker._unitCreator.EventLoading; });
		}

		ResourceManager.Clear_Scenario();

		_dialogue.StopSay();

		ReseumeWeather();

		_dialogue.ClearBackground();

		_maker.ClearIllustSay();
		_maker.ClearUnitMap();

		// The end callback runs before this object and the dialogue are destroyed.
		if (null != _endCallback)
		{
			_endCallback.Invoke();
		}

		Destroy( _dialogue.gameObject );
		Destroy( gameObject );

		Time.timeScale = 1;
	}

	private void ReseumeWeather()
	{
		UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
		if(null != battleInfo)
		{
			battleInfo.ReseumeWeather();
		}
	}

	private void ScenarioEnd()
	{
		// While scenarios are still queued in ScenarioScene, the dialogue and this manager stay
		// alive and only the stage is cleared.
		var noScenarioQueued = 0 == ScenarioScene._queScenarioIdx.Count;

		if( noScenarioQueued )
		{
			// The cover is shown only when the last scenario type played was Begin.
			if(SingletonScene<ScenarioController>.Instance.IsUseScenarioCover())
			{
				BLUtils.SetGameObjectActive( UIManager._Instance._scenarioCover, true );
			}

			StartCoroutine( "ClearScenario" );
		}
		else
		{
			_dialogue.StopSay();

			ReseumeWeather();

			_dialogue.ClearBackground();

			_maker.ClearIllustSay();
			_maker.ClearUnitMap();
			_dialogue.ClearBackgroundColor();

			if (null != _endCallback)
			{
				_endCallback.Invoke();
			}
		}
	}

	public void SetDialogueRunning( bool running )
	{
		_IsDialogueRunning = running;
	}

	public void Say( DataForm.Scenario_Event_Main data )
	{
		ScenarioDialogue.ScenarioDialogueData sayData = new ScenarioDialogue.ScenarioDialogueData();
		sayData.command = 0;
		sayData.actor = data.Hero_Idx;
		sayData.emotion = data.Hero_Face;
		sayData.position = data.Hero_Pos;
		sayData.sayIndex = data._SayIndex;
		sayData.lookAt = eUnitDir.left;
		sayData.disApearType = data._SayDisappear;
		sayData.delay = data.Delay;

		// Dialogue counts as running only for a positive say index, so a row with index 0 does not
		// block RunScript.
		SetDialogueRunning(IsExistDescription(data._SayIndex));

		GetDialogue().Say(sayData);
	}

	public void ChapterOn( DataForm.Scenario_Event_Main data )
	{
		SetDialogueRunning(IsExistDescription(data._ChapterStringIdx));
		GetDialogue().SetChapter(data._ChapterType, data._ChapterStringIdx, data._ChapterStringColor);
	}

	private void OneScriptEnd()
	{
		SetDialogueRunning(false);
	}

	private void Skip()
	{
		GetDialogue().ShowBtnSkip(false);

		GetDialogue().ShowBtnNext(false);

		if (null != _runScript)
		{
			// The script loop is stopped first, so no further rows run during the fade.
			StopCoroutine(_runScript);
		}

		StartCoroutine(RunFadeIn(() =>
		{
			// These run after the fade wait, so ScenarioEnd is reached through the skip path
			// instead of RunScript.
			_skipped = true;
			_IsDialogueRunning = false;

			GetDialogue().ShowBtnNext(true);

			ScenarioEnd();
	   }));
	}

	private DataForm.Scenario_Event_Main GetData(int index, bool showLog = true)
	{
		var data = GameData.GetTable<DataTable.Scenario_Event_Main>().GetData(index);
		if (null == data)
		{
			// A missing row is replaced by the error row.
			data = GameData.GetTable<DataTable.Scenario_Event_Main>().GetData(_scenarioErrorIndex);
		}

		return data;
	}

	public ScenarioDialogue GetDialogue()
	{
		return _dialogue;
	}

	public GameObject GetSpriteObj()
	{
		return _dialogue._fadeSpriteObj;
	}

	public GameObject GetCamLightObj()
	{
		return _dialogue._CamLightSpriteObj;
	}

	private float Runfade(eFade fade)
	{
		DataForm.Scenario_Event_Main data = null;
		if (fade == eFade.In)
		{
			data = GetFadeIn();
		}
		else
		{
			data = GetFadeOut();
		}

		_maker.ExcuteCommand(data);

		// The returned duration is the same balance value for fade in and fade out.
		return (float)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Scenario_FadeInOut);
	}

	private DataForm.Scenario_Event_Main GetFadeIn()
	{
		DataForm.Scenario_Event_Main data = new DataForm.Scenario_Event_Main();

		data.command = eScenarioCmd.Fade_In;
		data._FadeColortype = 0;// alpha
		data._FadeAlpha = 0;
		data._FadeTime = 0;

		return data;
	}

	private DataForm.Scenario_Event_Main GetFadeOut()
	{
		DataForm.Scenario_Event_Main data = new DataForm.Scenario_Event_Main();

		data.command = eScenarioCmd.Fade_Out;
		data._FadeColortype = 0;// alpha
		data._FadeAlpha = 0;
		data._FadeTime = 0;

		return data;
	}

	private bool IsExistDescription( int index )
	{
		// Zero or negative indices mean there is no text to show.
		return index > 0;
	}

	private bool IsFadeOut( DataForm.Scenario_Event_Main data )
	{
		// Matches only fade commands whose alpha equals the generated default, which is 0.
		return data.command == eScenarioCmd.Fade_Out
			&& data._FadeAlpha == GetFadeOut()._FadeAlpha;
	}

	private bool IsFadeIn( DataForm.Scenario_Event_Main data )
	{
		return data.command == eScenarioCmd.Fade_In
			&& data._FadeAlpha == GetFadeIn()._FadeAlpha;
	}

	private eMode GetScenarioMode(int scenarioBaseScriptIndex)
	{
		// Script indices from 10000 up use sub mode; for example, 10003 is sub and 9999 is main.
		if(scenarioBaseScriptIndex >= 10000)
		{
			return eMode.sub;
		}

		return eMode.main;
	}

	private IEnumerator TestRunScript()
	{
		GaraSetScript(0.0f,		0,				eActorPosition.Non, eScenarioCmd.Map_On			, 100.0f, 0.0f, 0.0f);
		GaraSetScript(0.0f,		0,						eActorPosition.Non, eScenarioCmd.Fade_In			, 1.0f, 1.0f, 1.0f);
		GaraSetScript(1.0f,		917,	eActorPosition.Center, eScenarioCmd.Unit_On			, 2.0f, 0.0f, 0.0f);
		GaraSetScript(1.0f,		918,	eActorPosition.Center, eScenarioCmd.Unit_On			, 3.0f, 0.0f, 0.0f);

		GaraSetScript(1.0f,		917,	eActorPosition.Center, eScenarioCmd.Unit_Move		, 1.0f, 0.0f, 0.0f);
		GaraSetScript(1.0f,		917,	eActorPosition.Center, eScenarioCmd.Unit_Move		, 2.0f, 0.0f, 0.0f);

		// Adds 50 pairs, or 100 rows, after the six setup rows, for 106 rows per call.
		for (int i = 0; i < 50; ++i)
		{
			GaraSetScript(0.0f, 1, eActorPosition.Right, eScenarioCmd.SE_On, 1030.0f, 0.0f, 0.0f);
			GaraSetScript(1.0f, 1, eActorPosition.Right, eScenarioCmd.Cam_Light, 4.0f, 0.0f, 0.0f);
		}

		var currIdx = 0;

		// Same play loop as RunScript, but over the in-memory list and ending with only the maker
		// cleanup.
		do
		{
			var data = _lstScenario[ currIdx ];

			_maker.ExcuteCommand( data );

			yield return StartCoroutine( WaitCommand( data ) );

			while(_IsDialogueRunning)
			{
				if(_skipped)
				{
					currIdx = _lstScenario.Count;
				}

				yield return null;
			}

			currIdx++;

		} while( currIdx < _lstScenario.Count );

		_maker.ClearIllustSay();
		_maker.ClearUnitMap();

		yield return null;
	}

	private void SetDebugData(int currentIndex)
	{
	}

	public DataForm.Scenario_Event_Main GetPrevData( int prev )
	{
		// Returns null for any argument.
		return null;
	}
}
