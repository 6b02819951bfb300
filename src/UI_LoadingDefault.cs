/*
 * Picks a random loading background bounded by _maxBackGround and leaves the tip label untouched.
 */
using DataTable;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class UI_LoadingDefault : MonoBehaviour
{
	public UILabel _lblTip;
	public UISprite _objSpriteRender;

	public int _maxBackGround = 0;

	public void Setup()
	{
		BLUtils.SetLoadingBackgroundRand(_maxBackGround, _objSpriteRender);
	}
}
