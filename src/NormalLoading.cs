/*
 * Drives the loading indicator for an ordinary scene change. StartLoading picks the indicator
 * style for the target scene, connects the progress bar to SceneLoader's progress callback and
 * starts the load. When the load finishes, the completion lambda stops the loading screen, fires a
 * one-shot static callback and may fade the shared fade sprite. The target scene is kept in a
 * field so that lambda can check it later.
 */
using Share.Standard.NGame.NLogic.NGroup;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NormalLoading : MonoBehaviour
{
	public UIProgressBar _progerssBar;
	public UILabel _progressPer;


	public GameObject _gagueLoadingInfoStyleOffset;
	public GameObject _textLoadingInfoStyleOffset;

	private enum eLoadingInfoStyle
	{
		None,

		Gague,
		TextOnly
	}

	private enum eLoadingType
	{
		BG,
		Battle,
		Animation,
		GradeChange
	}

	public eBLSceneName _savedTargetScene;
	/// <summary>
	/// True only when the target is Patch, and then the loading screen is left running after the
	/// load completes.
	/// </summary>
	private bool _isForceDestroy;

	/// <summary>
	/// One-shot hook: the next load completion invokes it and then clears it, so callers must set
	/// it again for each load.
	/// </summary>
	public static Action _OnLoadFinsh { get; set; }

	private void SetLoadingStyle(eLoadingInfoStyle style)
	{
		// At most one offset ends up active, and None hides both.
		BLUtils.SetGameObjectActive(_gagueLoadingInfoStyleOffset, style == eLoadingInfoStyle.Gague);
		BLUtils.SetGameObjectActive(_textLoadingInfoStyleOffset, style == eLoadingInfoStyle.TextOnly);
	}

	public void StartLoading(eBLSceneName sceneName)
	{
		SetForceDestroy(sceneName);

		_savedTargetScene = sceneName;
		// Patch, Title and scenes that LoadingScreen marks as non-type loads show no progress, so
		// no progress callback is registered for them.
		if (!UIManager._Instance._LoadingScreen.IsNonTypeLoding(sceneName) &&
		  sceneName != eBLSceneName.Patch &&
		  sceneName != eBLSceneName.Title)
		{
			SetLoadingStyle(eLoadingInfoStyle.TextOnly);
			SceneLoader.SetLoadingCallback(UpdateProgressBar);
		}
		else
		{
			SetLoadingStyle(eLoadingInfoStyle.None);
		}

		LoadTargetScene();
	}

	private void SetForceDestroy(eBLSceneName sceneName)
	{
		_isForceDestroy = eBLSceneName.Patch == sceneName;
	}

	private bool IsCiToMainLobby(eBLSceneName sceneName)
	{
		eBLSceneName beforeScene = SingletonMono<SceneLoader>.Instance.GetBeforeScene();
		return beforeScene == eBLSceneName.Title && eBLSceneName.main_lobby == sceneName;
	}

	public void InitProgress()
	{
		_progerssBar.value = 0f;
		_progressPer.text = "0%";
	}

	private void UpdateProgressPersent()
	{
		if (_progressPer != null)
		{
			// F0 rounds to a whole percent, e.g. a bar value of 0.456 gives "46%".
			_progressPer.text = string.Format("{0:F0}%", _progerssBar.value * 100f);
		}
	}

	private void UpdateProgressBar(float progress)
	{
		_progerssBar.value = progress;
		UpdateProgressPersent();
	}

	public static System.Collections.IEnumerator WaitForRealTime(float delay)
	{
		// Uses realtimeSinceStartup, so the wait still ends while Time.timeScale is 0.
		float pauseEndTime = Time.realtimeSinceStartup + delay;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return null;
		}
	}

	public void LoadTargetScene()
	{
		SceneLoader.LoadTargetScene(() =>
		{
			if (_isForceDestroy == false)
				StopLoadingScreen();

			if (_OnLoadFinsh != null)
			{
				_OnLoadFinsh();
				_OnLoadFinsh = null;
			}

			// The fade runs only for non-type loads that do not opt out of the colour change.
			if (UIManager._Instance._LoadingScreen.IsNonTypeLoding(_savedTargetScene) == false)
				return;

			if (UIManager._Instance._LoadingScreen.IsNoUseLoadingColorChange(_savedTargetScene))
				return;

			ColorChange();
		});
	}

	private void FinishFadeIn()
	{
		float DURATION = 1.0f;
		GameObject fadeSprite = UIManager._Instance._loadingFadeSprite;
		// A zero-length tween sets the alpha at once before the sprite is hidden.
		TweenAlpha tween = TweenAlpha.Begin(fadeSprite, 0f, DURATION);
		fadeSprite.SetActive(false);
	}

	private void ColorChange()
	{
		float DURATION = 0.3f;
		GameObject fadeSprite = UIManager._Instance._loadingFadeSprite;
		fadeSprite.SetActive(true);
		// Starts fully opaque (value 1) and fades to transparent over 0.3 seconds. EventDelegate
		// finds FinishFadeIn by its name, so renaming that method breaks the callback.
		TweenAlpha tween = TweenAlpha.Begin(fadeSprite, DURATION, 0f);
		tween.value = 1;
		tween.SetOnFinished(new EventDelegate(this, "FinishFadeIn"));
	}

	private void StopLoadingScreen()
	{
		if (UIManager._Instance._LoadingScreen)
			UIManager._Instance._LoadingScreen.StopCroutine();

		SetLoadingStyle(eLoadingInfoStyle.None);
	}
}
