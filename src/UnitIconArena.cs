/*
 * Arena match slot icon for one hero. SetReady shows it closed, with its level and face animation
 * hidden. The round calls reveal it when the slot's round comes up, and SetResult marks a win or
 * loss with a restarted scale tween.
 */
using Share.Standard.NGame.NLogic.NGroup;

public class UnitIconArena : UIDataModel.UnitIconModelBase
{
    public E_Team.Enum _team;

    public UnityEngine.GameObject _win;
    public UnityEngine.GameObject _lose;

    public TweenScale _winLoseTween;

    public UnityEngine.GameObject _selectEffect;
    public UnityEngine.GameObject _die;
    public UnityEngine.GameObject _selectedArrow;
    public UnityEngine.GameObject _closeSolt;

    private PacketModel.AsyncBestPvpMatchList _info = null;

    public void SetReady(
        PacketModel.AsyncBestPvpMatchList info)
    {
        _info = info;

        _win.SetActive(false);
        _lose.SetActive(false);

        Setup(
            (eUnitName)info.hero_idx,
            (ePromotion)info.hero_grade, 
            info.hero_star, 
            BLUtils.GetLevelString(info.hero_level), true, false);

        SetHeroFaceAni((eUnitName)info.hero_idx, true);
        SetFaceAniActive((eUnitName)info.hero_idx, false);

        _closeSolt.SetActive(true);
        _selectedArrow.SetActive(false);
        _labelLevel.gameObject.SetActive(false);
    }

    public void SetRound(int round)
    {
        // _info.round counts from 1 and round counts from 0, so a hero with round 2 is marked when
        // round is 1.
        _selectedArrow.SetActive(_info.round - 1 == round);
    }

    public void SetStateRollingSlot(int round)
    {
        if (_info.round - 1 == round)
        {
            SetFaceAniActive((eUnitName)_info.hero_idx, true);
            _closeSolt.SetActive(false);
        }
    }

    public void SetRoundRollingEnd()
    {
        _labelLevel.gameObject.SetActive(true);
        SetPromotion((ePromotion)_info.hero_grade);
    }

    public void SetResult(bool isWin)
    {
        SetRoundRollingEnd();

        _win.SetActive(isWin);
        _lose.SetActive(!isWin);
        _die.SetActive(!isWin);

        // Resetting before playing makes the tween run again from its start on every result.
        _winLoseTween.ResetToBeginning();
        _winLoseTween.PlayForward();
    }
}
