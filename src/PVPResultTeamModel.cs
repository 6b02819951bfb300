/*
 * Small team-result slot showing a nickname and the hero's face animation. Hide deactivates the
 * slot and, when a label is assigned, its nickname label.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class PVPResultTeamModel : MonoBehaviour
{
    public UILabel _nickName;
    public GameObject _face_offset;
    public E_Team.Enum _team;

    public void Setup(string nickName, eUnitName unitName)
    {
        BLUtils.SetLabelText(_nickName, string.Format("{0}", nickName));
        var face = BLUtils.SetHeroFaceAni(unitName, _face_offset);
        face.SetEnable();
    }

    public void Hide()
    {
        gameObject.SetActive(false);

        if (_nickName != null)
            BLUtils.SetGameObjectActive(_nickName.gameObject, false);
    }
}
