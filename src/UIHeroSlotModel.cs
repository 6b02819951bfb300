/*
 * Holds the scene references for one team slot view: hero spine, effect anchor, name, level, war
 * point counter, element icon, open and closed states, and slot button.
 */
using UnityEngine;
using UnityEngine.UI;
using DataForm;

public class UIHeroSlotModel : MonoBehaviour {
	public eTeamSlotName _slot;
	public GameObject _heroEffectAnchor;
	public UIHeroSpine _heroSpine;
	public UILabel _slotHeroLv;
	public UITweenScore _slotHeroWarPoint;
	public GameObject _slotOpenObj;
	public GameObject _slotCloseObj;
	public GameObject _storyModeHero;
	public GameObject _slotBtn;
	public UISprite _element;
	public UILabel _slotHeroName;
}
