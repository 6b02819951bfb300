/*
 * Keeps the signed-in player's client-side hero roster, inventory, member, VIP and subscription
 * state, built from server response strings. Each handler that takes a response string first
 * passes it to the shared Parser through SetupData and then reads typed pieces back from it, so
 * SetupData must come before any Parser getter. SetHeroInfoPacket does a full rebuild, grouping
 * parsed equipment, skills, skins, jewels and skin buffs under each hero by hero_no. The other
 * handlers patch that state in place. Most of them also call UpdateMemberInfo, which keeps the
 * previous member snapshot so gem, gold, VIP and level changes can trigger quests, notices and
 * popups.
 */
namespace QueryForm
{
	using DataForm;
	using DataTable;
	using DataTypes;
	using static Network.ServerControl;
	using PacketModel;
	using SkillSystem;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class HeroInfo
    {
        /// <summary>
        /// Server time minus local time, in DateTime ticks, recomputed on every UpdateMemberInfo.
        /// </summary>
        public long _serverTimeGapTick;
        /// <summary>
        /// Per-content VIP purchase counters, set by UpdateVipInfo or SetNoticeInfo.
        /// GetVipContentSpendCount reads it without a null check, so one of those must run first.
        /// </summary>
        public PacketModel.VipInfo _vipInfo;
        public PacketModel.MainLobbyNotice _mainLobbyNotice;
        public List<PacketModel.LobbyBannerInfo> _lobbyBannerInfo;
        /// <summary>
        /// Per-hero dungeon purchase counts keyed by hero_idx. It stays null until
        /// UpdateHeroDungeonVipInfo runs, which GetHeroDungeonSpendCount allows for.
        /// </summary>
        public List<PacketModel.HeroDungeonVipCount> _heroDungeonVipInfo;
        public PacketModel.MonthlySubscriptionInfo _monthlySubscriptionInfo;
        /// <summary>
        /// Set by CheckNewBox when a box item is gained or its count rises. NewBoxNoti reads it and
        /// ConfirmNewBox clears it.
        /// </summary>
        private bool _getNewBoxItem;
        public PacketModel.RankingInfos _UserRankInfo;
        private const int _perpectStoneIdx = 480000;
        /// <summary>
        /// Fallback member info used by UpdateMemberInfo when the current packet carries none. It
        /// is refreshed by UpdateTutorialMemberInfo.
        /// </summary>
        public PacketModel.MemberInfo _TutorialMemberInfo = new PacketModel.MemberInfo();
        public PacketModel.MemberInfo _MemberInfo = new PacketModel.MemberInfo();
        /// <summary>
        /// Snapshot of the member info from before the latest UpdateMemberInfo. The Check_ methods
        /// diff it against _MemberInfo.
        /// </summary>
        public PacketModel.MemberInfo _OldMemberInfo = new PacketModel.MemberInfo();
        /// <summary>
        /// One entry per owned hero, in the order the server listed them. The sequence-based
        /// lookups index straight into this list.
        /// </summary>
        public List<HeroInfoData> _HeroInfoDataList = new List<HeroInfoData>();
        /// <summary>
        /// Owned items keyed by item index. Counts are kept in step with each entry's item header
        /// _HaveCount.
        /// </summary>
        public Dictionary<int, PacketModel.SubItemInfo> _ItemInfoDic = new Dictionary<int, PacketModel.SubItemInfo>();
        /// <summary>
        /// All weapon skins of all heroes keyed by skin_idx. Each hero's _weaponSkinList is a
        /// filtered view rebuilt from it.
        /// </summary>
        public Dictionary<int, PacketModel.HeroWeaponSkinList> _heroWeaponSkinList = new Dictionary<int, PacketModel.HeroWeaponSkinList>();
        public List<PacketModel.HeroEquipJewelList> _heroJewelList = new List<PacketModel.HeroEquipJewelList>();
        public List<PacketModel.HeroWeaponSkinBuffList> _heroSkinBuffList = new List<PacketModel.HeroWeaponSkinBuffList>();
        public PacketModel.UserInfoView _gameUserLoginInfo = new PacketModel.UserInfoView();
        /// <summary>
        /// Contents of the last opened package or random box, returned by GetPackageItemDic.
        /// </summary>
        public Dictionary<int, PacketModel.SubItemInfo> _invenPackItemUseList = new Dictionary<int, PacketModel.SubItemInfo>();
        /// <summary>
        /// Scratch objects reused by CalcWarPoint for every hero instead of allocating new ones per
        /// call. Each call fully re-initialises them before use.
        /// </summary>
        private DataTypes.UnitStatus _calcStatus = new DataTypes.UnitStatus();
        private global::UnitStat _calcStat = new global::UnitStat();

        /// <summary>
        /// Clears the roster and items and nulls both member snapshots. The next UpdateMemberInfo
        /// then takes its backup from the freshly parsed packet rather than from a stale login.
        /// </summary>
        private void Init() {
            _HeroInfoDataList.Clear();
            _ItemInfoDic.Clear();
            _MemberInfo = null;
            _OldMemberInfo = null;
        }

        public void SetHeroInfoPacket(string data) {
            try {
                // Init must run before UpdateMemberInfo. With _MemberInfo null, BackupMemberInfo
                // fills the old snapshot from this packet, so the change checks compare the packet
                // against data read from itself.
                Init();
                Parser.SetupData(data);
                UpdateMemberInfo(null, 0);
                // The parsed dictionary replaces the inventory wholesale, so items missing from
                // this packet are dropped.
                _ItemInfoDic = Parser.GetItemDic();
                List<SubMemberHeroInfo> memberHeroInfoList = Parser.GetMemberHeroInfoList();
                List<PacketModel.HeroSkill> heroSkillList = Parser.GetHeroSkillList();
                List<PacketModel.SubHeroEquipment> heroEquipmentList = Parser.GetHeroEquipList();
                _heroWeaponSkinList = Parser.GetWeaponSkinList();
                _heroJewelList = Parser.GetHeroEquipJewelList();
                _heroSkinBuffList = Parser.GetHeroWeaponSkinBuffList();
                // FindAll returns a new list for each hero, so per-hero equipment, skill, jewel
                // and buff lists can be replaced without touching the full parsed lists. The skin
                // list must be assigned before SetUseWeaponSkin reads it.
                memberHeroInfoList.ForEach(obj => {
                    HeroInfoData heroInfoData = new HeroInfoData();
                    heroInfoData._heroInfo = obj;
                    heroInfoData._heroEquipList = heroEquipmentList.FindAll(findEquip => findEquip.hero_no == obj.hero_no);
                    heroInfoData._heroSkillList = heroSkillList.FindAll(findSkill => findSkill.hero_no == obj.hero_no);
                    heroInfoData._weaponSkinList = GetWeaponSkinList(obj.hero_no);
                    heroInfoData._heroJewelList = _heroJewelList.FindAll(findJewel => findJewel.hero_no == obj.hero_no);
                    heroInfoData._weaponSkinBuffList = _heroSkinBuffList.FindAll(findBuff => findBuff.hero_no == obj.hero_no);
                    heroInfoData.SortSkillList();
                    heroInfoData.SetUseWeaponSkin();
                    _HeroInfoDataList.Add(heroInfoData);
                });
                // Guild and hero-book buffs are applied after the roster is built, because they
                // only reach heroes already in _HeroInfoDataList.
                SetupGuildBuff(QueryData._Guild._MemberGuildBuffList);
                SetupHeroBookBuff(QueryData._HeroBookBuffInfo._HeroBookBuffList);
                QueryData._HeroDungeonInfo.SetHeroDungeonClearList(data);
                QueryData._HeroDungeonInfo.SetNormalStageClearList();
            } catch (Exception e) {
                BLUtils.CreateDialoguePopErrorConfirm("Error : " + e);
                throw;
            }
        }

        public void ClearCrestInfo() {
            _HeroInfoDataList.ForEach(o => o._crestList.Clear());
        }

        /// <summary>
        /// Returns the smelt step of the hero's gear in that part, or 0 when no equipment occupies
        /// the part.
        /// </summary>
        public int FindHeroGearAwakenInfo(long heroNo, eItem_Parts_Idx partIdx) {
            PacketModel.SubHeroEquipment equipment = GetEquipItemToPart(heroNo, (int)partIdx);
            if (equipment == null) {
                return 0;
            }
            return equipment.smelt_step;
        }

        /// <summary>
        /// Returns 0 for any content type other than skill point, stamina, arena and gold.
        /// </summary>
        public int GetVipContentSpendCount(eVIPContent type) {
            if (type == eVIPContent.skilPoint) {
                return _vipInfo.skill_buy_count;
            }
            if (type == eVIPContent.stamina) {
                return _vipInfo.stamina_count;
            }
            if (type == eVIPContent.arena) {
                return _vipInfo.arena_count;
            }
            if (type == eVIPContent.gold) {
                return _vipInfo.gold_count;
            }
            return 0;
        }

        public int GetHeroDungeonSpendCount(eUnitName unitName) {
            if (_heroDungeonVipInfo == null) {
                return 0;
            }
            // Matches on hero_idx against the enum's numeric value. Returns 0 when the hero has no
            // purchase record.
            PacketModel.HeroDungeonVipCount vipCount = _heroDungeonVipInfo.Find(obj => obj.hero_idx == (int)unitName);
            if (vipCount != null) {
                return vipCount.vip_hero_dungeon_count;
            }
            return 0;
        }

        public int GetVipLevel() {
            return _MemberInfo.vip_level;
        }

        public bool IsVip() {
            return _MemberInfo.vip_level > 0;
        }

        public int GetVipExp() {
            return _MemberInfo.vip_exp;
        }

        public void UpdateVipInfo() {
            _vipInfo = Parser.GetVipInfo();
        }

        public void UpdateHeroDungeonVipInfo() {
            _heroDungeonVipInfo = Parser.GetHeroDungeonVipCount();
        }

        /// <summary>
        /// Every hero receives the same list instance, so later changes to that list are seen by
        /// all heroes.
        /// </summary>
        public void SetupHeroBookBuff(List<int> list) {
            for (int i = 0; i < _HeroInfoDataList.Count; i++) {
                _HeroInfoDataList[i]._heroBookBuffList = list;
            }
        }

        public void SetupGuildBuff(List<PacketModel.MemberGuildBuff> list) {
            for (int i = 0; i < _HeroInfoDataList.Count; i++) {
                _HeroInfoDataList[i]._guildBuffList = list;
            }
        }

        /// <summary>
        /// Wraps around the roster. With 3 heroes and currentUnitSeq 2, nextSeq 3 is not below
        /// Count, so index 0 is returned. The list must be non-empty.
        /// </summary>
        public HeroInfoData FindNextHeroData(int currentUnitSeq) {
            int nextSeq = currentUnitSeq + 1;
            return nextSeq < _HeroInfoDataList.Count ? _HeroInfoDataList[nextSeq] : _HeroInfoDataList[0];
        }

        /// <summary>
        /// Wraps the other way. With 3 heroes and currentUnitSeq 0, previousSeq -1 selects index 2,
        /// the last hero.
        /// </summary>
        public HeroInfoData FindPreviousHeroData(int currentUnitSeq) {
            int previousSeq = currentUnitSeq - 1;
            return previousSeq >= 0 ? _HeroInfoDataList[previousSeq] : _HeroInfoDataList[_HeroInfoDataList.Count - 1];
        }

        public HeroInfoData FindHeroData(int currentUnitSeq) {
            return _HeroInfoDataList[currentUnitSeq];
        }

        /// <summary>
        /// Matches hero_seq, the unit type, not hero_no, the owned hero's id. It returns the first
        /// match or null.
        /// </summary>
        public HeroInfoData FindHeroInfoUnitName(int unitIdx) {
            return _HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == unitIdx);
        }

