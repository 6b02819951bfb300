/*
 * Hosts the simple hero-select popup. Setup adds either the leader or the survival selector
 * component with a localized title and routes its completion to the caller's callback before
 * closing. The tab toggles forward role filters to the selector. Closing by button also reports
 * the current team list.
 */
using System.Collections.Generic;
using UIDataModel;
using UnityEngine;

public class UIPopSimpleHeroSelectManager : UIBaseModel
{
	public UIPopSimpleHeroSelectComponent _component;

	private UIPopSimpleHeroSelect _simpleHeroSelect;
	System.Action<List<eUnitName>> _selectCallBack;

	public void Btn_Click_Close()
	{
		if (_selectCallBack != null)
		{
			// Closing without finishing still passes the possibly modified team list to the
			// caller.
			_selectCallBack(_simpleHeroSelect.GetChangeTeamList());
		}
		BtnPopUpBack();
		
	}

	public void Setup(eTeamSlotName changeSlot, List<eUnitName> originTeamList, eHeroSelectType type, System.Action<System.Collections.Generic.List<eUnitName>> selectCallBack)
	{
		_selectCallBack = selectCallBack;
		string titleString = string.Empty;

		switch (type)
		{
			case eHeroSelectType.SimpleLeader:
				// UIPopSimpleLeaderSelect derives from UIPopSimpleHeroSelect, so both cases share
				// the field and the calls below.
				_simpleHeroSelect = gameObject.AddComponent<UIPopSimpleLeaderSelect>();
				titleString = DataString.GetUIString("Survival_Entry_Hero_Select_Title");
				break;

			case eHeroSelectType.SimpleSurvival:
				_simpleHeroSelect = gameObject.AddComponent<UIPopSimpleHeroSelect>();
				titleString = DataString.GetUIString("Survival_Hero_Select_Title");
				break;
		}

		_simpleHeroSelect.SetComponent(_component);
		_simpleHeroSelect.Setup(changeSlot, originTeamList, resultList =>
			{
				if (_selectCallBack != null)
				{
					// The selector's resultList argument is ignored. The same list is fetched
					// through GetChangeTeamList instead.
					_selectCallBack(_simpleHeroSelect.GetChangeTeamList());
				}
				BtnPopUpBack();
			}, titleString);
	}


	public void Tab_All(bool isActive)
	{
		// Toggles call these on both activation and deactivation. Only activation rebuilds the
		// grid, and only after Setup has created the selector.
		if (isActive && _simpleHeroSelect != null)
		{
			_simpleHeroSelect.ChangeTab(eGridSortType.all);
		}
	}

	public void Tab_Tanker(bool isActive)
	{
		if (isActive && _simpleHeroSelect != null)
		{
			_simpleHeroSelect.ChangeTab(eGridSortType.Tanker);
		}
	}

	public void Tab_Dealer(bool isActive)
	{
		if (isActive && _simpleHeroSelect != null)
		{
			_simpleHeroSelect.ChangeTab(eGridSortType.DameageDealer);
		}
	}

	public void Tab_Support(bool isActive)
	{
		if (isActive && _simpleHeroSelect != null)
		{
			_simpleHeroSelect.ChangeTab(eGridSortType.Support);
		}
	}
}
