/*
 * Loads three star kill thresholds from the daily table once in Awake. It then passes each new
 * kill count to the label, to a threshold sound and to the goal display.
 */
using UnityEngine;

using Model;
using DataTable;

public class DeathroomIngameKillInfo : MonoBehaviour 
{
	public UILabel 	_currentKillInfo;
	public DeathRoomTargetCount _targetCountInfo;			// 목표는 별 3개

	Model.Daily_Base 		_dailyTable;
	int[]			_clearSteps;

	void Awake() 
	{
		_dailyTable = GameData.GetTable<DataTable.Daily_Base>().FindToBattleModeTypeIdx( 220 );
		_clearSteps = new int[] { _dailyTable.Clear_Type_StarVal1, _dailyTable.Clear_Type_StarVal2, _dailyTable.Clear_Type_StarVal3 };
	}
	
	public void SetCurrentKillInfo( int killCount )
	{
		if( null != _currentKillInfo )
			_currentKillInfo.text = killCount.ToString();

		// The loop starts at 1, so only an exact hit on the second or third threshold plays the
		// sound.
		for( int i = 1; i < _clearSteps.Length; i++ )
			if( _clearSteps[i] == killCount )
				SingletonMono<BLAudioPlayer>.Instance.PlaySound( eSoundID.Next_Go, 1.0f );

		if( null != _targetCountInfo )
			_targetCountInfo.UpdateKillInfo( killCount, _clearSteps );
	}

	public void SetDeathRoomKillInfoResult()
	{
		if( null != _targetCountInfo )
			_targetCountInfo.SetDeathRoomKillInfoResult( _clearSteps );
	}
}
