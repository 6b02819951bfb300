/*
 * Fades the alpha of one of the director's two fade sprites linearly from its alpha at
 * construction to a target, while painting it in the given RGB color. Exit pins the final alpha.
 */
using UnityEngine;
using System;

public class CamEffFade : BLCameraEffect
{
	private float _startAlpha;
	private float _endAlpha;
	private Color _color;
	
	private SpriteRenderer _fadeTargerRen;

	public CamEffFade(CameraDirecter cameraDirecter,eCameraEffType type, float duration, Color color, float alpha) : base(cameraDirecter,type, duration)
	{
		// Only screen_fade and layer_fade select a sprite.
		if(type == eCameraEffType.screen_fade)
		{
			_fadeTargerRen = _cameraDirecter._screenFadeSprite;
		}
		else if (type == eCameraEffType.layer_fade)
		{
			_fadeTargerRen = _cameraDirecter._layerFadeSprite;
		}
		else
		{
			Debug.LogWarning("Fade Type error");
		}

		// The start alpha is captured when the effect is built, not when it is entered.
		_startAlpha = _fadeTargerRen.color.a;

		_color = color;
		_endAlpha = alpha;
	}
	
	public override void Enter ()
	{
		base.Enter();
	}
	
	public override void Update (float dt)
	{
		base.Update(dt);

		float r = _color.r;
		float g = _color.g;
		float b = _color.b;
		
		// Example: 0.25 s of a 1 s fade from 0 to 1 gives alpha 0.25; p is not clamped, so an
		// overshooting frame passes the end alpha until Exit sets it exactly.
		float p = (float)(_elapsedTime / _duration);
		float a = _startAlpha + (_endAlpha - _startAlpha) * p;

		_fadeTargerRen.color = new Color(r,g,b,a);
	}

	public override void Exit ()
	{
		base.Exit();

		// Only alpha is forced here; RGB keeps whatever the last Update wrote.
		_fadeTargerRen.color = new Color(_fadeTargerRen.color.r, _fadeTargerRen.color.g, _fadeTargerRen.color.b, _endAlpha);
	}

}
