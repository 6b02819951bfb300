/*
 * Keeps one emotion bubble per battle unit in a static dictionary keyed by entity ID. Create
 * clears the dictionary and adds each unit. Add instantiates the bubble prefab under the battle
 * HUD and makes it follow the unit's head socket. Play and Hide look up the unit and do nothing
 * for unregistered ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class EmotionManager
{
	public enum EmotionType
	{
		None = 0,
		Angry = 1,
		Arrow = 2,
		Crying = 3,
		Ddam = 4,
		Ellipsis = 5,
		Exclamation = 6,
		Fright = 7,
		Frustration = 8,
		Good = 9,
		Haert = 10,
		Happiness = 11,
		Helplessness = 12,
		Merong = 13,
		Note = 14,
		Question = 15,
		help = 16,
		kiki = 17,
		kso = 18,
		max = 19
	}

	private const string _prefabs = "UI/Emotion/EmotionSpine";

	private static Dictionary<int, Emotion> _emotions = new Dictionary<int, Emotion>();

	public static void Create(List<Unit> units)
	{
		_emotions.Clear();
		units.ForEach(delegate(Unit obj)
		{
			Add(obj);
		});
	}

	public static bool IsExist(Unit unit)
	{
		return _emotions.ContainsKey(unit._EntityID);
	}

	public static void Add(Unit unit)
	{
		GameObject gameObject = BLUtils.CreateGameObjectWithParent(GetHudParent(), "UI/Emotion/EmotionSpine");
		Emotion component = gameObject.GetComponent<Emotion>();
		component.Init();
		// Dictionary.Add throws on a repeated entity ID, so each unit can be added only once
		// between clears.
		_emotions.Add(unit._EntityID, component);
		UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
		if (null != battleInfo)
		{
			battleInfo._hud.SetFollowTarget(gameObject, unit.GetSocketTransHead());
		}
	}

	public static GameObject GetHudParent()
	{
		UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
		// Uses the dedicated emotion HUD when it is assigned, otherwise the main HUD object.
		return (!battleInfo._hudEmotion) ? battleInfo._hud.gameObject : battleInfo._hudEmotion;
	}

	public static void Play(Unit unit, EmotionType emotion)
	{
		if (_emotions.ContainsKey(unit._EntityID))
		{
			_emotions[unit._EntityID].PlayAnimation(emotion);
		}
	}

	public static void Play(Unit unit, string emotionName, int emotionSoundIdx = 0)
	{
		if (_emotions.ContainsKey(unit._EntityID))
		{
			// The sound index is cast directly to eSoundID, and the sound starts before the
			// animation.
			SingletonMono<BLAudioPlayer>.Instance.PlaySound((eSoundID)emotionSoundIdx);
			_emotions[unit._EntityID].PlayAnimation(emotionName);
		}
	}

	public static void Hide(Unit unit)
	{
		if (_emotions.ContainsKey(unit._EntityID))
		{
			_emotions[unit._EntityID].gameObject.SetActive(false);
		}
	}

	public void Exit()
	{
		_emotions.Clear();
	}
}
