/*
 * Inspector-filled view for the arena result: win and lose banners, hero illustration sprites, and
 * counters for store points and for rank before and after.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPResultUIModelArenaPlay : PVPResultUIModelBase
{
    public GameObject _parent;

    public GameObject _win;
    public GameObject _lose;

    public List<UISprite> _illustHero;

    public UITweenScore _stroePoint;

    public UITweenScore _rankBefore;
    public UITweenScore _rankAfter;
    public UILabel _rankIncrease;
}
