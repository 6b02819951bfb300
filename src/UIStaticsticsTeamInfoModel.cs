/*
 * One team's kill and death panel with a win marker; the counters only grow, and each addition
 * rewrites its label with the new sum.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class UIStaticsticsTeamInfoModel : MonoBehaviour
{
    public E_Team.Enum _team;
    public UILabel _killCount;
    public UILabel _deathCount;

    public GameObject _winActiveObject;

    private int _kill;
    private int _death;

    public void AddKill(int kill)
    {
        AddValueWithUpdateLabel(ref _kill, kill, _killCount);
    }
    public void AddDeath(int death)
    {
        AddValueWithUpdateLabel(ref _death, death, _deathCount);
    }

    /// <summary>
    /// Updates the backing field through ref, so the same code serves both counters.
    /// </summary>
    void AddValueWithUpdateLabel(ref int source, int addValue, UILabel label)
    {
        source += addValue;
        label.text = string.Format("{0}", source);
    }

    public void SetWinner(bool isWin)
    {
        _winActiveObject.SetActive(isWin);
    }
}
