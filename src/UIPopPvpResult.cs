/*
 * Shows the PVP result popup. The static Setup stores the result data before the popup starts.
 * Start then builds the mode's result view and plays the win or lose voice. The confirm button
 * forwards to the result view's confirm handler.
 */
using System;
using UnityEngine;

using Share.Standard.NGame.NLogic.NGroup;


public class UIPopPvPResult : UIButtonController
{
	public GameObject _offsetTeam;
	public GameObject _offsetDeath;
	public GameObject _offsetTag;
	public GameObject _offsetArenaPlay;

	/// <summary>
	/// Static so it can be set before this component exists; each Start reads the latest stored
	/// value.
	/// </summary>
	static PVP.ResultData _resultData;

	PVPResultBase	_pvpResult;

	public static void Setup(PVP.ResultData data)
	{
		_resultData = data;
	}

	void Start()
	{
		CreateUI(_resultData);
		PlaySound(_resultData);
	}

	void PlaySound(PVP.ResultData result)
	{
		bool		isWin		= true;
		eSoundID	voiceSid	= eSoundID.Battle_Win;
		PVP.ScoreData mineData	= GetMineScoreData();

		switch (result.pvpMode)
		{
			case eBattleModeType.Warrior_Hall_League_AttDef:
			case eBattleModeType.Warrior_Hall_League_Domin:
			case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
			case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
			case eBattleModeType.Arena_TagMatch:
				// Team modes and tag match compare the winning team with the local player's team;
				// arena expert counts Blue as a win, and other modes keep the win sound.
				isWin	= (result.eWinTeam == mineData.team);
				break;

			case eBattleModeType.Arena_Expert:
				isWin	= (result.eWinTeam == E_Team.Enum.Blue);
				break;
		}

		voiceSid = isWin ? eSoundID.Battle_Win : eSoundID.Battle_Lose;
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(voiceSid);
	}

	void CreateUI(PVP.ResultData result)
	{
		// All four offsets are hidden first, then only the current mode's offset is shown.
		_offsetTeam.SetActive( false );
		_offsetDeath.SetActive( false );
		_offsetTag.SetActive( false );
		_offsetArenaPlay.SetActive( false );

		switch( result.pvpMode )
		{
		case eBattleModeType.Warrior_Hall_League_AttDef:
		case eBattleModeType.Warrior_Hall_League_Domin:
			_pvpResult = new PVPResultTeam();
			_offsetTeam.SetActive( true );
			break;

		case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
		case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
			_pvpResult = new PVPResultTeamFree();
			_offsetTeam.SetActive( true );
			break;

		case eBattleModeType.Arena_Expert:	// 결전 아레나.
			_offsetArenaPlay.SetActive( true );
			_pvpResult = new PVPResultArenaPlay();
			break;

		case eBattleModeType.Arena_DeathMatch:
			_offsetDeath.SetActive( true );
			_pvpResult = new PVPResultDeath();
			break;

		case eBattleModeType.Arena_TagMatch:
			_pvpResult = new PVPResultTag();
			_offsetTag.SetActive( true );
			break;
		}

		_pvpResult.Setup( result );
	}

	public PVP.ScoreData GetMineScoreData()
	{
		// Finds the score entry whose id equals the local player's UID.
		return _resultData.scoreData.Find(obj => obj.id == _resultData.myUID);
	}

	public void BtnConfirm()
	{
		_pvpResult.OnClickComfirm();
	}

}
