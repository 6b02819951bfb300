/*
 * Shows one character portrait in a scenario scene. SetupFunc must assign the face-cut delegate
 * before SetActor runs. SetActor swaps the portrait only when the unit changes, stores the actor
 * and moves to the given world position. It then shows the object by appearance type, sets the
 * name label and faces the sprite. The slow type fades alpha over delay seconds in a coroutine,
 * and a gray color tween marks an inactive actor.
 */
using System.Collections;
using DataForm;
using UnityEngine;

public class UIScenarioActor : MonoBehaviour
{
	private delegate void SetEmotionDel(Scenario.eActorEmotion emotion);

	private delegate void SetFaceCutDel(eUnitName newUnitName, BaseStats oldInfo);

	public GameObject _posActor;

	public UISprite _sprActor;

	private UILabel _labelName;

	private Color _disActiveSprColor = Color.gray;

	public BaseStats _currentActorInfo;

	public Scenario.eActorPosition _actorPosition;

	private SetFaceCutDel _faceCut;

	public void SetupFunc()
	{
		_faceCut = SetActorFaceCut_Spine;
	}

	public void SetActor(BaseStats actor, Scenario.eActorEmotion emotion, UILabel label, Vector3 worldPos, Scenario.eActorPosition actorPos, eUnitDir lookAt, Scenario.eDisappear disApearType = Scenario.eDisappear.normal, float delay = 0f)
	{
		_labelName = label;
		if ((bool)_labelName)
		{
			_labelName.gameObject.SetActive(true);
		}
		// This runs before _currentActorInfo is replaced, so the face cut compares against the
		// previous actor.
		_faceCut(actor.Unit_Idx, _currentActorInfo);
		_currentActorInfo = actor;
		_actorPosition = actorPos;
		base.transform.position = worldPos;
		ShowActor(disApearType, delay);
		SetActorName(_currentActorInfo);
		FlipSprite(lookAt);
	}

	public void HideActor(Scenario.eDisappear disApearType = Scenario.eDisappear.normal, float delay = 0f)
	{
		switch (disApearType)
		{
		case Scenario.eDisappear.normal:
			HideGameObject();
			break;
		case Scenario.eDisappear.slow:
			// A slow fade-out hides the object only once the fade finishes.
			StartCoroutine(IEnum_ColorChange(delay, true, HideGameObject));
			break;
		case Scenario.eDisappear.circle:
			HideGameObject();
			break;
		}
	}

	private void ShowGameObject()
	{
		_sprActor.color = new Color(1f, 1f, 1f, 1f);
		SetActiveGameObject(true);
	}

	private void HideGameObject()
	{
		SetActiveGameObject(false);
	}

	public void SetActiveGameObject(bool show)
	{
		base.gameObject.SetActive(show);
	}

	public void ShowActor(Scenario.eDisappear disApearType = Scenario.eDisappear.normal, float delay = 0f)
	{
		switch (disApearType)
		{
		case Scenario.eDisappear.normal:
			// The normal appearance shakes the screen when a player actor exists.
			if ((bool)BLUtils.GetPlayerActor())
			{
				BLUtils.ShakeEffect();
			}
			ShowGameObject();
			break;
		case Scenario.eDisappear.slow:
			// The object is made opaque first; the coroutine then sets alpha to 0 and fades it
			// back in.
			ShowGameObject();
			StartCoroutine(IEnum_ColorChange(delay, false, delegate
			{
			}));
			break;
		case Scenario.eDisappear.circle:
			ShowGameObject();
			break;
		default:
			Debug.LogWarning("Show " + disApearType);
			break;
		}
	}

	public eUnitName GetUnitName()
	{
		return (_currentActorInfo != null) ? _currentActorInfo.Unit_Idx : eUnitName.none;
	}

	private void SetActorName(BaseStats unitInfo)
	{
		// A null label leaves the name unset.
		if ((bool)_labelName)
		{
			_labelName.text = unitInfo._UnitName;
		}
	}

	private void FlipSprite(eUnitDir lookAt)
	{
		if (!(_sprActor == null))
		{
			// Left keeps a positive x scale and any other direction mirrors it. Taking the
			// absolute value keeps repeated calls from toggling the facing.
			int num = ((lookAt != eUnitDir.left) ? (-1) : 1);
			_sprActor.transform.localScale = new Vector3(Mathf.Abs(_sprActor.transform.localScale.x) * num, _sprActor.transform.localScale.y, _sprActor.transform.localScale.z);
		}
	}

	private void SetActorFaceCut_Spine(eUnitName newUnitName, BaseStats oldInfo)
	{
		// The same unit keeps its current sprite.
		if (oldInfo != null && newUnitName == oldInfo.Unit_Idx)
		{
			return;
		}
		if (Unit.AmIPlayer(newUnitName))
		{
			BLUtils.SetHeroIllustSprite(_sprActor, newUnitName);
		}
		else
		{
			BLUtils.SetEnemyIllustSprite(_sprActor, newUnitName);
		}
	}

	private IEnumerator IEnum_ColorChange(float delay, bool fadeOut, System.Action actFinish)
	{
		UISprite sprfade = _sprActor;
		float Alpha = (fadeOut ? 1f : 0f);
		sprfade.alpha = Alpha;
		while (true)
		{
			// delay is the fade time left and shrinks each frame. Each step covers deltaTime divided
			// by the time still left of the remaining distance, so alpha reaches its end value as delay nears zero.
			if (delay > 0f)
			{
				// Example, fading out over 1 second at 0.25 seconds per frame: step 0.25 takes
				// alpha from 1 to 0.75, then 1/3 takes it to 0.5, 0.5 to 0.25 and 1 to 0, a linear
				// fade.
				float step = Mathf.Min(Time.deltaTime / delay, 1f);
				delay -= Time.deltaTime;
				if (fadeOut)
				{
					Alpha -= Alpha * step;
				}
				else
				{
					Alpha += (1f - Alpha) * step;
				}
				sprfade.color = new Color(1f, 1f, 1f, Alpha);
			}
			else
			{
				// The last frame forces the exact end alpha before the finish callback runs.
				sprfade.color = new Color(1f, 1f, 1f, fadeOut ? 0f : 1f);
				actFinish();
				yield break;
			}
			yield return null;
		}
	}

	public void SetActorActive_Sprite(bool isActive)
	{
		Color to = ((!isActive) ? _disActiveSprColor : Color.white);
		// An inactive actor tweens to gray and an active one to white over 0.2 seconds.
		TweenColor.Begin(_sprActor.gameObject, 0.2f, to);
	}
}
