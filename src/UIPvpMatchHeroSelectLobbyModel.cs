/*
 * Inspector references for the hero-select lobby. Its button handlers forward to replaceable
 * delegates.
 */
using System;
using UnityEngine;

public class UIPvpMatchHeroSelectLobbyModel : MonoBehaviour
{
    public UILabel               _mapName;
    public UIPvpMatchHeroSelecter   _heroSelect;
    public UIPvpSlateControl     _slateControl;
    public UIPvpMatch_HeroInfo   _UIHeroInfo;

    public DiscountTimerMinSec   _discounter;

    public GameObject            _readyCancelButton;

    public UIButtonToogle        _readyButton;

    public GameObject            _joinPlayerOffset;

    public GameObject            _freeHeroOffset;
    public GameObject            _stampOffset;
    public UITable               _joinPlayerTable;

    public UILabel               _freeHeroUsingCountInfo;

    public bool                  _IsGameAllReadyComplete { get; set; }

    public bool                  _IsReady { get; set; }

    /// <summary>
    /// Each click delegate starts as a no-op, so a click before a mode assigns it does nothing. The
    /// base and team classes replace these in Setup.
    /// </summary>
    public System.Action _OnClickHeroStamp = () => { return; };
    public void OnClickHeroStamp()
    {
        _OnClickHeroStamp();
    }

    public System.Action _OnClickReady = () => { return; };
    public void OnClickReady()
    {
        _OnClickReady();
    }

    public System.Action _OnClickReadyCancel = () => { return; };
    public void OnClickReadyCancel()
    {
        _OnClickReadyCancel();
    }
}
