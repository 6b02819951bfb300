/*
 * Shows the tip and a background: the row's own image for intro loads, otherwise a random one
 * bounded by _maxBackGround.
 */
using DataTable;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class UI_LoadingBG : UI_Loading
{
	public UILabel _lblTip;
	public UISprite _objSpriteRender;

	public int _maxBackGround = 0;

	public override void Setup()
	{
		_lblTip.text = _tiptext;

		if (_isIntro)
			BLUtils.SetLoadingBackground(_data.Loding_Idx, _objSpriteRender);
		else
			BLUtils.SetLoadingBackgroundRand(_maxBackGround, _objSpriteRender);

	}
}
