/*
 * Fills one guild boss damage ranking row from GuildBossRankingData, choosing the player branch or
 * the guild branch by bossType; the same check later routes a tap on the row. Player rows request
 * the user's details through the friend system and show them in a layer-1 popup. Guild rows look
 * the guild up again in the cached awakening ranking list and open a guild info popup on layer 2.
 */
using DataTable;
using PacketModel;
using System.Collections.Generic;
using UnityEngine;

namespace UIDataModel
{
    /// <summary>
    /// One ranking row. Normal bosses show a player with a hero face; other boss types show a guild
    /// with an emblem.
    /// </summary>
    public class UI_Element_GuildBoss_Ranking : UIGridBaseItem
    {
        public UIHeroFaceAnimation _heroIcon;
        public GuildEmblem _guildmark;

        public List<GameObject> _rankIcon;
        public GameObject _heroObj;
        public GameObject _guildObj;
        public UILabel _rank;
        public UILabel _lv;
        public UILabel _name;
        public UILabel _damage;
        public UILabel _vipLevel;

        private GuildBossRankingData _data;

        public override long SetBaseGridData(object data)
        {
            return SetData(data as GuildBossRankingData);
        }

        public long SetData(GuildBossRankingData data)
        {
            _data = data;

            // Any type other than Normal is treated as the awakened-boss guild ranking.
            if (data.bossType == eGuildBossRankingType.Normal)
            {
                SetNormalData(data._guildBossRank);
            }
            else
            {
                SetSuperAwakeData(data._awakeGuildBossRank);
            }

            return 0;
        }

        void SetNormalData(GuildBossDamageRank data)
        {
            BLUtils.SetGameObjectActive(_heroObj, true);
            BLUtils.SetGameObjectActive(_guildObj, false);
            HeroIcon(data.delegate_hero_idx);
            SetRanking(data.rank);
            BLUtils.SetLabelText(_name, data.nickname);
            BLUtils.SetLabelText(_damage, BLUtils.SetCommaString(data.total_damage));
            BLUtils.SetVipInfo(_vipLevel, data.vip_level);
        }

        void SetSuperAwakeData(GuildAwakeningBossDamageRank data)
        {
            BLUtils.SetGameObjectActive(_heroObj, false);
            BLUtils.SetGameObjectActive(_guildObj, true);
            _guildmark.SetEmblem(data.color_idx, data.emblem_idx, data.bg_idx);
            SetRanking(data.rank);
            // Guild names are shown inside square brackets.
            BLUtils.SetLabelText(_name, string.Format("[{0}]", data.name));
            BLUtils.SetLabelText(_damage, BLUtils.SetCommaString(data.total_damage));
        }

        void SetRanking(int currentRank)
        {
            // Ranks 1 to 3 keep their own medal icon; anything else, including 0 or negatives,
            // uses the fourth. Example: rank 17 maps to 4 and activates _rankIcon[3], while the
            // label still shows 17. _rankIcon therefore needs at least four entries.
            int rank = currentRank <= 0 || currentRank >= 4 ? 4 : currentRank;

            // All icons are hidden first, so a reused row never shows two medals.
            _rankIcon.ForEach(obj =>
                    {
                        obj.SetActive(false);
                    });

            _rankIcon[rank - 1].SetActive(true);
            BLUtils.SetLabelText(_rank, currentRank.ToString());
            BLUtils.SetLabelText(_lv, BLUtils.GetLevelString(currentRank));
        }

        public void OnClickDetailInfo()
        {
            if (_data.bossType == eGuildBossRankingType.Normal)
            {
                ClickUserInfo();
            }
            else
            {
                ClickGuildInfo();
            }
        }

        void HeroIcon(int heroSeq)
        {
            // The hero index from the ranking packet is cast straight to eUnitName.
            _heroIcon.SetHero((eUnitName)heroSeq, true);
        }

        long GetAuthIdx()
        {
            if (_data.bossType == eGuildBossRankingType.Normal)
            {
                return _data._guildBossRank.auth_idx;
            }
            else
            {
                // Guild rows have no user auth index, so 0 is returned. This is only reached from
                // ClickUserInfo, which runs for Normal rows.
                return 0;
            }
        }

        void AnotherUserInfoProtocolCallBack(MemberInfo anotherMemberInfo, RankingInfos rankingInfos, AnotherMemberHeroInfo heroInfo)
        {
            UIManager._Instance.ShowGuildContentUserInfoPop(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), anotherMemberInfo, rankingInfos, heroInfo);
        }

        void ClickUserInfo()
        {
            // The callback receives member, ranking and hero info and forwards them to the user
            // info popup.
            FriendControll._Instance._FriendSystem.RequestAnotherInfo(GetAuthIdx(), AnotherUserInfoProtocolCallBack);
        }

        void ClickGuildInfo()
        {
            // The guild is matched by guild_no against QueryData's list rather than taken from the
            // row itself. List.Find yields null when no entry has that guild_no.
            GuildAwakeningBossDamageRank data = QueryData._Guild._guildAwakeningBossDamageRank.Find(obj => obj.guild_no == _data._awakeGuildBossRank.guild_no);
            // The popup prefab is created under the layer-2 popup root, while player details use
            // layer 1.
            GameObject popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.Guild._uI_Pop_Guild_Info);
            GuildInfoPopup info = popup.GetComponent<GuildInfoPopup>();
            info.Setup(data);
        }
    }
}
