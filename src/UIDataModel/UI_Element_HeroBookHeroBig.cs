/*
 * Grid item for the hero book's large hero entry that, on top of the base hero display, shows how
 * many hero dungeon plays remain today. Binding runs the base binding, stores the UIUnitData and
 * rebuilds the UI, returning 0 as the unique index for every item. The remaining count is
 * recomputed on every bind and each time the item is enabled.
 */
using UnityEngine;

namespace UIDataModel
{
	public class UI_Element_HeroBookHeroBig : UI_Element_HeroBigBase
	{
		public UnityEngine.GameObject _objRemainCount;
		public UILabel _lblRemainCount;

		#region implemented abstract members of UIGridBaseItem

		public void OnDestroy()
		{

		}

		public void OnEnable()
		{
			SetRemainCount();
		}

		public override long SetBaseGridData(object data)
		{
			base.SetBaseGridData(data);
			return SetData(data as UIUnitData);
		}

		#endregion implemented abstract members of UIGridBaseItem

		public long SetData(UIUnitData data)
		{
			this._data = data;

			SetUpUI();

			return 0;
		}

		public override void SetUpUI()
		{
			base.SetUpUI();

			SetRemainCount();
		}

		public void SetRemainCount()
		{
			// Nothing happens until the data and both widgets are set; the count is shown only for
			// heroes that BLUtils.IsExistHero reports as existing.
			if (_data == null || null == _objRemainCount || null == _lblRemainCount)
				return;

			bool isExistHero = BLUtils.IsExistHero((int)this._data._name);

			BLUtils.SetGameObjectActive(_objRemainCount.gameObject, isExistHero);

			if (!isExistHero) return;

			float confRemainCount = GameData.GetBalanceTableValueByFloat("Hero_Dungeon_Day_Play_Number");

			int playCount = QueryData._HeroDungeonInfo.PlayCount((int)this._data._name);

			// Shows remaining plays over the daily limit; e.g. a limit of 3 with 1 play gives
			// "2/3".
			_lblRemainCount.text = string.Format("{0}/{1}", confRemainCount - playCount, confRemainCount);
		}
	}
}
