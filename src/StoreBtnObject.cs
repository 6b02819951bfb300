/*
 * A store button that shows a localized name and, on click, hands its stored store type to the
 * callback that SetStoreName stored.
 */
using UnityEngine;

public class StoreBtnObject : MonoBehaviour {

	public UILabel _storeName;

	private eStoreType _type;
	private System.Action<eStoreType> _storeBtnCallBack;

	public void SetStoreName(eStoreType type , string key , System.Action<eStoreType> callBack)
	{
		_type = type;
		BLUtils.SetLabelText(_storeName, DataString.GetUIString(key));
		_storeBtnCallBack = callBack;
	}

	public void Click_Btn()
	{
		if(_storeBtnCallBack != null)
			_storeBtnCallBack(_type);
	}
}
