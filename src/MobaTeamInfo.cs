/*
 * Displays one team's status: a health slider each for the guardian and two turrets, plus a kill
 * counter label. Health values are fractions written straight to the sliders. Setup resets all
 * three to full (1) and the count to 0.
 */
using UnityEngine;
using Share.Standard.NGame.NLogic.NGroup;

public class MobaTeamInfo : MonoBehaviour
{
    public E_Team.Enum _teamColor;

    public UISlider _sliderGardianHp;

    public UISlider _sliderTopTurret;

    public UISlider _sliderBottomTurret;

    public UILabel _labelKillCount;

    /// <summary>
    /// Mirrors the number shown in _labelKillCount. Every method that changes it rewrites the
    /// label.
    /// </summary>
    int _killCount = 0;

    public void Setup()
    {
        SetHpGardian(1f);
        SetHpTopTurrent(1f);
        SetHpBottomTurrent(1f);

        SetKillCount(0);
    }
    public void SetHpGardian(float currentHp)
    {
        SetSlider(currentHp, _sliderGardianHp);
    }

    public void SetHpTopTurrent(float currentHp)
    {
        SetSlider(currentHp, _sliderTopTurret);
    }

    public void SetHpBottomTurrent(float currentHp)
    {
        SetSlider(currentHp, _sliderBottomTurret);
    }

    void SetSlider(float currentHp,UISlider slider)
    {
        // Skips the assignment when the slider already holds this value, so repeated updates with
        // the same HP leave the slider untouched.
        if(slider.value != currentHp)
        {
            slider.value = currentHp;
        }
    }

    public void AddKillCount()
    {
        _killCount++;
        _labelKillCount.text = string.Format("{0}", _killCount);
    }

    /// <summary>
    /// Adds a delta. A count of 3 with addcount 2 shows 5, and a negative addcount lowers it.
    /// </summary>
    public void AddKillCount(int addcount)
    {
        _killCount += addcount;
        _labelKillCount.text = string.Format("{0}", _killCount);
    }

    public void SetKillCount(int killCount)
    {
        _killCount = killCount;
        _labelKillCount.text = string.Format("{0}", _killCount);
    }
}
