/*
 * Shows or hides a UI object by toggling its GameObject's active state.
 */
using UnityEngine;

public class UIMonoBehaviour : MonoObject {
	public virtual void Show()
	{
		gameObject.SetActive(true);
	}
	
	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}
}
