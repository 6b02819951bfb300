/*
 * Asks the player to confirm a skill upgrade. Setup passes the skill name with the "<>value<>"
 * token to the "Skill_Popup_Dec" UI string, fills in the current level, next level and gold cost,
 * and registers the back key. Cancel and the back key both go through BtnPopUpBack, and Exit
 * unregisters that handler.
 */
using UnityEngine;
using ExtensionMethods;

public class UIPopSkillUpgradeConfirm : UIBaseModel
{
	public UILabel _skillName;
	public UILabel _currentLv;
	public UILabel _upgradeLv;
	public UILabel _needGold;

	private System.Action _okCallBack;

	public void Setup(string skillName, int currentLv, int upgradeLv, int costGold, System.Action okCallBack)
	{
		_skillName.SetLabelText(DataString.GetUIString("Skill_Popup_Dec", new[] { "<>value<>", skillName }));
		_currentLv.SetLabelText(BLUtils.GetLevelString(currentLv));
		_upgradeLv.SetLabelText(BLUtils.GetLevelString(upgradeLv));
		_needGold.SetLabelText(BLUtils.SetCommaString(costGold));

		_okCallBack = okCallBack;
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnPopUpBack);
	}

	public override void Exit()
	{
		base.Exit();
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnPopUpBack);
	}

	/// <summary>
	/// Only runs the callback; this method does not close or exit the popup itself.
	/// </summary>
	public void Btn_ClickOk()
	{
		if (_okCallBack != null)
		{
			_okCallBack();
		}
	}

	public void Btn_ClickCancel()
	{
		BtnPopUpBack();
	}
}
