/*
 * One row of the personal ranking grid. It renders a GuildArenaMemberRankTop as rank medal, guild
 * grade, hero face, level, nickname, guild name, GSP and VIP level. The stored item lets a click
 * open member info by its auth_idx.
 */
using System.Collections.Generic;
using UnityEngine;
using static GuildHelper;

namespace UIDataModel
{
    public class GuildSurvivalRankingUserList : UIGridBaseItem
    {
        #region unity_components
        public UIHeroFaceAnimation _heroIcon;
        public List<GameObject> _rankIcon;
        public UILabel _rank;
        public UILabel _lv;
        public UILabel _name;
        public UILabel _gsp;
        public UILabel _guildName;
        public List<GameObject> _guildGrade;
        public UILabel _vipLevel;

        #endregion

        #region parameter
        PacketModel.GuildArenaMemberRankTop _data = null;
        #endregion


        public override long SetBaseGridData(object data)
        {
            return SetData(data as PacketModel.GuildArenaMemberRankTop);
        }

        public long SetData(PacketModel.GuildArenaMemberRankTop data)
        {
            _data = data;

            // Ranks 1 to 3 get their own icon and every other rank uses the fourth. Rank 3 shows
            // _rankIcon[2], and rank 0 or 50 shows _rankIcon[3].
            var rankTypeIdx = data.rank <= 0 || data.rank >= 4 ? 4 : data.rank;
            
            _rankIcon.ForEach(obj => { obj.SetActive(false); });
            _rankIcon[rankTypeIdx - 1].SetActive(true);

            _guildGrade.ForEach(obj => { obj.SetActive(false); });
            // permission_idx is 1-based, as in GuildRankingPopup.SetUserData, so permission 1
            // shows _guildGrade[0].
            _guildGrade[data.permission_idx - 1].SetActive(true);

            // The hero index is cast directly to eUnitName inside HeroIcon.
            HeroIcon(data.delegate_hero_idx);

            BLUtils.SetLabelText(_rank, data.rank.ToString());
            BLUtils.SetLabelText(_lv, BLUtils.GetLevelString(data.level));
            BLUtils.SetLabelText(_name, data.nickname);
            BLUtils.SetLabelText(_guildName, GuildHelper.GetDisplayGuildName(data.guild_name, _guildName));
            BLUtils.SetLabelText(_gsp, BLUtils.SetCommaString(data.gsp));
            BLUtils.SetVipInfo(_vipLevel, data.vip_level);

            return 0;
        }

        private void HeroIcon(int heroSeq)
        {
            _heroIcon.SetHero((eUnitName)(heroSeq), true);
        }


        #region userAction
        public void OnClickGuildInfo()
        {
            // Looks up the member by the auth_idx of the row's stored data.
            GuildHelper.MemberInfo(_data.auth_idx);
        }
        #endregion
    }
}
