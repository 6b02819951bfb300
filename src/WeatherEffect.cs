using UnityEngine;
using System.Collections.Generic;

public class WeatherEffect : MonoBehaviour
{
	public SpriteRenderer _filter;
	public List<GameObject> _effects;

	public Vector3 _pos;
	public Vector3 _scale;

	public void SetupEffect()
	{
		// The camera director's fade sprite supplies the layer, parent and sorting layer for the
		// filter.
		var battleCamera = SingletonScene<CameraDirecter>.Instance._layerFadeSprite;
		var layerSprite = battleCamera.gameObject;

		if (layerSprite != null && _filter != null)
		{
			// 화면 spite 위치랑같이 변경
			_filter.gameObject.layer = layerSprite.layer;
			_filter.gameObject.transform.parent = layerSprite.transform.parent;

			_filter.gameObject.transform.localPosition = _pos;
			_filter.gameObject.transform.localScale = _scale;

			_filter.sortingLayerID = battleCamera.sortingLayerID;
			// One order below the sorting used by the rest of that layer at 0, so the filter draws
			// behind it.
			_filter.sortingOrder = -1;
		}
	}

	public void Show()
	{
		SetEffectActive(true);
	}

	public void Hide()
	{
		SetEffectActive(false);
	}

	void SetEffectActive(bool isActive)
	{
		if (_filter != null)
			BLUtils.SetGameObjectActive(_filter.gameObject, isActive);

		foreach (var effect in _effects)
			BLUtils.SetGameObjectActive(effect, isActive);
	}
}
