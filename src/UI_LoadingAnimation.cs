/*
 * Shows the tip text and, when the row's hero is a player hero, a Spine character with a fixed
 * background on this object.
 */
using DataTable;
using PacketModel;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class UI_LoadingAnimation : UI_Loading
{
	public UILabel _lblTip;
	public GameObject _goSpineDummy;
	public UISprite _attachSprite;

	private GameObject _goBg = null;
	private GameObject _goSpine = null;

	public override void Setup()
	{
		SetLabel();
		SetSpine();
	}

	public void SetLabel()
	{
		_lblTip.text = _tiptext;
	}

	public void SetSpine()
	{
		eUnitName unitName = (eUnitName)_data.Hero_Idx;
		// For a non-player hero, any Spine and background already present stay as they are.
		if (IsPlayer(unitName) == false) return;

		// Earlier instances are removed immediately so that repeated Setup calls do not stack
		// copies.
		if (_goSpine) Object.DestroyImmediate(_goSpine);
		_goSpine = BLUtils.SetSpine(_goSpineDummy, unitName);

		if (_goBg) Object.DestroyImmediate(_goBg);
		string resName = "loading_background_Spine";
		_goBg = BLUtils.CreateGameObjectWithParent(ConstValues.UIAtlas._atlasLoadingBG, resName, gameObject);
	}
}
