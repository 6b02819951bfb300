/*
 * Tracks the capture gauge of a tower that starts with no owner and a full gauge. Both teams'
 * values are set for a round, then CalcGage compares them. When the owner leads, the difference
 * refills the gauge up to the max; in all other cases the difference drains it, floored at 0.
 * HaveTower assigns a new owner and refills the gauge.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class TowerGageState
{
    uint _blueGage;
    uint _redGage;
    uint _calcValue;

    E_Team.Enum _towerType;
    uint _haveGage;
    uint _maxGage;

    public TowerGageState(E_Team.Enum towerType, uint maxGage)
    {
        _towerType = E_Team.Enum.None;
        _haveGage = maxGage;
        _maxGage = maxGage;
    }

    public void SetTeamValue(E_Team.Enum towerType, uint value)
    {
        if (towerType == E_Team.Enum.Red)
        {
            SetRedValue(value);
        }
        else
        {
            // Every team other than Red, including None, writes the blue value.
            SetBlueValue(value);
        }
    }

    void SetBlueValue(uint value)
    {
        _blueGage = value;
    }

    void SetRedValue(uint value)
    {
        _redGage = value;
    }

    /// <summary>
    /// Every path clears both team values, so each call consumes one round of pushed values.
    /// </summary>
    public void CalcGage()
    {
        if (_blueGage == _redGage)
        {
            _calcValue = 0;
        }
        else if (_blueGage > _redGage)
        {
            _calcValue = _blueGage - _redGage;

            if (_towerType == E_Team.Enum.Blue)
            {
                IncreaseHaveGage(_calcValue);
                return;
            }
        }
        else
        {
            _calcValue = _redGage - _blueGage;

            if (_towerType == E_Team.Enum.Red)
            {
                IncreaseHaveGage(_calcValue);
                return;
            }
        }

        // Reached on a tie (a drain of 0), when the non-owner leads, and on any lead while the
        // owner is None. With gauge 100, blue 30, red 10 and owner Red, the gauge drains by 20 to
        // 80.
        DecreaseHaveGage(_calcValue);
        ClearValue();
    }

    void DecreaseHaveGage(uint calcValue)
    {
        // Clamps at 0 instead of wrapping the unsigned value.
        _haveGage = _haveGage <= calcValue ? 0 : _haveGage - calcValue;
    }

    void IncreaseHaveGage(uint calcValue)
    {
        _haveGage += calcValue;
        // Caps at the max. With a max of 100, a gauge of 90 plus 20 becomes 100.
        _haveGage = (uint)Mathf.Min(_haveGage, _maxGage);
        ClearValue();
    }

    public E_Team.Enum GetCurrentType()
    {
        return _towerType;
    }

    public uint GetCurrentValue()
    {
        return _haveGage;
    }

    public void HaveTower(E_Team.Enum team)
    {
        // An ownership change refills the gauge and drops any pending round values.
        _towerType = team;
        _haveGage = _maxGage;
        ClearValue();
    }

    void ClearValue()
    {
        _redGage = 0;
        _blueGage = 0;
    }
}
