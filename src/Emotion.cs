/*
 * Wraps a Spine emotion bubble. Init caches the animation, zeroes the default mix so that
 * switching animations does not blend, and hides the bubble; playing shows it and runs one
 * animation once.
 */
using UnityEngine;

public class Emotion : MonoObject
{
	private SkeletonAnimation _anim;

	public void Init()
	{
		_anim = GetComponent<SkeletonAnimation>();
		SetMix(_anim);
		base.gameObject.SetActive(false);
	}

	private void SetMix(SkeletonAnimation anim)
	{
		anim.skeletonDataAsset.defaultMix = 0f;
		anim.state.Data.DefaultMix = 0f;
	}

	private string GetAnimationName(EmotionManager.EmotionType emotion)
	{
		// The enum name is used as the Spine animation name, so the spellings must match the
		// skeleton.
		return emotion.ToString();
	}

	public void PlayAnimation(EmotionManager.EmotionType emotion)
	{
		if (emotion != EmotionManager.EmotionType.None)
		{
			base.gameObject.SetActive(true);
			_anim.state.SetAnimation(0, GetAnimationName(emotion), false);
		}
	}

	public void PlayAnimation(string animationName)
	{
		if (!(animationName == EmotionManager.EmotionType.None.ToString()))
		{
			base.gameObject.SetActive(true);
			_anim.state.SetAnimation(0, animationName, false);
		}
	}
}
