/*
 * Shows a hero's equipped gear slots and tracks which slot is highlighted. Setup toggles the
 * promotion upgrade effect, then gives each slot the equip entry whose parts index matches the
 * slot's partidx. RegistItemBtn attaches click handlers that run the caller's action and then
 * select the clicked slot. _selectedGear holds the single highlighted slot, so selecting another
 * slot clears the previous box.
 */
using System;
using System.Collections.Generic;
using DataForm;
using PacketModel;
using UIDataModel;
using UnityEngine;

public class ItemGroupControl : MonoBehaviour
{
    public List<UIItemObject> _gearItemObject = new List<UIItemObject>();
    public GameObject _promotionUpgradeEff2;
    private UIItemObject _selectedGear;

    public void Setup(QueryForm.HeroInfoData heroData, eHeroInfoContentPage contentPage)
    {
        SetUpgradeEff(heroData);

        _gearItemObject.ForEach(obj =>
        {
            // Find yields null for a part with nothing equipped, and that null is passed on to the
            // slot.
            var equipData = heroData._heroEquipList.Find(finder => finder.item_parts_index == (int)obj.partidx);
            obj.SetGearItemControllor(equipData, QueryData._HeroInfo, heroData, contentPage);
        });
    }

    private void SetUpgradeEff(QueryForm.HeroInfoData heroData)
    {
        _promotionUpgradeEff2.SetActive(BLUtils.IsPromotionUp(heroData));
    }

    public void SelectedGear(UIItemObject selected)
    {
        if (selected == null)
            return;

        if (_selectedGear != null)
            _selectedGear.SetSelectBox(false);

        _selectedGear = selected;
        _selectedGear.SetSelectBox(true);
    }

    public void SelectedGear(eItem_Parts_Idx itemPart)
    {
        // This matches on each slot's current _EquipItem, so Setup must have run first. If no slot
        // matches, selected is null.
        var selected = _gearItemObject.Find(obj => obj._EquipItem.item_parts_index == (int)itemPart);

        if (_selectedGear != null)
        {
            // Selecting the part that is already selected leaves the highlight unchanged.
            if (_selectedGear._EquipItem.item_parts_index != selected._EquipItem.item_parts_index)
            {
                _selectedGear.SetSelectBox(false);
                _selectedGear = selected;
                _selectedGear.SetSelectBox(true);
            }
        }
        else
        {
            _selectedGear = selected;
            _selectedGear.SetSelectBox(true);
        }
    }

    public void RegistItemBtn(Action<UIItemObject> action)
    {
        _gearItemObject.ForEach(delegate(UIItemObject obj)
        {
            // Each call adds another handler with +=, so registering twice runs the action twice
            // per click.
            UIEventListener.Get(obj.gameObject).onClick += onclick =>
            {
                var _item = onclick.GetComponent<UIItemObject>();

                if (action != null)
                    action.Invoke(_item);

                // The highlight moves after the caller's action has run.
                SelectedGear(_item);
            };
        });
    }

    public void RefreshTween()
    {
        _gearItemObject.ForEach(obj => { obj.SetItemGearNotiTweenReset(); });
    }
}
