/*
 * Fills the Death Room goal labels and ticks off each goal whose kill threshold the current kill
 * count has reached.
 */
using UnityEngine;

public class DeathRoomTargetCount : MonoBehaviour 
{
	public UILabel[] _starGradeKillCount;
	public GameObject[] _clearCheck;				

	public void SetDeathRoomKillInfoResult( int[] clearSteps )
	{
		_starGradeKillCount[0].text = DataString.GetUIString( "Daily_DeathRoom_ingame_Challenge" );

		// Label i shows clearSteps[i], so clearSteps must be at least as long as the label array.
		for( int i = 1; i < _starGradeKillCount.Length; i++ )
			_starGradeKillCount[i].text = DataString.GetUIString( "Daily_DeathRoom_ingame_monkill", "<>value<>", clearSteps[i].ToString() );
	}

	public void UpdateKillInfo( int killCount, int[] clearSteps )
	{
		for( int i = 0; i < _clearCheck.Length; i++ )
			_clearCheck[i].SetActive( clearSteps[i] <= killCount );
	}
}
