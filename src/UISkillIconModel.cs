/*
 * Fills a skill icon with either an active skill or a hero's leader skill, and for leader skills
 * wires a press-driven tooltip built from the inspector prefab and anchor.
 */
using UnityEngine;
using DataForm;
using DataTable;

public class UISkillIconModel : MonoBehaviour
{
	public UISprite _skillSprite;
	public UILabel _skillLv;
	public GameObject _isLock;
	public UILabel _skillExplain;
	public UILabel _skillName;
	public GameObject _leaderSkillLock;
	public GameObject _leaderSkillToolTipPrefab;
	public GameObject _leaderSkillTipAnchor;

	private UISkillToolTipControl _skillInfos;
	private eUnitName _unitName;

	public void SetLeaderSkillInfos()
	{
		if (null == _leaderSkillToolTipPrefab || null == _leaderSkillTipAnchor)
		{
			return;
		}
		// The tooltip is created once; returning here stops a second SetLeaderSkill from adding
		// the press handler again, since it is attached with +=.
		if (_skillInfos != null)
		{
			return;
		}
		UIEventListener.Get(_skillSprite.gameObject).onPress += ClickLeaderSkill;
		_skillInfos = new UISkillToolTipControl();
		_skillInfos.Init(_leaderSkillToolTipPrefab, _leaderSkillTipAnchor);
	}



	public void SetActiveSkill(string spriteName, int lv, bool isLock)
	{
		_skillLv.text = BLUtils.GetLevelString(lv);
		BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasSkillIcon, _skillSprite, spriteName);
		_isLock.SetActive(isLock);
	}

	public void SetLeaderSkill(eUnitName unitName, bool useFirstStar = true)
	{
		_unitName = unitName;
		bool lock_flag = BLUtils.HasLeaderSkill(unitName);
		// The lock overlay shows when BLUtils.HasLeaderSkill returns false for this unit.
		_leaderSkillLock.SetActive(!lock_flag);
		bool isChanged = BLUtils.SetLeaderSkillIcon(unitName, _skillSprite, useFirstStar);
		// When the icon could be set, the sprite, name and description are shown and the tooltip
		// is wired; otherwise they are hidden and the description shows the unlock tip.
		if (isChanged)
		{
			if (_skillSprite)
			{
				BLUtils.SetGameObjectActive(_skillSprite.gameObject, true);
			}
			if (_skillName)
			{
				BLUtils.SetGameObjectActive(_skillName.gameObject, true);
				_skillName.text = BLUtils.GetLeaderSkillName(unitName, useFirstStar);
			}
			if (_skillExplain)
			{
				_skillExplain.text = BLUtils.GetLeaderSkillDesc(unitName, useFirstStar);
			}
			SetLeaderSkillInfos();
		}
		else
		{
			if (_skillExplain)
			{
				_skillExplain.text = DataString.GetUIString("team_set_leader_skill_on_tip");
			}
			if (_skillSprite)
			{
				BLUtils.SetGameObjectActive(_skillSprite.gameObject, false);
			}
			if (_skillName)
			{
				BLUtils.SetGameObjectActive(_skillName.gameObject, false);
			}
		}
	}

	public void OnClickLeaderLock()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("team_set_leader_skill_on_tip"));
	}

	public void ClickLeaderSkill(GameObject obj, bool isClick)
	{
		if (_skillInfos != null)
		{
			// isClick is the press state, so the tooltip follows the press down and up; the name
			// stored by SetLeaderSkill picks the skill.
			_skillInfos.ShowLeaderSkillToolTip(_unitName, isClick, 970);
		}
	}
}
