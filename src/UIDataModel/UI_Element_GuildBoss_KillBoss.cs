/*
 * Binds one boss-clear reward row in the guild boss reward popup. SetData stores the row, resolves
 * the boss table entry from its battle index, then fills the name, difficulty, icon, HP bar,
 * reward slots, buttons and lock from that entry and the guild state in QueryData._Guild. The boss
 * table lookup has to run first because the lock, name, HP and button steps all read _bossTable.
 * OnClickGet asks the server for the clear reward and, in its callback, refreshes the owning popup
 * and shows the items held in _list. OnClickInfo opens the per-difficulty reward info popup for
 * the same boss.
 */
using DataForm;
using DataTable;
using Model;
using PacketModel;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UIDataModel
{
    public class UI_Element_GuildBoss_KillBoss : UIGridBaseItem
    {
        public UILabel _title;
        public UILabel _difficulty;
        public UIItemObject[] _rewardItem;
        public UISprite _bossIcon;
        public UIProgressBar _progressBossHp;
        public List<GameObject> _blankItem;
        public GameObject[] _btnGet;
        public GameObject _lock;
        public GameObject _clearMark;

        private GuildBossRankRewardData _data;
        private Model.Guild_Boss_Clear_Reward _clearReward;
        private Model.Guild_Boss_Table _bossTable;
        /// <summary>
        /// Reward entries rebuilt by SetItem. OnClickGet reads this same list when the server
        /// callback runs, so it shows whatever the element was last bound to.
        /// </summary>
        private List<ItemInfo> _list = new List<ItemInfo>();

        public override long SetBaseGridData(object data)
        {
            return SetData(data as GuildBossRankRewardData);
        }

        public long SetData(GuildBossRankRewardData data)
        {
            _data = data;
            _clearReward = _data._clearReward;

            // Must stay first, because the later steps dereference _bossTable.
            SetBossTable();
            SetNormalData();
            SetItem();
            SetBossName();
            HeroIcon(_clearReward.Base_Boss_Idx);
            SetBossHp();
            SetButtons();
            SetLock();

            return 0;
        }

        void SetBossTable()
        {
            DataTable.Guild_Boss_Table table = GameData.GetTable<DataTable.Guild_Boss_Table>();
            // Row found by battle index; its Day_Idx links this reward to the day-based guild
            // state used by the lock, HP and button logic.
            _bossTable = table.GetBossByBattleIdx(_clearReward.Guild_Boss_Idx);
        }

        void SetLock()
        {
            // The lock overlay shows only when the boss's day moment is Furture.
            BLUtils.SetGameObjectActive(_lock, QueryData._Guild.GetGuildBossMoment(_bossTable.Day_Idx) == eGuildMoment.Furture);
        }

        void SetBossName()
        {
            string monster_Name = DataString._BaseString.GetString(eStringTableName.String_Monster_Name, _data._clearReward.Base_Boss_Idx);
            // The monster name replaces the <>value<> token in the localized clear title.
            _title.text = DataString.GetUIString("Guild_Boss_Lobby_UI_Clear", "<>value<>", monster_Name);
            _difficulty.text = DataString._BaseString.GetString(eStringTableName.String_HeroGrade_Name, _bossTable.Guild_Boss_Difficulty);
        }

        void SetBossHp()
        {
            GuildBossList battleInfo = QueryData._Guild.GetGuildBossByBattleIdx(_clearReward.Guild_Boss_Idx);
            GuildBossList boss = QueryData._Guild.GetGuildBossByDayIdx(_bossTable.Day_Idx);

            // Without a day boss the bar is 0. Otherwise it is now_hp over total_hp, unless the
            // battle has status 2 on a boss whose boss_type is not 2, which gives 0. The 1f factor
            // keeps the division in floating point, so now_hp 300 and total_hp 1200 give 0.25
            // rather than 0.
            _progressBossHp.value = boss != null ? ((battleInfo == null || battleInfo.status != 2 || boss.boss_type == 2) ? (boss.now_hp / (boss.total_hp * 1f)) : 0f) : 0f;

            // Status 2 on boss_type 2 overrides the bar to full.
            if (battleInfo != null && boss != null && battleInfo.status == 2 && boss.boss_type == 2)
            {
                _progressBossHp.value = 1.0f;
            }
        }

        void SetButtons()
        {
            int clearRewardIdx = QueryData._Guild.GetGuildBossClearRewardIdx(_clearReward.Guild_Boss_Clear_Reward_Idx);
            GuildBossList battleInfo = QueryData._Guild.GetGuildBossByBattleIdx(_clearReward.Guild_Boss_Idx);
            GuildBossList boss = QueryData._Guild.GetGuildBossByDayIdx(_bossTable.Day_Idx);

            // With no battle record yet, the first button shows and the second hides.
            if (battleInfo == null)
            {
                BLUtils.SetGameObjectActive(_btnGet[0], true);
                BLUtils.SetGameObjectActive(_btnGet[1], false);
            }
            else
            {
                // The first group reduces to: status 2, not the last difficulty, and boss_type not
                // 2. The second group is the last difficulty with no claimed reward index.
                // Example: status 2, a difficulty below the last and boss_type 1 give true, so
                // _btnGet[1] shows. The last difficulty with clearRewardIdx 5 gives false, so
                // _btnGet[0] shows and, with status 2, the clear mark too.
                bool check = ((battleInfo.status != 2 || boss.boss_type != 2) && (battleInfo.status == 2 && BLUtils.IsLastDifficult(battleInfo.difficulty) == false)) || (BLUtils.IsLastDifficult(battleInfo.difficulty) && clearRewardIdx == 0);
                BLUtils.SetGameObjectActive(_btnGet[0], !check);
                BLUtils.SetGameObjectActive(_btnGet[1], check);
                BLUtils.SetGameObjectActive(_clearMark, clearRewardIdx != 0 && battleInfo.status == 2 && BLUtils.IsLastDifficult(battleInfo.difficulty));
            }
        }

        void HeroIcon(int heroSeq)
        {
            BaseStats charEntity = GameData.GetTable<Stats>().GetData((eUnitName)_clearReward.Base_Boss_Idx);
            // The icon comes from the Stats entry for Base_Boss_Idx cast to eUnitName, drawn from
            // the enemy icon atlas.
            BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasEnemyIcon, _bossIcon, charEntity._MonsterState.icon_resource);
        }

        void SetNormalData()
        {
        }

        public void SetItem()
        {
            // Exactly three entries are always added, including any with item index 0, so slots
            // from the fourth on are always blank. _blankItem needs at least as many entries as
            // _rewardItem.
            _list.Clear();
            AddItemList(_clearReward.Reward_Item_Idx_1, _clearReward.Reward_Item_Count_1);
            AddItemList(_clearReward.Reward_Item_Idx_2, _clearReward.Reward_Item_Count_2);
            AddItemList(_clearReward.Reward_Item_Idx_3, _clearReward.Reward_Item_Count_3);

            for (int i = 0; i < _rewardItem.Length; i++)
            {
                if (_list.Count <= i)
                {
                    _rewardItem[i].gameObject.SetActive(false);
                    _blankItem[i].SetActive(true);
                }
                else
                {
                    _blankItem[i].SetActive(false);
                    _rewardItem[i].gameObject.SetActive(true);
                    _rewardItem[i].SetCommonStyle(_list[i].item_index, _list[i].item_count);
                    _rewardItem[i].SetUseToolTip();
                }
            }
        }

        void AddItemList(int index, int count)
        {
            ItemInfo item = new ItemInfo();
            item.item_index = index;
            item.item_count = count;

            _list.Add(item);
        }

        public void OnClickGet()
        {
            // The callback refreshes the owner's boss-clear grid before building the reward popup.
            // The trailing arguments are the guild number, 1, and this row's clear reward index.
            Network.ServerControl._RealServer.GuildBossClearRewardGet((str) =>
            {
                _data._UpdateBasePopUpUI(UI_Pop_GuildBoss_RankReward.eGridType.bossClear);

                UIPopRewardGet popUpRewardGet = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, () => { }, UIPopup.ePopLayer.Layer_1);
                popUpRewardGet._RewardModel.SetRewardComment(DataString.GetUIString("guild_boss_clear_reward_popup"), string.Empty, string.Empty);
                popUpRewardGet._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));

                List<int> _item = new List<int>();
                List<int> _itemCount = new List<int>();

                // Null entries and entries with item index 0 are left out of the popup, so the
                // arrays passed on can hold fewer than three items.
                for (int i = 0; i < _list.Count; i++)
                {
                    if (_list[i] == null)
                    {
                        continue;
                    }

                    if (_list[i].item_index == 0)
                    {
                        continue;
                    }

                    _item.Add(_list[i].item_index);
                    _itemCount.Add(_list[i].item_count);
                }

                popUpRewardGet._RewardModel.SetItem(_item.ToArray(), _itemCount.ToArray());

            }, QueryData._Guild._guildInfo.guild_no, 1, _clearReward.Guild_Boss_Clear_Reward_Idx);
        }

        public void OnClickInfo()
        {
            // Passes the base boss and battle indexes, which the info popup uses to list
            // per-difficulty rewards for that boss.
            UIManager._Instance.CreateGuildBossInfoReward(() => { }, _clearReward.Base_Boss_Idx, _clearReward.Guild_Boss_Idx);
        }
    }
}