        public HeroInfoData FindHero(long heroNo) {
            return _HeroInfoDataList.Find(obj => obj._heroInfo.hero_no == heroNo);
        }

        /// <summary>
        /// Walks the whole inventory, skips entries without a resolved item header, and looks up
        /// each matching item's material row in the game table. Exceptions are rethrown unchanged.
        /// </summary>
        public List<DataForm.ItemEtcMaterial> GetEtcMaterialItemTypeList(eItem_Type_Idx type) {
            List<DataForm.ItemEtcMaterial> result = new List<DataForm.ItemEtcMaterial>();
            DataTable.ItemEtcMaterial table = GameData.GetTable<DataTable.ItemEtcMaterial>();
            try {
                foreach (KeyValuePair<int, PacketModel.SubItemInfo> pair in _ItemInfoDic) {
                    if (pair.Value._itemHeader == null) {
                        continue;
                    }
                    if (pair.Value._itemHeader._item_Type_Idx == type) {
                        result.Add(table.GetData(pair.Value.item_index));
                    }
                }
            } catch (Exception) {
                throw;
            }
            return result;
        }

        /// <summary>
        /// A login view with level 0 or none at all counts as having no account on this server.
        /// </summary>
        public bool IsExistAccount() {
            return _gameUserLoginInfo != null && _gameUserLoginInfo.level > 0;
        }

