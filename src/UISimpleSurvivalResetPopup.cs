/*
 * Asks a yes/no question, reporting true on OK and false on Cancel to the callback. Each choice
 * then removes the back-key hook and destroys the popup.
 */
using UnityEngine;

public class UISimpleSurvivalResetPopup : MonoBehaviour
{
	private System.Action<bool> _callBack;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Hide);
		Destroy(gameObject);
	}

	public void Setup(System.Action<bool> callBack)
	{
		_callBack = callBack;
		// Pressing back calls Hide directly, so the callback is not invoked in that case.
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Hide);
	}

	public void BtnClick_Cancel()
	{
		if (_callBack != null)
		{
			_callBack(false);
		}
		Hide();
	}

	public void BtnClick_Ok()
	{
		if (_callBack != null)
		{
			_callBack(true);
		}
		Hide();
	}
}
