/*
 * Shows one row of a gold-charge result, with the box count, cash spent, gold gained and lucky
 * percentage, each filled into a localized template. SetupUI chooses the Lucky animation state
 * when lucky_value is above 0 and the Noraml state otherwise, then fills the labels with
 * comma-formatted numbers.
 */
using UnityEngine;

public class GoldChargeResultListItem : MonoBehaviour 
{
	public UILabel _count;
	public UILabel _useCashValue;
	public UILabel _getGoldValue;
	public UILabel _luckyPerValue;
	public Animator _animator;

	public void SetupUI(PacketModel.DropChargeGoldList info, int cash)
	{
		SetCount(info.gold_rownum);
		if(info.lucky_value > 0)
		{
			PlayLuckyAnimation();
		}
		else
		{
			PlayNormalAnimation();
		}
		SetCash(BLUtils.SetCommaString(cash));
		SetGold(BLUtils.SetCommaString(info.gold_vlaue));
		SetLuckyValue(BLUtils.SetCommaString(info.lucky_value));
	}

	void SetCount(int count)
	{
		_count.text = DataString.GetUIString("Gold_Charge_Box_Title", new string[]{"<>Value<>", count.ToString()});
	}

	void SetCash(string useCashStr)
	{
		_useCashValue.text = DataString.GetUIString("Gold_Charge_Use_Jam", new string[]{"<>Value<>", useCashStr});
	}

	void SetGold(string getGoldStr)
	{
		_getGoldValue.text = DataString.GetUIString("Gold_Charge_Box_Result", new string[]{"<>Value<>", getGoldStr});
	}

	void SetLuckyValue(string luckyStr)
	{
		// The value is followed by a space and a percent sign here rather than going through a
		// localized template.
		_luckyPerValue.text = string.Format("{0} %",luckyStr);
	}

	void PlayNormalAnimation()
	{
		// State names are passed exactly as written, so they must match the Animator's states.
		AnimatorWrapper.Play(_animator, "Noraml", 0, 0.0f, 1.0f);
	}
	void PlayLuckyAnimation()
	{
		AnimatorWrapper.Play(_animator, "Lucky", 0, 0.0f, 1.0f);
	}

}
