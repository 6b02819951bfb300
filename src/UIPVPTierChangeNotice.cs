/*
 * Shows a tier change notice. Setup loads both tiers' promotion rows, sets their icons, plays the
 * up or down animation and fills the text; confirming destroys the notice and calls the stored
 * callback.
 */
using UnityEngine;

public class UIPVPTierChangeNotice : MonoBehaviour
{
	public UISprite		_beforeTier;
	public UISprite		_nowTier;
	public Animator		_animator;
	public UILabel		_tierInfo;

	System.Action		_onFinsh;

	public void Setup(string nickName, int beforeTier, int nowTier, System.Action onFinsh)
	{
		Model.Pvp_League_Promotion beforeData	= GameData.GetTable<DataTable.PVPLeaguePromotion>().GetData(beforeTier);
		Model.Pvp_League_Promotion currentData	= GameData.GetTable<DataTable.PVPLeaguePromotion>().GetData(nowTier);

		_onFinsh = onFinsh;
		BLUtils.NGUISpriteChange(_beforeTier, beforeData.Icon_Resource_Name, false);
		BLUtils.NGUISpriteChange(_nowTier, currentData.Icon_Resource_Name, false);

		// Only a strictly higher tier plays "up"; an equal or lower tier plays "down", so 4 to 4
		// plays "down".
		if (nowTier > beforeTier)
		{
			AnimatorWrapper.Play(_animator, "up", 0, 0f, 1.0f);
			// Both branches fill the message with the nickname and the new tier's name.
			_tierInfo.text = DataString.GetUIString("league_tier_promotion_up", 
				new string[]{"<>value1<>", nickName, "<>value2<>", DataString.GetUIString(currentData.League_Tier_String)});
		}
		else
		{
			AnimatorWrapper.Play(_animator, "down", 0, 0f, 1.0f);
			_tierInfo.text = DataString.GetUIString("league_tier_promotion_down", 
				new string[]{"<>value1<>", nickName,"<>value2<>", DataString.GetUIString(currentData.League_Tier_String)});
		}

	}

	public void OnClickConfirm()
	{
		GameObject.Destroy(gameObject);
		// The callback is optional; Destroy takes effect at the end of the frame, so the callback
		// still runs here.
		if( null != _onFinsh )
			_onFinsh();
	}

}
