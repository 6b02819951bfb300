/*
 * Stage tab button whose Lock, ClearStar and EmptyStar each hide all three markers first and then
 * show one, so exactly one is active. EnableTab also replays the check scale tween from its start.
 */
using UnityEngine;

public class UIStageTapBtn : UITabButton 
{
	public GameObject	_lock;
	public GameObject	_clearStar;
	public GameObject	_emptyStar;
	public TweenScale	_check;

	public void Lock()
	{
		SetClearInfo();
		_lock.SetActive(true);
	}

	public override void EnableTab()
	{
		base.EnableTab();

		_check.ResetToBeginning();
		_check.PlayForward();
	}

	public void ClearStar()
	{
		SetClearInfo();
		_clearStar.SetActive(true);
	}

	public void EmptyStar()
	{
		SetClearInfo();
		_emptyStar.SetActive(true);
	}

	private void SetClearInfo()
	{
		_clearStar.SetActive(false);
		_emptyStar.SetActive(false);
		_lock.SetActive(false);
	}
}
