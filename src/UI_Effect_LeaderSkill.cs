/*
 * Shows a leader-skill effect by writing the given text and setting the hero's illustration sprite
 * for the unit.
 */
using UnityEngine;

public class UI_Effect_LeaderSkill : MonoBehaviour {

    public UISprite _heroIcon;
    public UILabel _leaderSkillText;

    public void SetUp(eUnitName unitName, string leaderSkillText)
    {
        _leaderSkillText.text = leaderSkillText;
        BLUtils.SetHeroIllustSprite(_heroIcon, unitName);
    }
}
