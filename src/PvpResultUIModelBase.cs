/*
 * Base view for all PVP result screens, holding the shared labels, counters and colors. Its click
 * handlers forward to whichever result controller registered through Setup, so Setup must run
 * before any click.
 */
using UnityEngine;
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;

public class PVPResultUIModelBase : UIButtonController
{
    [System.Serializable]
    public struct UserInfoOffset
    {
        public E_Team.Enum _teamColor;
        public GameObject _offset;
    }
    
    public List<UISprite> _sprPlayerIllustList;

    public UILabel _rankChange;

    public UITweenScore _rankPoint;
    public UITweenScore _coinPoint;

    public Color _increaseColor;
    public Color _decreaseColor;
    public Color _equalsColor;

    public GameObject _rankChangeBack;

    PVPResultBase _baseManager;

    public void Setup(PVPResultBase manager)
    {
        _baseManager = manager;
    }

    public virtual void OnClickComfirm()
    {
        _baseManager.OnClickComfirm();
    }

    public virtual void OnClickBattleStatistics()
    {
        _baseManager.SetupBattleStatistics();
    }
}
