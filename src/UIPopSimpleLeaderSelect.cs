/*
 * Selects a leader. It keeps the base one-pick flow but builds unit data without survival HP/MP,
 * hides the gauges, and lets heroes at zero HP be chosen, since the HP check is dropped.
 */
using UnityEngine;
using UIDataModel;

public class UIPopSimpleLeaderSelect : UIPopSimpleHeroSelect
{
	protected override void SetChangeMaxCount()
	{
		_changeMaxCount = 1;
	}

	protected override void SetData()
	{
		_myTeamUnitList.Clear();
		var heroInfos = QueryData._HeroInfo._HeroInfoDataList;

		heroInfos.ForEach(obj =>
		{
			UIUnitData unitData = new UIUnitData();
			bool isIncludeTeam = this.isIncludeTeam((eUnitName)obj._heroInfo.hero_seq);
			unitData.CreateHeroSelectObject(obj, isIncludeTeam, GetHeroStatus(obj), string.Empty, string.Empty);
			unitData._teamSlotName = FIndSlot((eUnitName)obj._heroInfo.hero_seq);
			// Without survival data, the current HP/MP of these units are left unset here.
			unitData._showCurrentHpMpGague = false; //리더미션에서는 체력,마나 바 숨김
			unitData._collectedStatus = eCollectStatus.Summoned; //리더 선정은 보유 캐릭터만 해당
			_myTeamUnitList.Add(unitData);
		});
	}

	protected override bool PrvClickCheck(UISimpleHeroSelectItem item)
	{
		if (_changeCount >= _changeMaxCount)
		{
			return false;
		}
		if (isIncludeTeam((eUnitName)item._data._HeroData._heroInfo.hero_seq))
		{
			return false;
		}
		// Unlike the base check, HP is not tested, so any hero not already in the team is
		// accepted.
		return true;
	}
}
