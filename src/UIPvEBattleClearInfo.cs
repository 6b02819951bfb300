/*
 * Fills the three stage clear-condition rows on a PvE battle result. Each row gets a localised
 * text keyed by its clear type, with the star value inserted. Its on label and star are shown only
 * when the battle result's clear-type list contains that type.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPvEBattleClearInfo : MonoBehaviour
{
	public List< UILabel>			_clearOnLabelList;
	public List< UILabel>			_clearOffLabelList;
	public List< GameObject>		_clearOnStarList;

	List<eClearType> clearList;

	public void SetClearInfo(DataForm.StageInfo info)
	{
		// An empty on-label list skips everything. Otherwise every list needs at least three
		// entries, because indices 0 to 2 are used.
		if(_clearOnLabelList.Count <= 0) 
			return;

		clearList = GameData._battleResultData._clearTypeList;

		// UnitType
		SetClearTypeInfo(_clearOnLabelList[0], _clearOffLabelList[0], _clearOnStarList[0], info.Clear_Type_Idx1, info.Clear_Type_StarVal1);
		// KingDom
		SetClearTypeInfo(_clearOnLabelList[1], _clearOffLabelList[1], _clearOnStarList[1], info.Clear_Type_Idx2, info.Clear_Type_StarVal2);
		// KillBase
		SetClearTypeInfo(_clearOnLabelList[2], _clearOffLabelList[2], _clearOnStarList[2], info.Clear_Type_Idx3, info.Clear_Type_StarVal3);
	}

	private void SetClearTypeInfo(UILabel onLabel, UILabel offLabel, GameObject onStar, eClearType type, int value)
	{
		// 달성 텍스트 매칭 변경(기존 데이터와 별개로 사용하기 위해 재정의)
		var key		= string.Format("Stage_Star_Get_into_{0}", (int)type);
		var text	= DataString.GetUIString(key, "<>value<>", value.ToString());

		BLUtils.SetLabelText(onLabel, text);
		BLUtils.SetLabelText(offLabel, text);

		// 스테이지 클리어 타입을 만족 했는지에 따라 출력 제어
		var isClear = clearList.Contains(type);

		// When TutorialManager reports the hero dungeon for its tutorialBase, every row shows as
		// cleared regardless of the result.
		if(SingletonMono<TutorialManager>.Instance.IsHeroDungeon(SingletonMono<TutorialManager>.Instance.tutorialBase))
		{
			isClear = true;
		}

		BLUtils.SetGameObjectActive(onLabel.gameObject,	isClear);
		BLUtils.SetGameObjectActive(onStar,				isClear);
	}
}
