/*
 * Grid item for the hero list that, on top of the base hero display, shows war point, level and
 * experience for existing heroes, along with soul-stone progress toward summoning. Binding stores
 * the UIUnitData, rebuilds the UI and returns 0 as the unique index for every item.
 */
using UnityEngine;

namespace UIDataModel
{
	public class UI_Element_HeroList : UI_Element_HeroBigBase
	{
		public GameObject _ableSummon;
		public GameObject _disAbleSummon;

		public UILabel _labelWarPoint;
		public UILabel _labelLevel;
		public UIGagueInfo _expInfo;
		public UIGagueInfo _pieceInfo;




		#region implemented abstract members of UIGridBaseItem

		public void OnDestroy()
		{

		}

		public void OnEnable()
		{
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

			SetWarPoint();

			SetLabelLevel(_data._level, _data._promotion);

			SetPieceInfo();
		}

		void SetLabelLevel(int level, ePromotion promotion)
		{
			if (this.IsExist(_data._name) == false)
				return;

			_labelLevel.text = BLUtils.GetLevelString(level);
		}

		void SetWarPoint()
		{
			if (this.IsExist(_data._name) == false)
				return;

			_labelWarPoint.text = BLUtils.SetCommaString((int)_data._warPoint);

			_expInfo.SetupExp(this._data._HeroData);
		}

		void SetPieceInfo()
		{
			// A missing soul item counts as 0 pieces; the cost comes from the hero's first star
			// entry in the star info table.
			var pieceItem = _data._HeroInfo.GetItemData(_data._baseUnitData.Hero_Soul_Water);
			int iCurrentPiece = (pieceItem != null) ? pieceItem.item_count : 0;

			int starIdx = GameData.GetStarInfoTable().GetHeroFirstStarIdx(_data._baseUnitData.Unit_Idx);

			var soulCost = GameData.GetStarInfoTable().GetData(starIdx).SoulStone_Cost;

			string str = string.Format("{0} / {1}", BLUtils.SetCommaString(iCurrentPiece), BLUtils.SetCommaString(soulCost));

			// The gauge and the summon state use the same counts; e.g. 30 of 50 gives rate 0.6 and
			// shows _disAbleSummon, while 50 or more shows _ableSummon.
			float rate = iCurrentPiece / (float)soulCost;

			_pieceInfo.Setup(rate, str);

			bool IsAble = iCurrentPiece >= soulCost;

			_ableSummon.SetActive(IsAble);
			_disAbleSummon.SetActive(!IsAble);
        }
	}
}
