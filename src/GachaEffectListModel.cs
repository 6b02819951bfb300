/*
 * Shows or hides every effect object in the list together, or has a shared helper pick the effects
 * that match an item's grade.
 */
using System.Collections.Generic;
using UnityEngine;
using DataForm;
/// <summary>
/// 이펙트 리스트 모델
/// </summary>
public class GachaEffectListModel : MonoBehaviour
{
	public List<GameObject> _effectList;

	public void SetActive(bool isActive)
	{
		_effectList.ForEach(o => o.SetActive(isActive));
	}

	public void SetItemGradeEffect(int itemIdx)
	{
		BLUtils.SetCardGradeEffect(itemIdx, _effectList);
	}
}
