/*
 * A store tab toggle whose label is the localized category type or shop type of a shop table row.
 * Setup stores the row and the callback and clears startsActive, so StartActive must come after
 * Setup for a tab to start selected. TabClick fires the callback only when the toggle turns on,
 * and turning it off is ignored.
 */
using UnityEngine;

public class StoreTabObject : MonoBehaviour {

	public UILabel _enableLabel;
	public UILabel _disableLabel;
	public UIToggle _toggle;
	public GameObject _noti;
	
	Model.Shop_Base_Info _tablInfo;
	System.Action<Model.Shop_Base_Info> _onTabActiveCallBack;
	
	public void Setup(Model.Shop_Base_Info table , System.Action<Model.Shop_Base_Info> tabClickCallBack , bool isCategory = true)
	{
		_tablInfo = table;
		_onTabActiveCallBack = tabClickCallBack;
		
		if(isCategory)
			SetCategoryLabel();
		else
			SetStoreLabel();

		_toggle.startsActive = false;
	}
	
	public void SetCategoryLabel()
	{
		BLUtils.SetLabelText(_enableLabel, DataString.GetUIString(_tablInfo.Category_Type));
		BLUtils.SetLabelText(_disableLabel, DataString.GetUIString(_tablInfo.Category_Type));
	}
	
	public void SetStoreLabel()
	{
		BLUtils.SetLabelText(_enableLabel, DataString.GetUIString(_tablInfo.Shop_Type));
		BLUtils.SetLabelText(_disableLabel, DataString.GetUIString(_tablInfo.Shop_Type));
	}
	
	public void ActiveTab(bool isActive)
	{
		_toggle.Set(isActive);
	}

	public void StartActive(bool isStart)
	{
		_toggle.startsActive = isStart;
	}
	
	public void TabClick(bool isActive)
	{
		if(isActive && _onTabActiveCallBack != null)
			_onTabActiveCallBack(_tablInfo);
	}

	public Model.Shop_Base_Info GetTableInfo()
	{
		return _tablInfo;
	}
}
