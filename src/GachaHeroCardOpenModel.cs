/*
 * Prepares a hero card for its reveal: it hides leftover objects, puts the dropped hero's
 * illustration on every sprite in the list and sets the card frame sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using DataForm;
using PacketModel;

/// <summary>
/// 히어로 카드 오픈 모델
/// </summary>
public class GachaHeroCardOpenModel : MonoBehaviour
{
	public List<UISprite> _illuistList;
	public UISprite _cardSpr;

	public List<GameObject> _resetObjectList;

	/// <summary>
	/// 셋업
	/// </summary>
	/// <param name="dropItem"></param>
	public void Setup(GachaDropItem dropItem)
	{
		_resetObjectList.ForEach(o => o.SetActive(false));

		// A change_item_index of zero or less means the drop was not converted, so item_index is
		// used.
		eUnitName unitName = GetCompleteHeroName(dropItem.change_item_index <= 0 ? dropItem.item_index : dropItem.change_item_index);

		_illuistList.ForEach(o => BLUtils.SetHeroIllustSprite(o, unitName));

		BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg, _cardSpr, "Pt_CardFrame", false);
	}

	/*
	 * itemIndex 일불 변환 (1000202)
	 */
	private eUnitName GetCompleteHeroName(int index)
	{
		// Drops the first three digits of the decimal index, so 1000202 becomes "0202" and then
		// 202.
		string unitName = System.Convert.ToString(index);
		int changeName = System.Convert.ToInt32(unitName.Substring(3));
		return (eUnitName)changeName;
	}
}
