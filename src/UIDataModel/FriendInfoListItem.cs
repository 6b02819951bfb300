/*
 * Friend-list grid row that draws a FriendInfo in one of three layouts chosen by its type: game
 * friend, pending request or recommendation. SetBaseGridData stores the info, and SetBaseUI shows
 * the matching panel and fills name, level and bracketed guild. For friends it also sets the
 * energy icons and the online or last-login state, and for every type it then sets up the leader
 * unit's face animation. Button handlers hand the stored info to callbacks the owning list
 * registers, one per action, and the auth index is returned as the row's grid key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UIDataModel
{
    /// <summary>
    /// Plain data holder; export_point and import_point are used as indexes into the row's energy
    /// status lists, and _onLine equal to 1 means connected.
    /// </summary>
    public class FriendInfo
    {
        public string _name;
        public eUnitName _leaderUnit;
        public long _authIdx;
        public int _teamLv;
        public int _loginTime;
        public eFriendInfoType _type;
        public int export_point;
        public int import_point;
        public int _vipLevel;
        public string _guildName;
        public int _onLine;
    }

    public class FriendInfoListItem : UIGridBaseItem
    {
        public GameObject _friendObj;
        public GameObject _friendWaitObj;
        public GameObject _friendRecommendObj;

        public UILabel _frienName;
        public UILabel _frienWaitName;
        public UILabel _frienRecommendName;

        public UILabel _FriendGuildName;
        public UILabel _FriendWaitGuildName;
        public UILabel _FriendRecommendGuildName;

        public UILabel _frienLv;
        public UILabel _frienWaitLv;
        public UILabel _frienRecommendLv;

        public GameObject _heroFaceAniPos;

        public UILabel _friendLogin;
        public UILabel _friendWaitLogin;

        public List<GameObject> _friendConnectionStatusObj;

        public List<GameObject> _friendLoginStatusObj;
        public List<GameObject> _friendWaitLoginStatusObj;

        public List<GameObject> _sendEnergyStatus;
        public List<GameObject> _receiveEnergyStatus;

        public UILabel _vipLevel;

        System.Action<FriendInfo> _onSendEnergyCallBack;
        System.Action<FriendInfo> _onReceiveEnergyCallBack;
        System.Action<FriendInfo> _onFriendAcceptCallBack;
        System.Action<FriendInfo> _onFriendDenialCallBack;

        System.Action<FriendInfo> _onSendRequestCallBack;

        FriendInfo _info;

        UIFaceAniManager _faceAniManager = new UIFaceAniManager();

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);

            return SetData(data as FriendInfo);
        }

        public FriendInfo GetFriendInfo()
        {
            return _info;
        }

        private long SetData(FriendInfo info)
        {
            _info = info;

            SetBaseUI();

            return info._authIdx;
        }

        private void SetBaseUI()
        {
            // One panel is shown for each of these three types; any other type hides all three and
            // matches no case below, yet the face animation is still set up.
            _friendObj.SetActive(_info._type == eFriendInfoType.GameFriend);
            _friendWaitObj.SetActive(_info._type == eFriendInfoType.FriendRequestWait);
            _friendRecommendObj.SetActive(_info._type == eFriendInfoType.RecommendFriend);

            switch (_info._type)
            {
                case eFriendInfoType.GameFriend:

                    BLUtils.SetLabelText(_frienName, _info._name);
                    // The localized level string gets the placeholder {0} and the comma-formatted
                    // team level as a pair.
                    BLUtils.SetLabelText(_frienLv, DataString.GetUIString("ui_level_info_string", new string[] { "{0}", BLUtils.SetCommaString(_info._teamLv) }));
                    SetGuildName(_FriendGuildName, _info._guildName);

                    // All energy icons are hidden and then the one at export_point is shown, so
                    // the value must be a valid index; 1 shows the second object.
                    _sendEnergyStatus.ForEach(obj => obj.SetActive(false));
                    _sendEnergyStatus[_info.export_point].SetActive(true);

                    _receiveEnergyStatus.ForEach(obj => obj.SetActive(false));
                    _receiveEnergyStatus[_info.import_point].SetActive(true);

                    // Skipped when the list is unset or empty; otherwise entry 0 marks online
                    // (_onLine == 1) and entry 1 any other value, so two entries are read.
                    if (_friendConnectionStatusObj != null && _friendConnectionStatusObj.Count > 0)
                    {
                        BLUtils.SetGameObjectActive(_friendConnectionStatusObj[0], _info._onLine == 1);
                        BLUtils.SetGameObjectActive(_friendConnectionStatusObj[1], _info._onLine != 1);
                    }

                    // Friends pass their online flag so an online friend shows the online status;
                    // request rows keep the default of -1 and always show the last-login status.
                    SetRemainTime(_info._loginTime, _friendLogin, _friendLoginStatusObj, _info._onLine);

                    break;
                case eFriendInfoType.FriendRequestWait:

                    BLUtils.SetLabelText(_frienWaitName, _info._name);
                    BLUtils.SetLabelText(_frienWaitLv, DataString.GetUIString("ui_level_info_string", new string[] { "{0}", BLUtils.SetCommaString(_info._teamLv) }));
                    SetGuildName(_FriendWaitGuildName, _info._guildName);

                    SetRemainTime(_info._loginTime, _friendWaitLogin, _friendWaitLoginStatusObj);
                    break;
                // Recommendations show no login time or energy state.
                case eFriendInfoType.RecommendFriend:
                    BLUtils.SetLabelText(_frienRecommendName, _info._name);
                    BLUtils.SetLabelText(_frienRecommendLv, DataString.GetUIString("ui_level_info_string", new string[] { "{0}", BLUtils.SetCommaString(_info._teamLv) }));
                    SetGuildName(_FriendRecommendGuildName, _info._guildName);
                    break;
            }

            _faceAniManager.Setup(_heroFaceAniPos, _info._leaderUnit);
        }

        /// <summary>
        /// An empty or null guild name clears the label.
        /// </summary>
        private void SetGuildName(UILabel label, string guildName)
        {
            if (string.IsNullOrEmpty(guildName))
            {
                BLUtils.SetLabelText(label, string.Empty);
                return;
            }
            // A non-empty name is wrapped in brackets, e.g. Knights becomes [Knights].
            BLUtils.SetLabelText(label, string.Format("[{0}]", guildName));
        }

        /// <summary>
        /// Level 0 hides the VIP label; the text is written either way.
        /// </summary>
        private void SetVipLevel(int level)
        {
            BLUtils.SetGameObjectActive(_vipLevel.gameObject, level != 0);
            BLUtils.SetLabelText(_vipLevel, level.ToString());
        }

        /// <summary>
        /// Each button handler does nothing until its callback is registered, and passes the info
        /// from the last SetData.
        /// </summary>
        public void BtnClick_SendEnergy()
        {
            if (_onSendEnergyCallBack != null)
                _onSendEnergyCallBack(_info);
        }

        public void BtnClick_ReciveEnergy()
        {
            if (_onReceiveEnergyCallBack != null)
                _onReceiveEnergyCallBack(_info);
        }

        public void BtnClick_FriendAccept()
        {
            if (_onFriendAcceptCallBack != null)
                _onFriendAcceptCallBack(_info);
        }

        public void BtnClick_FriendDenial()
        {
            if (_onFriendDenialCallBack != null)
                _onFriendDenialCallBack(_info);
        }

        public void BtnClick_SendFriendRequest()
        {
            if (_onSendRequestCallBack != null)
                _onSendRequestCallBack(_info);
        }

        /// <summary>
        /// Registering replaces any earlier callback for the same action rather than adding to it;
        /// null turns the button's action off.
        /// </summary>
        public void RegisterSendFriendRequestCallBack(System.Action<FriendInfo> callBack)
        {
            _onSendRequestCallBack = callBack;
        }

        public void RegisterSendEnergyCallBack(System.Action<FriendInfo> callBack)
        {
            _onSendEnergyCallBack = callBack;
        }

        public void RegisterReceiveEnergyCallBack(System.Action<FriendInfo> callBack)
        {
            _onReceiveEnergyCallBack = callBack;
        }

        public void RegisterFriendAcceptCallBack(System.Action<FriendInfo> callBack)
        {
            _onFriendAcceptCallBack = callBack;
        }

        public void RegisterFriendDenialCallBack(System.Action<FriendInfo> callBack)
        {
            _onFriendDenialCallBack = callBack;
        }

        /// <summary>
        /// Hides every status object, lets BLUtils.SetLastestLoginTime write the login text and
        /// pick a status, then shows the object at that status's integer value.
        /// </summary>
        public void SetRemainTime(int expireTime, UILabel remainTime, List<GameObject> statusObj, int onLine = -1)
        {
            statusObj.ForEach(obj => BLUtils.SetGameObjectActive(obj, false));
            eLastLoginTime status = BLUtils.SetLastestLoginTime(expireTime, remainTime);
            // An onLine of 1 overrides both the status and the text, so statusObj needs an entry
            // at the index of eLastLoginTime.Online as well as at every status the helper can
            // return.
            if (onLine == 1)
            {
                status = eLastLoginTime.Online;
                BLUtils.SetLabelText(remainTime, DataString.GetUIString("Friend_Access_Now"));
            }
            BLUtils.SetGameObjectActive(statusObj[(int)status], true);
        }

    }
}
