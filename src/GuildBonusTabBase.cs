/*
 * Base for guild bonus tabs: subclasses implement Create and Exit, and call OnUpdateAlarm to
 * report their _tabType to the host's callback when one is set.
 */
using System;
using UnityEngine;

/// <summary>
/// GuildBonusTabBase
/// </summary>
public abstract class GuildBonusTabBase : MonoBehaviour
{
    public eGuildBnousTab _tabType;    
    public abstract void Create();
    public abstract void Exit();    

    public GameObject _alarm;
    public Action<eGuildBnousTab> _OnUpdateAlarm;

    protected void OnUpdateAlarm()
    {
        if (_OnUpdateAlarm != null)
            _OnUpdateAlarm(_tabType);
    }
}
