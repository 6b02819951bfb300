/*
 * Shows the guild temple's buffs in two grids: every buff type at its current or first level, and
 * only the buffs the member owns. Setup must run first, because SetData creates the two lists and
 * loads the buff table that the rest reads. The lists are filled on first display of each tab and
 * rebuilt by UpdateGrid. UpdateGrid also redraws the all-buffs grid when the guild coin can't pay
 * some buff's next upgrade.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuildTemple : GuildContentBase
{
    /// <summary>
    /// Index 0 holds the all-buffs grid and index 1 the owned-buffs grid.
    /// </summary>
    [SerializeField] public UIBaseGrid[] _templeGrid;
    [SerializeField] public List<GameObject> _tabList;
    [SerializeField] public GameObject _haveNone;

    private ArrayList _allBuffData;
    private ArrayList _haveBuffData;
    private Array _buffType;
    private DataTable.Guild_Buff _buffTable;

    public void Setup()
    {
        SetData();
        SetBuffGrid(true);
        SetTabBtn();
    }

    public void TabAllBuff(bool inChecked)
    {
        if(inChecked) SetBuffGrid(true);
    }

    public void TabHaveBuff(bool inChecked)
    {
        if(inChecked) SetBuffGrid(false);
    }

    /// <summary>
    /// Both lists are rebuilt first. Then, if any buff's upgrade cost exceeds the current guild
    /// coin, the all-buffs grid is redrawn once and the loop stops. When every upgrade is
    /// affordable, no grid is redrawn here.
    /// </summary>
    public void UpdateGrid()
    {
        int curCoin = QueryData._HeroInfo._MemberInfo.guild_coin;

        SetAllBuffData();
        SetHaveBuffData();

        for(int i = 0; i < _buffType.Length; i++)
        {
            Model.Guild_Buff nextBuff = new Model.Guild_Buff();
            PacketModel.MemberGuildBuff curBuffInfo = GuildHelper.MemberGuildBuff((int)_buffType.GetValue(i));

            if(curBuffInfo == null)
            {
                // A buff type the member hasn't bought shows its first-level row; a bought one
                // shows the row for its level and skill.
                nextBuff = _buffTable.GuildBuffFirst((int)_buffType.GetValue(i));
            }
            else
            {
                nextBuff = _buffTable.GuildBuffCurrent(curBuffInfo.buff_level, curBuffInfo.buff_skill_idx);
            }

            if(curCoin < nextBuff.GBuff_Upgrade_Item_Value)
            {
                SetBuffGrid(true); break;
            }
        }
    }

    private void SetData()
    {
        _allBuffData = new ArrayList();
        _haveBuffData = new ArrayList();

        // Buff types come from every value of the enum, so each grid has at most one row per enum
        // value.
        _buffType = Enum.GetValues(typeof(eGuildBuffType));
        _buffTable = GameData.GetTable<DataTable.Guild_Buff>();
    }

    private void SetBuffGrid(bool isAllBuff)
    {
        ArrayList data = (!isAllBuff) ? _haveBuffData : _allBuffData;
        UIBaseGrid grid = (!isAllBuff) ? _templeGrid[1] : _templeGrid[0];
        System.Action setMethod = (!isAllBuff)
                                ? new System.Action(SetHaveBuffData)
                                : new System.Action(SetAllBuffData);

        // A list is filled only when it is empty, so an empty owned list is rebuilt each time that
        // tab is shown.
        if(data.Count == 0) setMethod();

        BLUtils.SetGameObjectActive(_templeGrid[0].gameObject, isAllBuff);
        BLUtils.SetGameObjectActive(_templeGrid[1].gameObject, !isAllBuff);
        // The "none" placeholder shows whenever the chosen list stays empty after that fill.
        BLUtils.SetGameObjectActive(_haveNone, data.Count == 0);

        grid.SetData(data);
    }

    private void SetAllBuffData()
    {
        _allBuffData.Clear();

        for(int i = 0; i < _buffType.Length; i++)
        {
            Model.Guild_Buff buff = new Model.Guild_Buff();
            PacketModel.MemberGuildBuff curBuffInfo = GuildHelper.MemberGuildBuff((int)_buffType.GetValue(i));

            if(curBuffInfo == null)
            {
                buff = _buffTable.GuildBuffFirst((int)_buffType.GetValue(i));
            }
            else
            {
                buff = _buffTable.GuildBuffCurrent(curBuffInfo.buff_level , curBuffInfo.buff_skill_idx);
            }

            _allBuffData.Add(buff);
        }
    }

    private void SetHaveBuffData()
    {
        _haveBuffData.Clear();

        for(int i = 0; i < _buffType.Length; i++)
        {
            Model.Guild_Buff buff = new Model.Guild_Buff();
            PacketModel.MemberGuildBuff curBuffInfo = GuildHelper.MemberGuildBuff((int)_buffType.GetValue(i));

            // A buff counts as owned only if member data exists with a level above 0.
            if(curBuffInfo != null && curBuffInfo.buff_level > 0)
            {
                buff = _buffTable.GuildBuffCurrent(curBuffInfo.buff_level, curBuffInfo.buff_skill_idx);
                _haveBuffData.Add(buff);
            }
        }
    }

    public string GetBuffName(float val, int idx)
    {
        string value = val.ToString();
        
        // The type index selects the localized effect template, and the value replaces its
        // "<>value<>" token. Indexes outside the six listed types return the plain number.
        switch((eGuildBuffType)idx)
        {
            case eGuildBuffType.PhysicsAttack:

                return DataString.GetUIString("guild_temple_buff_eff_1", new string[]{"<>value<>", value});
            
            case eGuildBuffType.PhysicsDefense:

                return DataString.GetUIString("guild_temple_buff_eff_2", new string[]{"<>value<>", value});
            
            case eGuildBuffType.MagicAttack:

                return DataString.GetUIString("guild_temple_buff_eff_3", new string[]{"<>value<>", value});
            
            case eGuildBuffType.MagicDefense:

                return DataString.GetUIString("guild_temple_buff_eff_4", new string[]{"<>value<>", value});
            
            case eGuildBuffType.HealthPoint:

                return DataString.GetUIString("guild_temple_buff_eff_5", new string[]{"<>value<>", value});
            
            case eGuildBuffType.CriticalPoint:

                return DataString.GetUIString("guild_temple_buff_eff_6", new string[]{"<>value<>", value});
        }
 
        return value;
    }
    private void SetTabBtn()
    {
        foreach(GameObject tabObj in _tabList)
        {
            // Assigning with = replaces any earlier click handler on each tab.
            UIEventListener.Get(tabObj).onClick = Tab_Click;
        }
    }

    private void Tab_Click(GameObject obj)
    {

    }
}
