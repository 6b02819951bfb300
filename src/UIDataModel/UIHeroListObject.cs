/*
 * Extends the hero card for list use. SetData stores the UIUnitData and runs the base Setup with
 * the unit name cast to an int as the sequence, the entry's hero data and no click callback. It
 * then adds the selection mark, used mark, difficulty and play-type labels, war point, notice and
 * dead marks. SetSelected writes the flag back into the entry, so rebinding the same entry
 * restores the selection.
 */
using UnityEngine;
using DataForm;
using DataTable;
using System;
using PacketModel;
using QueryForm;

namespace UIDataModel
{
    public class UIHeroListObject : UIHeroBigInfoBase
    {
        public override Int64 SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as UIUnitData);
        }

        public UIUnitData _data;

        public GameObject _Noti;

        public UILabel _labelWarPoint;
        public GameObject _select;
        public GameObject _deadMark;
        public GameObject _usedMark;

        public UILabel _diffcultlabel;
        public UILabel _playType;

        public Int64 SetData(UIUnitData data)
        {
            _data = data;
            // The base Setup reads _HeroData._heroInfo, so entries bound here need hero data.
            Setup((int)data._name, data._HeroData, null);
            SetBaseUI(data);
            return _data._unique_idx;
        }

        public void SetSelected(bool isSelect)
        {
            _data._isSelected = isSelect;
            _select.SetActive(isSelect);
        }

        public void SetSummoned(UIUnitData data)
        {
            _usedMark.SetActive(data._collectedStatus == eCollectStatus.Unusable);
            // The labels come from the stored _data, while the used mark comes from the argument;
            // both are the same object when called from SetBaseUI.
            _diffcultlabel.text = _data._difficulty;
            _playType.text = _data._playType;
        }

        private void SetBaseUI(UIUnitData data)
        {
            SetSelected(data._isSelected);
            SetSummoned(data);
            _labelWarPoint.text = BLUtils.SetCommaString((int)data._warPoint);
            _Noti.SetActive(data._IsNoti);
            BLUtils.SetGameObjectActive(_deadMark, data._isDead);
        }

        public void UpdateInfo()
        {
            if (_data != null)
            {
                SetData(_data);
            }
        }

    }

}
