/*
 * Holds the view references of a hero selection popup: the hero grid, team slots, start button,
 * title and leader skill. Tab and start button clicks are forwarded to delegates that a controller
 * assigns; a delegate left unassigned makes its click do nothing. Slot style methods reorder the
 * slot model list through a helper and turn on only the matching style object.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPopSeleHeroComponent : MonoBehaviour
{
    public UIBaseGrid _heroGrid;

    public UILabel _labelWarPoint;

    public GameObject _myTeamPop;

    public GameObject[] _tabObj;

    /// <summary>
    /// The start button has separate labels for its enabled and disabled looks.
    /// </summary>
    public UILabel _startBtnEnable;

    public UILabel _startBtnDisAble;

    public UILabel _title;

    public UIButtonToogle _startBtnToogle;

    /// <summary>
    /// Team slots in slot order; the hero selection controllers index it by slot number minus 1.
    /// </summary>
    public List<UIHeroSlotModel> _slotModelList;

    public GameObject _centerSlotStyle;
    public GameObject _ascendingSlotStyle;
    public GameObject _descendingSlotStyle;

    #region Callback

    /// <summary>
    /// Each tab delegate receives the toggle state. A toggle turning off also calls it, with false.
    /// </summary>
    public System.Action<bool> _tabAllHeroCallBack;
    public System.Action<bool> _tabTankerHeroCallBack;
    public System.Action<bool> _tabDealerHeroCallBack;
    public System.Action<bool> _tabSupportHeroCallBack;
    public System.Action<bool> _tabRecommendCallBack;
    public System.Action _OnClickStartGame;

    public UISkillIconModel _leaderSkill;

    public GameObject[] _herosElement;

    public void TabCBAllHeroShow(bool isIn)
    {
        if(_tabAllHeroCallBack != null)
            _tabAllHeroCallBack(isIn);
    }

    public void TabCBShowTanker(bool isIn)
    {
        if(_tabTankerHeroCallBack != null)
           _tabTankerHeroCallBack(isIn);
    }
    
    public void TabCBShowDealer(bool isIn)
    {
        if(_tabDealerHeroCallBack != null)
            _tabDealerHeroCallBack(isIn);
    }

    public void TabCBShowSupport(bool isIn)
    {
        if(_tabSupportHeroCallBack != null)
            _tabSupportHeroCallBack(isIn);
    }

    public void TabCBShowRecommend(bool isIn)
    {
        if(_tabRecommendCallBack != null)
            _tabRecommendCallBack(isIn);
    }

    #endregion

    /// <summary>
    /// Both labels get the same text, so the name does not change when the button switches between
    /// enabled and disabled.
    /// </summary>
    public void SetStartBtnName(string name)
    {
        BLUtils.SetLabelText(_startBtnEnable, name);
        BLUtils.SetLabelText(_startBtnDisAble, name);
    }

    public void SetLeaderSkill(eUnitName unitName)
    {
        _leaderSkill.SetLeaderSkill(unitName, true);
    }

    public void SetTitle(string title)
    {
        BLUtils.SetLabelText(_title, title);
    }

    /// <summary>
    /// Sets the toggle state with no change callback.
    /// </summary>
    public void SetStarBtnToogle(bool isOn)
    {
        _startBtnToogle.Setup(isOn, null);
    }

    public void BtnStartGame()
    {
        if(_OnClickStartGame != null)
            _OnClickStartGame();
    }
    
    public void SetAscedingSlotStyle()
    {
        // The slot list is passed by ref, so the helper can rearrange the list itself.
        BLUtils.SetSlot(eSlotStyle.ascending, ref _slotModelList);
        SetStyleOffsetActive(eSlotStyle.ascending);
    }

    public void SetDescendingSlotStyle()
    {
        BLUtils.SetSlot(eSlotStyle.decending, ref _slotModelList);
        SetStyleOffsetActive(eSlotStyle.decending);
    }

    public void SetCenterSlotStyle()
    {
        BLUtils.SetSlot(eSlotStyle.center, ref _slotModelList);
        SetStyleOffsetActive(eSlotStyle.center);
    }

    /// <summary>
    /// Exactly one of the three style objects ends up active; the other two are hidden.
    /// </summary>
    void SetStyleOffsetActive(eSlotStyle style)
    {
        BLUtils.SetGameObjectActive(_centerSlotStyle, style == eSlotStyle.center);
        BLUtils.SetGameObjectActive(_ascendingSlotStyle, style == eSlotStyle.ascending);
        BLUtils.SetGameObjectActive(_descendingSlotStyle, style == eSlotStyle.decending);
    }
}
