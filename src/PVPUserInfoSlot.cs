/*
 * Shows one player slot of a PVP lobby or ready list. A filled slot shows the player's face
 * animation, nickname, optional tier badge and room-master mark, and an empty slot shows a waiting
 * placeholder. InsertLobbyUserInfo and InsertReadyUserInfo fill the slot through
 * SetFaceAndNickName. SetRoomMaster and SetReady change it afterwards, and SetEmpty clears it back
 * to the waiting state. _playerInfo, _IsRoomMaster and _InSlot hold the current occupant for
 * callers to read.
 */
using UnityEngine;
using PVP;

public class PVPUserInfoSlot : MonoBehaviour
{
    public GameObject _roomMasterMark;
    public UILabel _myNickName;
    public UILabel _otherNickName;
    public UILabel _tierGrade;
    public GameObject _tierOffset;
    public UISprite _tierIcon;
    public GameObject _enterPlayer;
    public GameObject _waitPlayer;
    public GameObject _disable;

    private UIHero_Face_Ani _aniFace;

    /// <summary>
    /// Starts as a blank PlayerInfo and SetEmpty replaces it with a new blank one, so it is not
    /// null between occupants.
    /// </summary>
    public PlayerInfo _playerInfo = new PlayerInfo();
    public bool _IsRoomMaster { get; set; }
    public bool _InSlot { get; set; }

    /// <summary>
    /// 입장시 리스트 세팅
    /// </summary>
    public void InsertLobbyUserInfo(PlayerInfo playerInfo, int slotNo, eUnitName unitName, string name, bool isShowTier, bool isRoomMaster = false)
    {
        _playerInfo = playerInfo;

        SetFaceAndNickName((long)playerInfo.authIndex, unitName, name);
        SetTier(isShowTier , playerInfo.tier);

        _roomMasterMark.SetActive(isRoomMaster);
        _enterPlayer.SetActive(true);
        _waitPlayer.SetActive(false);
        
        _IsRoomMaster = isRoomMaster;
        _InSlot = true;

        BLUtils.SetGameObjectActive(this._disable, false);
    }

    /// <summary>
    /// 레디 대기 리스트
    /// </summary>
    public void InsertReadyUserInfo(PlayerInfo playerInfo, eUnitName unitName, string name, bool active = true)
    {
        gameObject.SetActive(true);

        _playerInfo = playerInfo;

        SetFaceAndNickName((long)playerInfo.authIndex, unitName, name);

        _roomMasterMark.SetActive(false);
        _enterPlayer.SetActive(true);
        _waitPlayer.SetActive(false);

        // With active left at true, the _disable overlay stays visible until SetReady hides it.
        _disable.SetActive(active);
    }

    /// <summary>
    /// 방장 세팅
    /// </summary>
    public void SetRoomMaster(bool isRoomMaster)
    {
        _IsRoomMaster = isRoomMaster;

        _roomMasterMark.SetActive(isRoomMaster);
    }

    /// <summary>
    /// 준비 세팅
    /// </summary>
    public void SetReady()
    {
        _disable.SetActive(false);
    }

    private void SetTier(bool isShowTier, int tier)
    {
        if (!isShowTier)
        {
            BLUtils.SetGameObjectActive(this._tierOffset, false);
            return;
        }

        // The tier number is the key into the promotion table, which gives both the display string
        // and the icon sprite name.
        var tierData = GameData.GetTable<DataTable.PVPLeaguePromotion>().GetData(tier);
        _tierGrade.text = DataString.GetUIString(tierData.League_Tier_String);
        BLUtils.NGUISpriteChange(_tierIcon, tierData.Icon_Resource_Name, false);
        BLUtils.SetGameObjectActive(this._tierOffset, true);
    }
    
    /// <summary>
    /// 닉네임과 유니폼 셋팅
    /// </summary>
    private void SetFaceAndNickName(long authIndex, eUnitName unitName, string name)
    {
        // The old face is destroyed before a new one is made, so refilling a slot does not stack
        // faces under _enterPlayer. DestroyImmediate removes it at once instead of at the end of
        // the frame.
        if (this._aniFace != null)
            GameObject.DestroyImmediate(this._aniFace.gameObject);

        this._aniFace = BLUtils.SetHeroFaceAni(unitName, _enterPlayer);
        _aniFace.SetEnable();

        // Only the local player's entry uses _myNickName, and any other player uses
        // _otherNickName. The unused label is blanked and hidden.
        bool isMine = authIndex == QueryData._HeroInfo._MemberInfo.auth_idx;

        _myNickName.text = isMine ? name : string.Empty;
        _otherNickName.text = isMine == false ? name : string.Empty;

        _myNickName.gameObject.SetActive(isMine);
        _otherNickName.gameObject.SetActive(isMine == false);
    }

    public void SetHide()
    {
        gameObject.SetActive(false);
    }

    public void SetEmpty()
    {
        _playerInfo = new PlayerInfo();

        _IsRoomMaster = false;
        _InSlot = false;

        _otherNickName.text = string.Empty;
        _myNickName.text = string.Empty;
        _tierGrade.text = string.Empty;

        _roomMasterMark.SetActive(false);
        _enterPlayer.SetActive(false);
        _waitPlayer.SetActive(true);

        // Passing false hides the tier badge and returns before the table lookup, so tier 0 is
        // never looked up.
        SetTier(false,0);
        BLUtils.SetGameObjectActive(this._disable, false);
    }
}
