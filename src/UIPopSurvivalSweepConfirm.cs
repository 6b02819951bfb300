/*
 * Asks the player to confirm an auto-pass. It shows the best stage and the battle-pass stage, runs
 * the OK callback only on confirm, and always removes the back key and destroys the popup on
 * close.
 */
using UnityEngine;

public class UIPopSurvivalSweepConfirm : MonoBehaviour
{
	private System.Action _okCallBack;

	public UILabel _bestStageLabel;
	public UILabel _confirmLabel;
	public UILabel _sweepItemCount;

	public void Setup(System.Action okCallBack)
	{
		SetBestStage();
		_okCallBack = okCallBack;
		// The Android back key is routed to Exit, so pressing back cancels without calling the OK
		// callback.
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
	}

	private void SetBestStage()
	{
		BLUtils.SetLabelText(_bestStageLabel, DataString.GetUIString("Suvival_Autopass_BestStage", "<>value<>", QueryData._SurvivalInfo.GetBestStage().ToString()));
		BLUtils.SetLabelText(_confirmLabel, DataString.GetUIString("Suvival_Autopass_BestStage_Dec", "<>value<>", QueryData._SurvivalInfo.GetBattlePassStage().ToString()));
	}

	public void Exit()
	{
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);
		Destroy(gameObject);
	}

	public void OnClickOk()
	{
		if (_okCallBack != null)
		{
			// The callback runs before Exit destroys the object.
			_okCallBack();
		}
		Exit();
	}

	public void OnClickCancel()
	{
		Exit();
	}
}
