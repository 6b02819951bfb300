/*
 * Shows the tip, the hero's enum name and the row's background image.
 */
using DataTable;
using PacketModel;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class UI_LoadingGradeChange : UI_Loading
{
	public UILabel _lblTip;
	public UILabel _lblHeroName;

	private GameObject _goBg = null;

	public override void Setup()
	{
		SetLabel();
		SetSprite();
	}

	public void SetLabel()
	{
		_lblTip.text = _tiptext;
		eUnitName unitName = (eUnitName)_data.Hero_Idx;
		if (IsPlayer(unitName) == false) return;
		// Shows the enum identifier as text, and a non-player hero keeps the old label text.
		_lblHeroName.text = unitName.ToString();
	}

	public void SetSprite()
	{
		// Destroy takes effect at the end of the frame.
		if (_goBg) Object.Destroy(_goBg);
		_goBg = BLUtils.CreateGameObjectWithParent(ConstValues.UIAtlas._atlasLoadingBG, _resName, gameObject);
	}
}