        /// <summary>
        /// Returns null instead of throwing when the item is not owned.
        /// </summary>
        public PacketModel.SubItemInfo GetItemData(int idx) {
            if (!_ItemInfoDic.ContainsKey(idx)) {
                return null;
            }
            return _ItemInfoDic[idx];
        }

        public List<PacketModel.SubItemInfo> GetItemList() {
            return _ItemInfoDic.Values.ToList();
        }

        public PacketModel.SubItemInfo GetItemPerpectStoneData() {
            return GetItemData(_perpectStoneIdx);
        }

        /// <summary>
        /// Multiplies owned ticket count by each ticket's value. For example, 3 tickets with
        /// Item_Value_Cnt 5 give 15 sweeps. Only the one ticket index tested below contributes.
        /// </summary>
        public int GetPVENormalStorySweepCount() {
            int sweepCount = 0;
            List<DataForm.ItemEtcMaterial> ticketList = GetEtcMaterialItemTypeList(eItem_Type_Idx.AutoPlay_Ticket);
            ticketList.ForEach(obj => {
                if (obj._item_Idx == 400201) {
                    sweepCount += _ItemInfoDic[obj._item_Idx].item_count * obj.Item_Value_Cnt;
                }
            });
            return sweepCount;
        }

        public List<DataForm.ItemHeader> GetRuneItems() {
            List<DataForm.ItemHeader> result = new List<DataForm.ItemHeader>();
            foreach (KeyValuePair<int, PacketModel.SubItemInfo> pair in _ItemInfoDic) {
                if (pair.Value._itemHeader == null) {
                    continue;
                }
                if (pair.Value._itemHeader._item_Type_Idx == eItem_Type_Idx.Crest) {
                    result.Add(pair.Value._itemHeader);
                }
            }
            return result;
        }

        /// <summary>
        /// Collects jewel headers, then sorts them by grade, ascending or descending as requested.
        /// Ties are always broken by ascending Jewel_Idx. For example, in descending order grades
        /// 3,3,1 with indexes 9,4,2 come out as (3,4),(3,9),(1,2).
        /// </summary>
        public List<DataForm.ItemHeader> GetJewelItems(bool isAscendingOrder) {
            List<DataForm.ItemHeader> result = new List<DataForm.ItemHeader>();
            foreach (KeyValuePair<int, PacketModel.SubItemInfo> pair in _ItemInfoDic) {
                if (pair.Value._itemHeader == null) {
                    continue;
                }
                if (pair.Value._itemHeader._item_Type_Idx == eItem_Type_Idx.Jewel) {
                    result.Add(pair.Value._itemHeader);
                }
            }
            result.Sort((xobj, yobj) => {
                DataForm.Jewel_Base_Table xJewel = xobj as DataForm.Jewel_Base_Table;
                DataForm.Jewel_Base_Table yJewel = yobj as DataForm.Jewel_Base_Table;
                if (isAscendingOrder) {
                    if (xJewel._table.Jewel_Grade > yJewel._table.Jewel_Grade) {
                        return 1;
                    }
                    if (xJewel._table.Jewel_Grade < yJewel._table.Jewel_Grade) {
                        return -1;
                    }
                    return xJewel._table.Jewel_Idx.CompareTo(yJewel._table.Jewel_Idx);
                }
                if (xJewel._table.Jewel_Grade > yJewel._table.Jewel_Grade) {
                    return -1;
                }
                if (xJewel._table.Jewel_Grade < yJewel._table.Jewel_Grade) {
                    return 1;
                }
                return xJewel._table.Jewel_Idx.CompareTo(yJewel._table.Jewel_Idx);
            });
            return result;
        }

        public PacketModel.HeroWeaponSkinList GetWeaponSkinInfo(int skinIndex) {
            if (_heroWeaponSkinList.ContainsKey(skinIndex)) {
                return _heroWeaponSkinList[skinIndex];
            }
            return null;
        }

        /// <summary>
        /// Linear scan for the first buff entry matching both hero and grade. Returns null when
        /// none is found.
        /// </summary>
        public PacketModel.HeroWeaponSkinBuffList GetWeaponSkinBuffInfo(long heroNo, int buffGrade) {
            foreach (PacketModel.HeroWeaponSkinBuffList buff in _heroSkinBuffList) {
                if (buff.hero_no == heroNo && buff.buff_grade == buffGrade) {
                    return buff;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up the hero by hero_no and then the equipment by part index. The hero must exist
        /// in the roster.
        /// </summary>
        public PacketModel.SubHeroEquipment GetEquipItemToPart(long heroNo, int itemPart) {
            HeroInfoData heroInfoData = FindHero(heroNo);
            return heroInfoData._heroEquipList.Find(obj => obj.item_parts_index == itemPart);
        }

        public HeroInfoData GetHeroInfoData(long heroNo) {
            return _HeroInfoDataList.Find(obj => obj._heroInfo.hero_no == heroNo);
        }

        public HeroInfoData GetHeroInfoData(eUnitName unitName) {
            return _HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)unitName);
        }

        /// <summary>
        /// Sums the war points of all heroes, each computed through the shared scratch stat
        /// objects.
        /// </summary>
        public int GetTotalWarPoint() {
            int warPoint = 0;
            foreach (HeroInfoData heroInfoData in _HeroInfoDataList) {
                warPoint += CalcWarPoint(heroInfoData);
            }
            return warPoint;
        }

        /// <summary>
        /// Adds every roster entry whose hero_seq matches, so it returns 0 when the hero is not
        /// owned.
        /// </summary>
        public int GetHeroWarPoint(eUnitName heroName) {
            int warPoint = 0;
            foreach (HeroInfoData heroInfoData in _HeroInfoDataList) {
                if (heroInfoData._heroInfo.hero_seq != (int)heroName) {
                    continue;
                }
                warPoint += CalcWarPoint(heroInfoData);
            }
            return warPoint;
        }

        /// <summary>
        /// Rebuilds the scratch status from the hero's data, derives the stat block from it with a
        /// null second argument, and then asks that block for the war point.
        /// </summary>
        private int CalcWarPoint(HeroInfoData heroInfoData) {
            _calcStatus.Init(heroInfoData);
            _calcStat.SetupStatHero(_calcStatus, null, heroInfoData);
            return _calcStat.CalcWarPoint();
        }

        /// <summary>
        /// Builds an unowned hero from story-table values. hero_star takes the Idx of the
        /// star-grade row found by hero, star and step, rather than the raw star number. Only
        /// equipment is filled in; no skills are created.
        /// </summary>
        public HeroInfoData CreateStoryHero(int heroIdx, Model.Story_Hero_Table data) {
            Model.Hero_StarGrade_Base starGrade = GameData.GetStarInfoTable().Find(heroIdx, data.Hero_Star, data.Hero_Step);
            HeroInfoData heroInfoData = new HeroInfoData();
            SubMemberHeroInfo heroInfo = new SubMemberHeroInfo();
            heroInfo.hero_seq = heroIdx;
            heroInfo.hero_grade = (byte)data.Hero_Grade_Idx;
            heroInfo.hero_star = starGrade.Idx;
            heroInfo.hero_level = data.Hero_Lv;
            heroInfo._weaponPromotion = ePromotion.Lower;
            heroInfoData._heroInfo = heroInfo;
            heroInfoData._heroEquipList = CreateHeroBaseEquipQueryData((eUnitName)heroIdx, 1, ePromotion.Lower);
            return heroInfoData;
        }

        /// <summary>
        /// Filters the shared skin dictionary by owner. It returns an empty list when the hero has
        /// no skins.
        /// </summary>
        public List<PacketModel.HeroWeaponSkinList> GetWeaponSkinList(long heroNo) {
            List<PacketModel.HeroWeaponSkinList> result = new List<PacketModel.HeroWeaponSkinList>();
            foreach (PacketModel.HeroWeaponSkinList skin in _heroWeaponSkinList.Values) {
                if (skin.hero_no == heroNo) {
                    result.Add(skin);
                }
            }
            return result;
        }

        public void SetupGameUserLoginInfo(string data) {
            Parser.SetupData(data);
            _gameUserLoginInfo = Parser.GetUserInfoView();
        }

        /// <summary>
        /// Inventory is updated before hero info here, so consumed potions are reflected when the
        /// hero changes.
        /// </summary>
        public void HeroPosionExpLevelUp(string data) {
            Parser.SetupData(data);
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Use);
            UpdateMemberHeroInfo(Parser.GetMemberHeroInfoList());
        }

