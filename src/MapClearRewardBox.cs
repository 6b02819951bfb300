/*
 * Switches a reward chest between its opened and closed visuals, and shows or hides its reward
 * effect and notice marker together.
 */
using UnityEngine;

public class MapClearRewardBox : MonoBehaviour
{
    public GameObject _opened;
    public GameObject _closed;
    public GameObject _rewardEff;
    public GameObject _noti;

    public void Close()
    {
        _opened.SetActive(false);
        _closed.SetActive(true);
    }

    public void Open()
    {
        _opened.SetActive(true);
        _closed.SetActive(false);
    }

    public void EnableReward(bool isActive)
    {
        _rewardEff.SetActive(isActive);
        _noti.SetActive(isActive);
    }
}
