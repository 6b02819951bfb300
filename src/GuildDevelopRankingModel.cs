/*
 * Displays one row of a contribution ranking. Setup stores the auth index, fills the name and
 * comma-formatted score, and shows the member-info button. ClearRank blanks both labels and hides
 * the button. The info button opens details for the stored auth index.
 */
using UnityEngine;

public class GuildDevelopRankingModel : MonoBehaviour
{
    public UILabel _name;

    public UILabel _score;

    public GameObject _btnMemberInfo;

    private long _authIndex;

    /// <summary>
    /// The auth index is kept so that OnClickInfo can use it later.
    /// </summary>
    public void Setup(long authIndex, string nickName, int score)
    {
        _authIndex = authIndex;
        BLUtils.SetLabelText(_name, nickName);
        BLUtils.SetLabelText(_score, BLUtils.SetCommaString(score));
        BLUtils.SetGameObjectActive(_btnMemberInfo, true);
    }

    public void ClearRank()
    {
        BLUtils.SetLabelText(_score, string.Empty);
        BLUtils.SetLabelText(_name, string.Empty);
        BLUtils.SetGameObjectActive(_btnMemberInfo, false);
    }

    public void OnClickInfo()
    {
        GuildHelper.MemberInfo(_authIndex);
    }
}