        /// <summary>
        /// Promotion, star-grade and equipment handlers all follow the same pattern: parse, refresh
        /// member info, patch the affected hero parts, then overwrite item counts from the packet.
        /// </summary>
        public void PromotionUp(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateMemberHeroInfo(Parser.GetMemberHeroInfoList());
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Use);
        }

        public void StarGradeUp(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateMemberHeroInfo(Parser.GetMemberHeroInfoList());
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Use);
            SetupSkill(Parser.GetHeroSkillList());
        }

        public void EquipItemUpgrade(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateHeroEquip();
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Use);
        }

        /// <summary>
        /// Skins are merged before the new heroes are added, because AddHeroInfoDataList reads each
        /// hero's skins from _heroWeaponSkinList.
        /// </summary>
        public void HeroSummon(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateHeroSkinInfo(Parser.GetWeaponSkinList());
            AddHeroInfoDataList(Parser.GetMemberHeroInfoList(), Parser.GetHeroEquipList(), Parser.GetHeroSkillList());
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Use);
        }

        public void HeroWeaponSkinSummon(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateHeroSkinInfo(Parser.GetWeaponSkinList());
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        public void HeroWeaponSkinUpgrade(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateHeroSkinInfo(Parser.GetWeaponSkinList());
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        public void HeroWeaponSkinEquip(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateHeroSkinInfo(Parser.GetWeaponSkinList());
        }

        public void HeroWeaponSkinBuffOpen(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateHeroSkinBuffInfo(Parser.GetHeroWeaponSkinBuffList());
        }

        public void HeroJewelEquip(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateHeroJewelEquip(Parser.GetHeroEquipJewelList());
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        public void HeroJewelSynthesis(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateHeroJewelEquip(Parser.GetHeroEquipJewelList());
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        /// <summary>
        /// Recall can change hero info, equipment, skills, stage drop info and items, so all of
        /// them are refreshed from the same parsed packet.
        /// </summary>
        public void HeroItemRecall(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateMemberHeroInfo(Parser.GetMemberHeroInfoList());
            UpdateHeroEquip();
            SetupSkill(Parser.GetHeroSkillList());
            QueryData._StageInfo.UpdateDropItemInfo();
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        public void InventoryInfo(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        public void ItemSell(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Sell);
        }

        /// <summary>
        /// Only member info is refreshed here. The inventory dictionary is left as it is.
        /// </summary>
        public void ItemSellAll(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
        }

        public void SetPackageItem(Dictionary<int, PacketModel.SubItemInfo> dic) {
            _invenPackItemUseList = dic;
        }

        /// <summary>
        /// Items in this packet are added as deltas through AddItem, unlike UpdateItem, which sets
        /// absolute counts. They are also kept as the package list for display.
        /// </summary>
        public void NormalPackageItemOpen(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            _invenPackItemUseList = Parser.GetItemDic();
            foreach (PacketModel.SubItemInfo item in _invenPackItemUseList.Values) {
                AddItem(item.item_index, item.item_count, 0, 0);
            }
        }

        public void ItemChoiceItemBoxOpen(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        /// <summary>
        /// Only the first reward entry is passed to the gacha result, with a summon count of 1, so
        /// the packet must carry at least one reward. Inventory counts are then set only for items
        /// of the hero-choice box type.
        /// </summary>
        public void ItemChoiceHeroBoxOpen(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            List<PacketModel.OpenBoxRewardItemList> rewardList = Parser.GetOpenBoxRewardItemList();
            PacketModel.GachaDropItem dropItem = new PacketModel.GachaDropItem();
            dropItem.item_index = rewardList[0].item_index;
            dropItem.item_count = rewardList[0].item_count;
            dropItem.change_item_index = rewardList[0].change_item_index;
            dropItem.change_item_count = rewardList[0].change_item_count;
            QueryData._Gacha._SummonCount = 1;
            QueryData._Gacha.AddRewardItemIndex(dropItem);
            AddHeroInfoDataList(Parser.GetMemberHeroInfoList(), Parser.GetHeroEquipList(), Parser.GetHeroSkillList());
            Dictionary<int, PacketModel.SubItemInfo> itemDic = Parser.GetItemDic();
            foreach (PacketModel.SubItemInfo item in itemDic.Values) {
                if (item._itemHeader._item_Type_Idx != eItem_Type_Idx.Box_Choice_Hero) {
                    continue;
                }
                UpdateItem(item.item_index, item.item_count);
            }
        }

        /// <summary>
        /// Builds the package list from the reward entries. Reward item indexes must be distinct,
        /// because Dictionary.Add throws on a repeated key. Inventory counts are then overwritten
        /// from the item dictionary.
        /// </summary>
        public void ItemRandomBoxOpen(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            Dictionary<int, PacketModel.SubItemInfo> packageItems = new Dictionary<int, PacketModel.SubItemInfo>();
            List<PacketModel.OpenBoxRewardItemList> rewardList = Parser.GetOpenBoxRewardItemList();
            foreach (PacketModel.OpenBoxRewardItemList reward in rewardList) {
                PacketModel.SubItemInfo item = new PacketModel.SubItemInfo();
                item.item_index = reward.item_index;
                item.item_count = reward.item_count;
                packageItems.Add(reward.item_index, item);
            }
            SetPackageItem(packageItems);
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Use);
        }

        public void HeroEquipAwken(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateHeroEquip();
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Use);
        }

        public void GeatheringItem(string data) {
            Parser.SetupData(data);
            UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        public void SetUserRankInfo(string data) {
            Parser.SetupData(data);
            _UserRankInfo = Parser.GetRankingInfos();
        }

        /// <summary>
        /// Spreads one lobby notice packet across VIP, survival, daily dungeon, mail, attendance,
        /// friend, guild, quest and banner state. The guild's current info is cleared when the
        /// packet has no lobby guild list.
        /// </summary>
        public void SetNoticeInfo(string data) {
            Parser.SetupData(data);
            _vipInfo = Parser.GetVipInfo();
            _mainLobbyNotice = Parser.GetMainLobbyNotice();
            QueryData._SurvivalInfo.SetSurvivalInfo(Parser.GetSurvivalInfo());
            QueryData._DailyDungeon.SetDailyDungeonInfo(data);
            QueryData._Vip.SetVipReward(Parser.GetVipRewardInfo());
            QueryData._MailInfo.SetMailCount(Parser.GetNewMailCount());
            QueryData._Attendance.SetAttendanceNoticeInfo(Parser.GetAttendanceInfo());
            FriendControll._Instance._FriendSystem.SetFriendNotice(Parser.GetFriendNotice());
            QueryData._Guild._guildInfoListForMainLobby = Parser.GuildInfoListForMainLobby();
            QueryData._QuestInfo.UpdateQuestList();
            _lobbyBannerInfo = Parser.GetMainLobbyBannerInfo();
            if (QueryData._Guild._guildInfoListForMainLobby == null) {
                QueryData._Guild._guildInfo = null;
            }
            QueryData._Guild._guildNoticeForRedAlarm = Parser.GuildNotice();
        }

        /// <summary>
        /// Member info is refreshed before UpdateTopMenu so the top menu draws the new values.
        /// </summary>
        public void SetMonthlySubscriptionInfo(string data) {
            Parser.SetupData(data);
            _monthlySubscriptionInfo = Parser.GetMonthlySubscriptionInfo();
            UpdateMemberInfo(null, 0);
            UIManager._Instance.UpdateTopMenu();
        }

        /// <summary>
        /// Returns 0 for both type and remaining days while no subscription info has been received.
        /// </summary>
        public int GetMonthlySubscriptionIdx() {
            return _monthlySubscriptionInfo != null ? _monthlySubscriptionInfo.type : 0;
        }

        private int GetMonthlySubscriptionRemainDay() {
            return _monthlySubscriptionInfo != null ? _monthlySubscriptionInfo.remain_day : 0;
        }

        public int GetMonthlyTimeInfo() {
            return GetMonthlySubscriptionRemainDay();
        }

        /// <summary>
        /// Builds a level-1 trial hero with base equipment, reinforce level 1, and every table
        /// skill at level 1. The given promotion only affects hero grade and weapon promotion, not
        /// the gear.
        /// </summary>
        public HeroInfoData CreateExperienceHero(eUnitName heroIdx, ePromotion promotion, int starIndex, long heroNo) {
            HeroInfoData heroInfoData = new HeroInfoData();
            heroInfoData._heroInfo = CreateHeroBaseQueryData(heroIdx, promotion, starIndex, heroNo);
            heroInfoData._heroEquipList = CreateHeroBaseEquipQueryData(heroIdx, 1, ePromotion.Lower);
            heroInfoData._heroSkillList = CreateBaseHeroSkillQueryData(heroIdx);
            return heroInfoData;
        }

        /// <summary>
        /// Active skills are added first with type "A", then passives with type "P".
        /// </summary>
        private List<PacketModel.HeroSkill> CreateBaseHeroSkillQueryData(eUnitName heroIdx) {
            List<DataForm.ActiveSkill> activeSkillList = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(heroIdx);
            List<DataForm.PassiveSkill> passiveSkillList = GameData.GetTable<DataTable.PassiveSkill>().GetDataList(heroIdx);
            List<PacketModel.HeroSkill> heroSkillList = new List<PacketModel.HeroSkill>();
            activeSkillList.ForEach(o => heroSkillList.Add(CreateHeroSkillQueryData(o._ASkill_Idx, o._Skill_Slot_Num, "A")));
            passiveSkillList.ForEach(o => heroSkillList.Add(CreateHeroSkillQueryData(o.Hero_PSkill_Idx, o.Skill_Slot_Num, "P")));
            return heroSkillList;
        }

        /// <summary>
        /// Walks part indexes from head up to and including 7, creating one equipment entry per
        /// part that has gear for this hero and grade. For example, if two parts have no gear row,
        /// the result has two fewer entries. All entries start at smelt step 0.
        /// </summary>
        public List<PacketModel.SubHeroEquipment> CreateHeroBaseEquipQueryData(eUnitName heroIdx, int reinforceLevel = 1, ePromotion heroGrade = ePromotion.Lower) {
            DataTable.ItemAccGearBase gearTable = GameData.GetTable<DataTable.ItemAccGearBase>();
            List<PacketModel.SubHeroEquipment> result = new List<PacketModel.SubHeroEquipment>();
            for (eItem_Parts_Idx part = eItem_Parts_Idx.head; (int)part <= 7; part++) {
                DataForm.ItemGear gear = gearTable.FindGearItemInfo(part, heroIdx, heroGrade);
                if (gear == null) {
                    continue;
                }
                PacketModel.SubHeroEquipment equipment = new PacketModel.SubHeroEquipment();
                PacketModel.HeroEquipment baseEquipment = new PacketModel.HeroEquipment();
                baseEquipment.item_index = gear._item_Idx;
                baseEquipment.reinforce_level = reinforceLevel;
                baseEquipment.item_parts_index = (byte)part;
                baseEquipment.smelt_step = 0;
                equipment.SetBase(baseEquipment);
                result.Add(equipment);
            }
            return result;
        }

        private SubMemberHeroInfo CreateHeroBaseQueryData(eUnitName heroIdx, ePromotion promotion, int starIndex, long heroNo) {
            SubMemberHeroInfo heroInfo = new SubMemberHeroInfo();
            heroInfo.hero_seq = (int)heroIdx;
            heroInfo.hero_level = 1;
            heroInfo.hero_star = starIndex;
            heroInfo.hero_grade = (byte)promotion;
            heroInfo._weaponPromotion = promotion;
            heroInfo.hero_no = heroNo;
            return heroInfo;
        }

        private PacketModel.HeroSkill CreateHeroSkillQueryData(int index, eSkillSlot slotNum, string skillType) {
            PacketModel.HeroSkill heroSkill = new PacketModel.HeroSkill();
            heroSkill.skill_index = index;
            heroSkill.skill_level = 1;
            heroSkill.skill_slot = (byte)slotNum;
            heroSkill.skill_type = skillType;
            return heroSkill;
        }

        /// <summary>
        /// Replaces the info object of each owned hero whose hero_no appears in the packet. Heroes
        /// not already in the roster are ignored, since only AddHeroInfoDataList creates entries.
        /// </summary>
        public void UpdateMemberHeroInfo(List<SubMemberHeroInfo> memberHeroInfoList) {
            for (int i = 0; i < _HeroInfoDataList.Count; i++) {
                for (int j = 0; j < memberHeroInfoList.Count; j++) {
                    if (_HeroInfoDataList[i]._heroInfo.hero_no == memberHeroInfoList[j].hero_no) {
                        _HeroInfoDataList[i]._heroInfo = memberHeroInfoList[j];
                        _HeroInfoDataList[i].SetUseWeaponSkin();
                    }
                }
            }
        }

        /// <summary>
        /// Adds nothing unless hero, equipment and skill lists are all non-empty. Each new hero
        /// gets the entries from the packet lists whose hero_no matches its own, plus its skins
        /// from the shared dictionary.
        /// </summary>
        public void AddHeroInfoDataList(List<SubMemberHeroInfo> memberHeroInfoList, List<PacketModel.SubHeroEquipment> heroEquipmentList, List<PacketModel.HeroSkill> heroSkillList) {
            if (memberHeroInfoList == null || memberHeroInfoList.Count < 1) {
                return;
            }
            if (heroEquipmentList == null || heroEquipmentList.Count < 1) {
                return;
            }
            if (heroSkillList == null || heroSkillList.Count < 1) {
                return;
            }
            for (int i = 0; i < memberHeroInfoList.Count; i++) {
                SubMemberHeroInfo memberHeroInfo = memberHeroInfoList[i];
                HeroInfoData heroInfoData = new HeroInfoData();
                heroInfoData._heroInfo = memberHeroInfo;
                heroInfoData._heroEquipList = heroEquipmentList.FindAll(equip => equip.hero_no == memberHeroInfo.hero_no);
                heroInfoData._heroSkillList = heroSkillList.FindAll(skill => skill.hero_no == memberHeroInfo.hero_no);
                heroInfoData._weaponSkinList = GetWeaponSkinList(memberHeroInfo.hero_no);
                heroInfoData.SetUseWeaponSkin();
                heroInfoData.SortSkillList();
                _HeroInfoDataList.Add(heroInfoData);
            }
        }

        /// <summary>
        /// Applies each entry's count as the item's new absolute count through the per-item
        /// overload.
        /// </summary>
        public void UpdateItem(Dictionary<int, PacketModel.SubItemInfo> updateItem, ItemUpdateType type = ItemUpdateType.Reward) {
            for (int i = 0; i < updateItem.Count; i++) {
                KeyValuePair<int, PacketModel.SubItemInfo> pair = updateItem.ElementAt(i);
                UpdateItem(pair.Key, pair.Value.item_count);
            }
        }

        /// <summary>
        /// Existing skins only take the new level and use flag, so the dictionary keeps its
        /// original objects. Unknown skins are inserted as they arrive.
        /// </summary>
        public void UpdateHeroSkinInfo(Dictionary<int, PacketModel.HeroWeaponSkinList> list) {
            long heroNo = 0L;
            foreach (PacketModel.HeroWeaponSkinList skin in list.Values) {
                heroNo = skin.hero_no;
                if (_heroWeaponSkinList.ContainsKey(skin.skin_idx)) {
                    _heroWeaponSkinList[skin.skin_idx].skin_level = skin.skin_level;
                    _heroWeaponSkinList[skin.skin_idx].skin_use = skin.skin_use;
                } else {
                    _heroWeaponSkinList.Add(skin.skin_idx, skin);
                }
            }
            // The hero's skin list is refreshed whenever any skin arrives, and heroNo
            // comes from the last skin enumerated, so every skin in a batch is assumed to belong
            // to one hero. SetUseWeaponSkin runs after _weaponSkinList is reassigned.
            if (list.Count >= 1) {
                HeroInfoData heroInfoData = GetHeroInfoData(heroNo);
                if (heroInfoData == null) {
                    return;
                }
                heroInfoData._weaponSkinList = GetWeaponSkinList(heroNo);
                heroInfoData.SetUseWeaponSkin();
            }
        }

        /// <summary>
        /// Only (hero, grade) pairs not yet known are appended; existing buff entries are left
        /// unchanged. heroNo ends up as the last entry's owner, and that hero's buff list is then
        /// rebuilt.
        /// </summary>
        public void UpdateHeroSkinBuffInfo(List<PacketModel.HeroWeaponSkinBuffList> list) {
            long heroNo = 0L;
            list.ForEach(o => {
                heroNo = o.hero_no;
                PacketModel.HeroWeaponSkinBuffList found = _heroSkinBuffList.Find(f => f.hero_no == o.hero_no && f.buff_grade == o.buff_grade);
                if (found == null) {
                    _heroSkinBuffList.Add(o);
                }
            });
            if (list.Count >= 1) {
                HeroInfoData heroInfoData = GetHeroInfoData(heroNo);
                if (heroInfoData == null) {
                    return;
                }
                heroInfoData._weaponSkinBuffList = _heroSkinBuffList.FindAll(findBuff => findBuff.hero_no == heroNo);
            }
        }

        /// <summary>
        /// Sets an absolute count. For example, with 3 owned: a count of 5 updates the item and may
        /// flag a new box, 2 only updates, and 0 zeroes the header and removes the item. An unknown
        /// item with count 0 is ignored.
        /// </summary>
        public void UpdateItem(int itemIndex, int itemCount) {
            if (_ItemInfoDic.ContainsKey(itemIndex)) {
                if (itemCount == 0) {
                    // The header's count is zeroed before removal so anything still holding that
                    // header sees 0.
                    _ItemInfoDic[itemIndex].item_count = itemCount;
                    _ItemInfoDic[itemIndex]._itemHeader._HaveCount = itemCount;
                    _ItemInfoDic.Remove(itemIndex);
                } else {
                    int oldCount = _ItemInfoDic[itemIndex].item_count;
                    _ItemInfoDic[itemIndex].item_count = itemCount;
                    _ItemInfoDic[itemIndex]._itemHeader._HaveCount = itemCount;
                    if (oldCount < itemCount) {
                        CheckNewBox(_ItemInfoDic[itemIndex]._itemHeader);
                    }
                }
            } else if (itemCount > 0) {
                AddNewItem(itemIndex, itemCount, 0, 0);
            }
        }

        /// <summary>
        /// Adds itemCount to the current count, or creates the item. A non-zero heroIdx also sends
        /// a star-grade hero notice whenever the item header resolves.
        /// </summary>
        public void AddItem(int itemIndex, int itemCount, int heroIdx = 0, int starValue = 0) {
            if (_ItemInfoDic.ContainsKey(itemIndex)) {
                _ItemInfoDic[itemIndex].item_count += itemCount;
                _ItemInfoDic[itemIndex]._itemHeader._HaveCount += itemCount;
                CheckNewBox(_ItemInfoDic[itemIndex]._itemHeader);
            } else {
                AddNewItem(itemIndex, itemCount, heroIdx, starValue);
            }
            if (heroIdx != 0) {
                DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(itemIndex);
                if (itemHeader != null) {
                    UIManager._Instance.SendHeroNotice(eChatStartType.Get_Star_Grade, starValue, heroIdx, _MemberInfo.vip_level);
                }
            }
        }

        /// <summary>
        /// The item header comes from Parser with the starting count, so the header and item counts
        /// agree from the start.
        /// </summary>
        private void AddNewItem(int itemIndex, int itemCount, int heroIdx = 0, int starValue = 0) {
            PacketModel.SubItemInfo item = new PacketModel.SubItemInfo();
            item.item_index = itemIndex;
            item.item_count = itemCount;
            item._itemHeader = Parser.AddItemHeader(item.item_index, item.item_count);
            _ItemInfoDic.Add(itemIndex, item);
            CheckNewBox(item._itemHeader);
        }

        private void CheckNewBox(DataForm.ItemHeader header) {
            if (header.IsBox()) {
                _getNewBoxItem = true;
            }
        }

        /// <summary>
        /// Returns the stored dictionary itself, so callers share it with this object.
        /// </summary>
        public Dictionary<int, PacketModel.SubItemInfo> GetPackageItemDic() {
            return _invenPackItemUseList;
        }

        public bool NewBoxNoti() {
            return _getNewBoxItem;
        }

        public void ConfirmNewBox() {
            _getNewBoxItem = false;
        }

        /// <summary>
        /// Replaces each owned equipment entry whose part and hero_no match an entry in the packet.
        /// Parts the hero does not already have are not added.
        /// </summary>
        private void UpdateHeroEquip() {
            List<PacketModel.SubHeroEquipment> equipList = Parser.GetHeroEquipList();
            for (int i = 0; i < _HeroInfoDataList.Count; i++) {
                for (int j = 0; j < _HeroInfoDataList[i]._heroEquipList.Count; j++) {
                    for (int k = 0; k < equipList.Count; k++) {
                        if (_HeroInfoDataList[i]._heroEquipList[j].item_parts_index == equipList[k].item_parts_index && _HeroInfoDataList[i]._heroEquipList[j].hero_no == equipList[k].hero_no) {
                            _HeroInfoDataList[i]._heroEquipList[j] = equipList[k];
                        }
                    }
                    _HeroInfoDataList[i].SetUseWeaponSkin();
                }
            }
        }

        public void UpDateSkillInfo(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            SetupSkill(Parser.GetHeroSkillList());
        }

        /// <summary>
        /// Replaces only skills the hero already has with the same skill_index, and re-sorts after
        /// each replacement. Skills new to the hero are not added.
        /// </summary>
        private void SetupSkill(List<PacketModel.HeroSkill> heroSkillList) {
            heroSkillList.ForEach(obj => {
                for (int i = 0; i < _HeroInfoDataList.Count; i++) {
                    if (obj.hero_no == _HeroInfoDataList[i]._heroInfo.hero_no) {
                        for (int j = 0; j < _HeroInfoDataList[i]._heroSkillList.Count; j++) {
                            if (_HeroInfoDataList[i]._heroSkillList[j].skill_index == obj.skill_index) {
                                _HeroInfoDataList[i]._heroSkillList[j] = obj;
                                _HeroInfoDataList[i].SortSkillList();
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Every entry is assumed to share the first entry's hero and part. Matching slots get the
        /// new jewel_idx in place, other slots are appended, and then the hero's jewel list is
        /// rebuilt from the shared list.
        /// </summary>
        public void UpdateHeroJewelEquip(List<PacketModel.HeroEquipJewelList> list) {
            if (list.Count == 0) {
                return;
            }
            List<PacketModel.HeroEquipJewelList> findList = _heroJewelList.FindAll(obj => obj.hero_no == list[0].hero_no && obj.item_parts_idx == list[0].item_parts_idx);
            list.ForEach(obj => {
                PacketModel.HeroEquipJewelList found = findList.Find(jewelInfo => jewelInfo.slot_no == obj.slot_no);
                if (found != null) {
                    found.jewel_idx = obj.jewel_idx;
                } else {
                    _heroJewelList.Add(obj);
                }
            });
            HeroInfoData infoData = GetHeroInfoData(list[0].hero_no);
            infoData._heroJewelList = _heroJewelList.FindAll(findJewel => findJewel.hero_no == infoData._heroInfo.hero_no);
        }

        public void MemberSkillInfo(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
        }

        public void UpdateVipContentInfo(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateVipInfo();
        }

        /// <summary>
        /// After the purchase refresh, the arena entry gain granted by VIP is taken off the PvP
        /// contents_count.
        /// </summary>
        public void ArenaTicketBuy(string data) {
            UpdateVipContentInfo(data);
            GameData._PVPInfo.contents_count -= SingletonMono<UIVipManager>.Instance.GetGainCount(eVIPContent.arena);
        }

        public void SetHeroDungeonBuy(string data) {
            Parser.SetupData(data);
            UpdateMemberInfo(null, 0);
            UpdateHeroDungeonVipInfo();
        }

        public long GetAuthIdx() {
            return _MemberInfo.auth_idx;
        }

        public int GetServerIdx() {
            return _MemberInfo.server_idx;
        }

        public string GetAuthIdxToString() {
            return _MemberInfo.auth_idx.ToString();
        }

        /// <summary>
        /// Order matters: the backup must be taken before _MemberInfo is replaced, because the auth
        /// update and the Check_ methods all diff old against new. A packet without member info
        /// falls back to the tutorial member info.
        /// </summary>
        public void UpdateMemberInfo(DataForm.StageInfo curStage = null, int cntTicket = 0) {
            BackupMemberInfo();
            PacketModel.MemberInfo memberInfo = Parser.GetMemberInfo();
            if (memberInfo == null) {
                _MemberInfo = _TutorialMemberInfo;
            } else {
                _MemberInfo = Parser.GetMemberInfo();
            }
            if (IsChangeMemberInfoLevelOrNickName()) {
                AuthServerUserInfoUpdate();
            }
            Check_UseMoney();
            Check_VipLvUp();
            Check_TeamLevelUp(curStage, cntTicket);
            // For example, a server clock 5 seconds ahead of the device gives a gap of 50,000,000
            // ticks, since one tick is 100 ns.
            DateTime serverTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(_MemberInfo.now_time);
            _serverTimeGapTick = serverTime.Ticks - DateTime.Now.Ticks;
        }

        public void UpdateTutorialMemberInfo() {
            _TutorialMemberInfo = Parser.GetMemberInfo();
        }

        /// <summary>
        /// Reports gem, gold and stamina deltas, such as gems going from 100 to 70 giving -30. The
        /// quest check only runs when gem or gold changed; a stamina-only change is not reported.
        /// Gold is narrowed to int.
        /// </summary>
        public void Check_UseMoney() {
            int gemDiff = _MemberInfo.gem - _OldMemberInfo.gem;
            long goldDiff = _MemberInfo.gold - _OldMemberInfo.gold;
            int staminaDiff = _MemberInfo.stamina - _OldMemberInfo.stamina;
            if (gemDiff != 0 || goldDiff != 0L) {
                QuestProcessMgr.Check_UseMoney_Complete(gemDiff, (int)goldDiff, staminaDiff);
            }
        }

        /// <summary>
        /// Sends the notice with the new level first and the old level as the last argument.
        /// </summary>
        public void Check_VipLvUp() {
            if (_MemberInfo.vip_level != _OldMemberInfo.vip_level) {
                UIManager._Instance.SendHeroNotice(eChatStartType.VIP_Level, _MemberInfo.vip_level, 0, _OldMemberInfo.vip_level);
            }
        }

        /// <summary>
        /// The SDK is told about every team level-up, but the popup is skipped while the
        /// hero-dungeon tutorial is playing.
        /// </summary>
        public void Check_TeamLevelUp(DataForm.StageInfo curStage, int cntTicket) {
            bool isLevelUp = CheckLevelUp();
            if (isLevelUp) {
                Singleton<SDKManager>._Instance.RoleUpgrade(o => { }, _MemberInfo.level);
            }
            bool isHeroDungeonTutorial = SingletonMono<TutorialManager>.Instance.IsPlaying() && SingletonMono<TutorialManager>.Instance.IsHeroDungeon(SingletonMono<TutorialManager>.Instance.tutorialBase);
            if (isLevelUp && !isHeroDungeonTutorial) {
                UIManager._Instance.CreateTeamLevelUpPopup(_OldMemberInfo, _MemberInfo, curStage, cntTicket);
            }
        }

        /// <summary>
        /// Also reports the level gain to the event missions. For example, going from level 10 to
        /// 12 adds 2 TeamLevel clears. Returns false when either snapshot is null.
        /// </summary>
        public bool CheckLevelUp() {
            if (_MemberInfo == null || _OldMemberInfo == null) {
                return false;
            }
            int levelDiff = _MemberInfo.level - _OldMemberInfo.level;
            if (levelDiff > 0) {
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.TeamLevel, levelDiff);
            }
            return levelDiff > 0;
        }

        private void AuthServerUserInfoUpdate() {
            Network.ServerControl._AuthServer.UserGameInfoUpdate(result => { }, _MemberInfo.nickname, _MemberInfo.level);
        }

        /// <summary>
        /// String != compares nickname values, so only a real rename or level change triggers the
        /// auth server update.
        /// </summary>
        private bool IsChangeMemberInfoLevelOrNickName() {
            return _OldMemberInfo.level != _MemberInfo.level || _OldMemberInfo.nickname != _MemberInfo.nickname;
        }

        /// <summary>
        /// Keeps a ShallowCopy of the current info as the old snapshot. On first use, when nothing
        /// is current yet, it takes the packet's own member info instead.
        /// </summary>
        private void BackupMemberInfo() {
            if (_OldMemberInfo == null) {
                _OldMemberInfo = new PacketModel.MemberInfo();
            }
            PacketModel.MemberInfo memberInfo = Parser.GetMemberInfo();
            _OldMemberInfo = _MemberInfo == null ? memberInfo : (PacketModel.MemberInfo)_MemberInfo.ShallowCopy();
        }

        public int GetServerTime() {
            return _MemberInfo.now_time;
        }

        public bool HaveHero(int heroIdx) {
            HeroInfoData heroInfoData = FindHeroInfoUnitName(heroIdx);
            return heroInfoData != null;
        }

        /// <summary>
        /// Returns false when the hero is not owned, otherwise whether its level meets the stage's
        /// entry level.
        /// </summary>
        public bool AbleHeroLV(int heroIdx, int stageIdx) {
            int entryLevel = GameData.GetTable<DataTable.Hero_Dungeon_Base>().GetEntryLevel(stageIdx);
            HeroInfoData heroInfoData = FindHeroInfoUnitName(heroIdx);
            if (heroInfoData == null) {
                return false;
            }
            return heroInfoData._heroInfo.hero_level >= entryLevel;
        }

        /// <summary>
        /// Only a guild_check of exactly 1 counts as membership.
        /// </summary>
        public bool IsGuildMember() {
            return _MemberInfo.guild_check == 1;
        }
    }
}
