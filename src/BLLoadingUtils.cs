/*
 * Reparents a screen's GameObject under UIManager's shared UI parent, then resets its local scale
 * to one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;






public class BLLoadingUtils
{
	public static void LoadingAddChild(UIScreen childScreen)
	{
		childScreen.gameObject.transform.parent = UIManager._Instance._UIParent.transform;
		childScreen.gameObject.transform.localScale = Vector3.one;        
	}
}
