/*
 * One player card on the PvP loading screen, with a hero illustration, nickname, guild, star grade
 * and a red or blue loading gauge. Setup stores the match data in fields first, and then its
 * helpers read those fields, so the assignments must stay ahead of the helper calls. The battle
 * mode decides which labels and gauge appear. In deathmatch the colour depends on whether the card
 * is the local player's, expert arena hides team info unless other info is shown, and other modes
 * colour by team. The loading controller calls SetLoadingGague repeatedly, and the card is marked
 * done once the value reaches 100.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Share.Standard.NGame.NLogic.NGroup;
using PVP;
using DataTable;
using PacketModel;

namespace UIDataModel
{
    public class UIPvpLoadingModel : MonoBehaviour
    {
        public UISprite _sprHeroIcon;
        public UILabel _labelRedNickName;
        public UILabel _labelBlueNickName;
        public UILabel _labelNormalNickName;
        public UILabel _labelHeroName;
        public UILabel _labelGuildName;
        public UIGagueInfo _redGague;
        public UIGagueInfo _blueGague;
        public GameObject _otherInfoParent;
        public List<GameObject> _starList;
        public List<GameObject> _tagMatchObjectOtherOnList; //태그만
        public List<GameObject> _tagMatchObjectOtherOffList;

        private UIGagueInfo _currentGage;

        public ushort _UserIndex { get; set; }
        /// <summary>
        /// Setup sets this false, and any gauge value of 100 or more sets it true.
        /// </summary>
        public bool _IsGagueDone { get; set; }
        public string _NickName { get; set; }
        public ulong _AuthIdx { get; set; }

        private eBattleModeType _pvpType;
        private E_Team.Enum _teamType;
        /// <summary>
        /// Compared with _UserIndex to tell whether this card is the local player's. The int passed
        /// to Setup is cast to ushort.
        /// </summary>
        private ushort _checkNetworkMyUID;
        private bool _showOtherInfos;

        public void Setup(eBattleModeType pvpType, ulong authIdx, ushort wUserIndex, eUnitName unitName, string nickName, E_Team.Enum teamType, int starIndex, bool showOtherInfos = true, int myUID = 0, string guildName = null)
        {
            _AuthIdx = authIdx;
            _IsGagueDone = false;
            _teamType = teamType;
            _pvpType = pvpType;
            _UserIndex = wUserIndex;
            _checkNetworkMyUID = (ushort)myUID;

            _showOtherInfos = showOtherInfos;
            SetLabelNickName(nickName);
            SetNameBgColor(pvpType, teamType);
            SetGageColor();
            // Setting 0% also chooses the gauge through GetCurrentGageInfo, so _pvpType,
            // _teamType, _UserIndex and _checkNetworkMyUID must already be set.
            SetLoadingGague(0);
            BLUtils.SetHeroIllustSprite(_sprHeroIcon, unitName);
            GameData.GetTable<HeroPosition>().SetupImagePositionWithScale(_sprHeroIcon.transform, unitName, PositionType.PVPLoading);

            // Expert arena always shows the extra info block, and other modes follow
            // showOtherInfos.
            _otherInfoParent.SetActive(_pvpType != eBattleModeType.Arena_Expert ? showOtherInfos : true);
            // Tag match cards without extra info swap in a different set of objects.
            if(_pvpType == eBattleModeType.Arena_TagMatch && showOtherInfos == false)
            {
                _tagMatchObjectOtherOnList.ForEach(o => o.SetActive(true));
                _tagMatchObjectOtherOffList.ForEach(o => o.SetActive(false));    
            }

            DataForm.BaseStats baseStats = GameData.GetTable<Stats>().GetData(unitName);
            BLUtils.SetLabelText(_labelHeroName, baseStats._UnitName);

            SetStarGrade(starIndex, pvpType);
            BLUtils.SetLabelText(_labelGuildName, GuildHelper.GetDisplayGuildName(guildName, _labelGuildName));
        }

        private void SetStarGrade(int starIndex, eBattleModeType pvpType)
        {
            bool isNonStarMode = pvpType == eBattleModeType.Warrior_Hall_FreeMatch_AttDef ||
                                 pvpType == eBattleModeType.Warrior_Hall_FreeMatch_Domin ||
                                 pvpType == eBattleModeType.Warrior_Hall_League_AttDef ||
                                 pvpType == eBattleModeType.Warrior_Hall_League_Domin;

            // Every star is hidden first, so a starIndex of 0 or less, or a warrior hall mode,
            // leaves them all hidden.
            _starList.ForEach(o => o.SetActive(false));

            if (starIndex > 0)
            {
                if (isNonStarMode == false)
                    BLUtils.SetStarGrade(_starList, starIndex);
            } 
        }

        private void SetNameBgColor(eBattleModeType pvpType, E_Team.Enum teamType)
        {
            _labelRedNickName.gameObject.SetActive(false);
            _labelBlueNickName.gameObject.SetActive(false);
            _labelNormalNickName.gameObject.SetActive(false);

            _labelGuildName.gameObject.SetActive(false);

            if(pvpType == eBattleModeType.Arena_DeathMatch)
            {
                // Deathmatch shows the uncoloured nickname label and the guild name whatever the
                // team.
                _labelNormalNickName.gameObject.SetActive(true);
                _labelGuildName.gameObject.SetActive(true);
            }
            else if (pvpType == eBattleModeType.Arena_Expert)
            {
                // The team-coloured nickname and the guild name appear only on cards that show
                // other info. The guild label takes the team colour either way.
                _labelBlueNickName.gameObject.SetActive(teamType == E_Team.Enum.Blue && _showOtherInfos);
                _labelRedNickName.gameObject.SetActive(teamType == E_Team.Enum.Red && _showOtherInfos);
                _labelGuildName.gameObject.SetActive(_showOtherInfos);

                if (teamType == E_Team.Enum.Blue)
                    _labelGuildName.color = _labelBlueNickName.color;
                else
                    _labelGuildName.color = _labelRedNickName.color;
            }
            else
            {
                // The team-coloured nickname always shows, and the guild label follows
                // showOtherInfos and copies that colour.
                _labelGuildName.gameObject.SetActive(_showOtherInfos);
                if (teamType == E_Team.Enum.Blue)
                {
                    _labelBlueNickName.gameObject.SetActive(true);
                    _labelGuildName.color = _labelBlueNickName.color;
                }
                else
                {
                    _labelRedNickName.gameObject.SetActive(true);
                    _labelGuildName.color = _labelRedNickName.color;
                }
            }
        }

        private void SetGageColor()
        {
            _redGague.gameObject.SetActive(false);
            _blueGague.gameObject.SetActive(false);

            if (_pvpType == eBattleModeType.Arena_DeathMatch)
            {
                // Deathmatch has no fixed sides, so the local player's card gets the blue gauge
                // and every other card gets the red one.
                _blueGague.gameObject.SetActive(_checkNetworkMyUID == _UserIndex);
                _redGague.gameObject.SetActive(!(_checkNetworkMyUID == _UserIndex));
            }
            else if (_pvpType == eBattleModeType.Arena_Expert)
            {
                // Cards without other info keep both gauges hidden.
                _blueGague.gameObject.SetActive(_showOtherInfos && _teamType == E_Team.Enum.Blue);
                _redGague.gameObject.SetActive(_showOtherInfos && _teamType == E_Team.Enum.Red);
            }
            else
            {
                _blueGague.gameObject.SetActive(_teamType == E_Team.Enum.Blue);
                _redGague.gameObject.SetActive(_teamType == E_Team.Enum.Red);
            }
        }

        private void SetLabelNickName(string nickName)
        {
            _NickName = nickName;

            // All three labels get the name, so whichever one SetNameBgColor turns on shows it.
            _labelRedNickName.text = nickName;
            _labelBlueNickName.text = nickName;
            _labelNormalNickName.text = nickName;
        }

        public void SetLoadingGague(int gagueValue)
        {
            _currentGage = GetCurrentGageInfo();
            // The slider takes a fraction and the label stops at 100. For example, 120 gives a
            // slider value of 1.2 and the label "100%", and it marks the card done.
            _currentGage._slider.value = gagueValue / 100f;
            _currentGage._labelInfo.text = string.Format("{0}%", Mathf.Min(gagueValue, 100));

            if (gagueValue >= 100)
            {
                _IsGagueDone = true;
            }
        }

        private UIGagueInfo GetCurrentGageInfo()
        {
            // Deathmatch mirrors SetGageColor: blue for the local player's card and red otherwise.
            // Other modes use the card's own team, so the gauge written is the one SetGageColor
            // made visible.
            var myTeam = _checkNetworkMyUID != _UserIndex ? E_Team.Enum.Red : E_Team.Enum.Blue;
            var bossTeam = _pvpType == eBattleModeType.Arena_DeathMatch ? myTeam : _teamType;

            UIGagueInfo gageInfo = bossTeam == E_Team.Enum.Blue ? _blueGague : _redGague;
            return gageInfo;
        }
    }
}
