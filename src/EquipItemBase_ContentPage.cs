/*
 * Base page for one equipment part of a hero: it holds the selected gear, the hero and the part,
 * and shows the hero's war point. It also pops up a message listing stat gains after an equipment
 * change. BackUpEquips must run before the change, so the hero's old equipment list is kept.
 * CreateLabelMsgPop later compares that list with the refreshed list from QueryData and shows one
 * line per stat that rose.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipItemBase_ContentPage : UIContentPage
{
    public UIDataModel.UIItemObject _targetItem;
    public List<UIStatProperty> _beforePreoperty;
    public List<UIStatProperty> _afterPreoperty;
    public UILabel _labelWarPoint;
    public Transform _anchorSuccessLabel;

    protected PacketModel.SubHeroEquipment _currentGear;
    protected QueryForm.HeroInfoData _currentHero;
    protected eItem_Parts_Idx _currentPartsIdx;
    /// <summary>
    /// Input lock flag read through IsBtnBlock; the network error handler below clears it so a
    /// failed request does not leave the buttons locked.
    /// </summary>
    public bool _blockBtn = false;
    private List<PacketModel.SubHeroEquipment> _oldEquips = new List<PacketModel.SubHeroEquipment>();
    protected DataForm.BaseStats _BaseStatsInfo { get; set; }

    protected DataForm.BaseStats GetTableBaseStat(eUnitName name)
    {
        return GameData.GetTable<DataTable.Stats>().GetData(name);
    }

    public virtual void SetupBaseItem(PacketModel.SubHeroEquipment selectedItem)
    {
        _currentGear = selectedItem;
    }

    protected void SetWarPoint()
    {
        _labelWarPoint.text = BLUtils.CalcWarPointCommaString(_BaseStatsInfo.Unit_Idx, _currentHero);
    }

    protected virtual void SetBtnBlock(bool isBlock)
    {
        _blockBtn = isBlock;
    }

    protected bool IsBtnBlock()
    {
        return _blockBtn;
    }

    protected void SetNetworkErrorCallback()
    {
        // Replaces the single shared error handler on the real server, so any later assignment
        // elsewhere overrides this one.
        Network.ServerControl._RealServer._OnError = (errorKey) =>
        {
            SetBtnBlock(false);
        };
    }

    protected eUnitName GetHeroName()
    {
        return (eUnitName)_currentHero._heroInfo.hero_seq;
    }

    protected void CreateLabelMsgPop(string finshPopKey, System.Action onFinsh = null)
    {
        var obj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resUI_pop_labelMsg);
        UILabelMsgBox msgBox = obj.GetComponent<UILabelMsgBox>();
        msgBox.SetLabelPosition(_anchorSuccessLabel, UIManager._Instance._UICamera);

        // Looks the hero up again by number so the equipment list reflects the server's latest
        // data rather than _currentHero.
        QueryForm.HeroInfoData heroData = QueryData._HeroInfo.FindHero(_currentHero._heroInfo.hero_no);
        string[] successList = CreatePropertyString(heroData._heroEquipList);
        for (int i = 0; i < successList.Length; ++i)
        {
            if (string.IsNullOrEmpty(successList[i]) == false)
            {
                msgBox.AddLabel(successList[i]);
            }
        }

        // Wrapping the optional callback lets the box call _OnFinsh without its own null check.
        msgBox._OnFinsh = () => { if (onFinsh != null) onFinsh(); };

        msgBox.Run();
    }
    /// <summary>
    /// Sums each item's stats at its reinforce level for the backed-up list (originStats) and for
    /// the given list (itemStats), pairing entries by position. It returns up to 33 strings packed
    /// from index 0, with unused slots left null. For example, if stat 0 sums to 100 before and
    /// 112.5 after, slot 0 becomes "&lt;name&gt; : +12.5[-]". The "#0.##" format keeps at most two
    /// decimals.
    /// </summary>
    string[] CreatePropertyString(List<PacketModel.SubHeroEquipment> upgradeItems)
    {
        string[] infoArray = new string[33];

        float[] originStats = new float[33];
        float[] itemStats = new float[33];

        for (int i = 0; i < upgradeItems.Count; ++i)
        {
            float[] after = BLUtils.CalcItemStatsToLevel(_oldEquips[i].item_index, _oldEquips[i].reinforce_level);
            float[] before = BLUtils.CalcItemStatsToLevel(upgradeItems[i].item_index, upgradeItems[i].reinforce_level);
            for (int n = 0; n < 33; ++n)
            {
                originStats[n] += after[n];
                itemStats[n] += before[n];
            }
        }

        int infoIndex = 0;
        for (int i = 0; i < 33; ++i)
        {
            // Only stats that increased are listed; unchanged or lowered stats produce no line.
            if (itemStats[i] > originStats[i])
            {
                var value = itemStats[i] - originStats[i];
                if (0 < value)
                {
                    var info = string.Format("{0} : +{1:#0.##}[-]", BLUtils.GetPropertyName((eProperty)i), value);
                    infoArray[infoIndex] = info;
                    infoIndex++;
                }
            }
        }

        return infoArray;
    }

    protected void BackUpEquips()
    {
        // Stores references from the current list, so it must be called before the upgrade
        // replaces the hero's equipment data.
        _oldEquips.Clear();
        _currentHero._heroEquipList.ForEach(obj => { _oldEquips.Add(obj); });
    }
}
