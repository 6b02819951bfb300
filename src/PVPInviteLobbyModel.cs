using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the invite lobby screen's inspector references, with small helpers that switch them on and
/// off. The lobby hides the start button during setup and shows it once the room master is known.
/// UserInfoSlot pairs a slot number with its slot view, and the lobby fills these slots in list
/// order.
/// </summary>
public class PVPInviteLobbyModel : MonoBehaviour
{
    [SerializeField]
    public GameObject _userInfoPrefabs;
    [SerializeField]
    public List<PVPSelectMapIndex> _maps;
    [SerializeField]
    public List<PVPSelectType> _modeTypes;

	[SerializeField]
	public UIButtonToogle _btnStartMactch;

    [SerializeField]
    public List<UserInfoSlot> _userInfoes;

    [SerializeField]
    public LobbyMapSelecter _mapInfo;
    [SerializeField]
    public UILabel _title;
    [SerializeField]
    public GameObject _btnSeasonRanking;
    [SerializeField]
    public GameObject _btnNowRanking;

    public void HideStartButton()
    {
        _btnStartMactch.SetActive(false);
    }

    public void SetMatchingStartButton(bool isRoomMaster)
    {
        _btnStartMactch.SetActive(true);
        // The toggle state shows whether the local player is room master.
        _btnStartMactch.Setup(isRoomMaster);
    }

    public void SetRankingButton(bool isActive)
    {
        _btnSeasonRanking.SetActive(isActive);
        _btnNowRanking.SetActive(isActive);
    }

    [System.Serializable]
    public class UserInfoSlot
    {
        public int _slotNo;
        public PVPUserInfoSlot _info;
    }
}
