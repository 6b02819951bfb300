/*
 * Shows a member's last login: every marker is hidden, SetLastestLoginTime writes the label and
 * returns a category, and that category's marker is shown. An online value of 1 overrides both
 * with the Online category and the "now" text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildLoginTimeModel : MonoBehaviour
{
    [Serializable]
    public struct TimeMarker
    {
        public eLastLoginTime _loginTime;

        public GameObject _gameObject;
    }

    public List<TimeMarker> _timeMarker;

    public UILabel _lastestConnectedTime;

    public void Set(int lastLoginTime, int onLine = -1)
    {
        _timeMarker.ForEach(delegate(TimeMarker obj)
        {
            BLUtils.SetGameObjectActive(obj._gameObject, false);
        });
        eLastLoginTime eLastLoginTime2 = BLUtils.SetLastestLoginTime(lastLoginTime, _lastestConnectedTime);
        if (onLine == 1)
        {
            eLastLoginTime2 = eLastLoginTime.Online;
            BLUtils.SetLabelText(_lastestConnectedTime, DataString.GetUIString("Friend_Access_Now"));
        }
        // The list is indexed by the enum's numeric value, not matched on _loginTime, so entries
        // must be ordered like the enum.
        BLUtils.SetGameObjectActive(_timeMarker[(int)eLastLoginTime2]._gameObject, true);
    }
}
