/*
 * Tracks one unit's kills and deaths for a match ranking and turns them into a sort score.
 * CaclScore weights kills at 10000 and deaths at 1000, and CaclSortScore then moves the score by
 * one point for the unit that made or suffered the latest kill, so that event breaks ties.
 * SetLeave zeroes the tallies and pins the score at int.MinValue + 1, which places the departed
 * user below ordinary scores.
 */
using DataTable;
using Model;

public class RankingData
{
    public int _unitentityID;
    public int _killCount;
    public int _deathCount;
    public int _Ranking { get; set; }

    private int _sortScore;
    public bool _leaveUser;
    
    public RankingData(int entityID, int score)
    {
        _unitentityID = entityID;
        _Ranking = 1;

        _killCount = 0;
        _deathCount = 0;
        _leaveUser = false;
    }

    public void SetKillCount(int count)
    {
        _killCount = count;
    }

    public void SetDeathCount(int count)
    {
        _deathCount = count;
    }

    public void AddDeathCount()
    {
        _deathCount++;
    }

    /// <summary>
    /// Example: 3 kills and 2 deaths give 30000 - 2000 = 28000, and 28001 if this unit is
    /// lastUpdateKiller. A departed user scores int.MinValue + 1, so the victim adjustment can
    /// lower it to int.MinValue without wrapping.
    /// </summary>
    public int CaclSortScore(Unit lastUpdateKiller = null, Unit lastUpdateVictim = null )
    {
        _sortScore = CaclScore();
        
        if(lastUpdateKiller != null && lastUpdateKiller._EntityID == _unitentityID)
        {
            _sortScore = _sortScore + 1;
        }
        if (lastUpdateVictim != null && lastUpdateVictim._EntityID == _unitentityID)
        {
            _sortScore = _sortScore - 1;
        }

        return _sortScore;
    }

    private int CaclScore()
    {
        if(_leaveUser == true)
        {
            return int.MinValue + 1;
        }

        int score = 0;

        score = score + (_killCount * 10000);
        score = score - (_deathCount * 1000);

        return score;
    }

    public void SetLeave()
    {
        _killCount = 0;
        _deathCount = 0;
        _sortScore = int.MinValue + 1;
        _leaveUser = true;
    }
}
