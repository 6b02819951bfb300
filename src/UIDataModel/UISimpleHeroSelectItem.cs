/*
 * Drives one hero cell in the selection grid. The grid hands it a UIUnitData, and it shows the
 * portrait, the war point, the selection frame, the slot badge and, when requested, HP/MP bars
 * with a dead marker.
 */
using UIDataModel;
using UnityEngine;

namespace UIDataModel
{
	public class UISimpleHeroSelectItem : UIGridBaseItem
	{
		/// <summary> 영웅 프로필 아이콘</summary>
		public UnitIconModelBase _heroInfo;
		public UILabel _warPoint;
		public UISprite _selectSprite;
		public UIUnitData _data;
		public UISprite[] _slotListImg;
		public UISlider _hpSlider;
		public UISlider _mpSlider;
		public GameObject _dead;

		public override long SetBaseGridData(object data)
		{
			base.SetBaseGridData(data);
			// The unit's _unique_idx returned by SetHeroData is passed back as this method's
			// result.
			return SetHeroData(data as UIUnitData);
		}

		public long SetHeroData(UIUnitData data)
		{
			_data = data;
			_heroInfo.Setup(data._HeroData, 0);
			_heroInfo.SetHeroFaceAni((eUnitName)data._HeroData._heroInfo.hero_seq, data._collectedStatus == eCollectStatus.Summoned);
			_warPoint.text = BLUtils.SetCommaString((int)data._warPoint);
			IsSelect(data._isSelected);
			SetSlotImg(data._teamSlotName);

			if (data._showCurrentHpMpGague)
			{
				// The gauges take a ratio. For example, current HP 300 against a total MaxHp of
				// 1200 gives 0.25.
				SetHpSlider(data._currentHp / data._stat.GetTotalStatValue(eProperty.MaxHp));
				SetMpSlider(data._currentMp / data._stat.GetTotalStatValue(eProperty.MaxMp));
			}

			return _data._unique_idx;
		}

		public void IsSelect(bool isSelect)
		{
			if (_selectSprite != null)
			{
				// The flag is written into the shared data only when a frame sprite is assigned,
				// so cells without one keep their old _isSelected.
				_data._isSelected = isSelect;
				_selectSprite.gameObject.SetActive(isSelect);
			}
		}

		public void SetSlotImg(eTeamSlotName slotName)
		{
			foreach (var slot in _slotListImg)
			{
				slot.gameObject.SetActive(false);
			}
			// All badges are hidden first, so none or max leaves the cell with no badge.
			if (slotName == eTeamSlotName.max || slotName == eTeamSlotName.none)
			{
				return;
			}
			// A slot value n lights image n-1, which matches FIndSlot turning list index i into
			// slot i+1.
			_slotListImg[(int)slotName - 1].gameObject.SetActive(true);
		}

		public void SetHpSlider(float value)
		{
			_hpSlider.value = value;
			// The dead marker depends on the stored current HP being exactly zero, not on the
			// slider value.
			_dead.SetActive(_data._currentHp == 0f);
		}

		public void SetMpSlider(float value)
		{
			_mpSlider.value = value;
		}
	}
}
