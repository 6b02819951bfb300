/*
 * Holds one hero's state as a set of public fields: base info, skills, equipment, weapon skins,
 * jewels, crests and several buff lists. The static factories build a default hero from the game
 * tables with all active skills and the passives opened at a star index. The event and arena
 * setters rebuild only the base info. SortSkillList orders passives before actives. The exp
 * helpers measure progress inside the current level from BLUtils.GetLvNeedExp thresholds, where
 * level N's threshold is the total exp needed to reach it.
 */
using System.Collections.Generic;
using DataTable;
using DataForm;
using PacketModel;
using Share.Standard.NGame.NLogic.NGroup;
using Weapon_Skin_Table = DataTable.Weapon_Skin_Table;

namespace QueryForm
{
    public class HeroInfoData
    {
        public E_Team.Enum _Team;
        public SubMemberHeroInfo _heroInfo;
        public List<HeroSkill> _heroSkillList = new List<HeroSkill>();
        public List<SubHeroEquipment> _heroEquipList = new List<SubHeroEquipment>();
        public List<HeroWeaponSkinList> _weaponSkinList = new List<HeroWeaponSkinList>();
        public List<HeroEquipJewelList> _heroJewelList = new List<HeroEquipJewelList>();
        public List<int> _crestList = new List<int>();
        public List<HeroWeaponSkinBuffList> _weaponSkinBuffList = new List<HeroWeaponSkinBuffList>();
        public List<int> _heroBookBuffList = new List<int>();
        public List<MemberGuildBuff> _guildBuffList = new List<MemberGuildBuff>();
        /// <summary>
        /// Null until SetUseWeaponSkin finds a skin in use.
        /// </summary>
        public HeroWeaponSkinList _ActiveWeaponSkin;

        public void SetUseWeaponSkin()
        {
            // No break, so the last entry with skin_use 1 wins; if none is found the previous
            // value is kept.
            foreach (HeroWeaponSkinList weaponSkinList in _weaponSkinList)
            {
                if (weaponSkinList.skin_use == 1)
                {
                    _ActiveWeaponSkin = weaponSkinList;
                }
            }
        }

        public int GetUseWeaponSkinIndex()
        {
            // Without an active skin, falls back to the table's default skin for the hero_seq cast
            // to eUnitName.
            if (_ActiveWeaponSkin != null)
                return _ActiveWeaponSkin.skin_idx;

            Weapon_Skin_Table weaponSkinTable = GameData.GetTable<Weapon_Skin_Table>();
            return weaponSkinTable.GetDefaultSkinIndex((eUnitName)_heroInfo.hero_seq);
        }

        public void SortSkillList()
        {
            _heroSkillList.Sort(SortSlotNum);
        }

        /// <summary>
        /// Two actives compare by their UI slot from the ActiveSkill table, and two passives by
        /// skill_slot. A passive sorts before an active, and any other pair, or any exception such
        /// as a failed lookup, counts as equal.
        /// </summary>
        public int SortSlotNum(HeroSkill a, HeroSkill b)
        {
            try
            {
                if (IsActiveSkill(a) && IsActiveSkill(b))
                {
                    DataForm.ActiveSkill aActiveSkill = GameData.GetTable<DataTable.ActiveSkill>().GetData((eUnitName)_heroInfo.hero_seq, a.skill_index);
                    DataForm.ActiveSkill bActiveSkill = GameData.GetTable<DataTable.ActiveSkill>().GetData((eUnitName)_heroInfo.hero_seq, b.skill_index);

                    return (aActiveSkill._UISkill_Slot_Num).CompareTo(bActiveSkill._UISkill_Slot_Num);
                }
                else if (IsPassiveSkill(a) && IsPassiveSkill(b))
                {
                    return (a.skill_slot).CompareTo(b.skill_slot);
                }
                else if (IsActiveSkill(a) && IsPassiveSkill(b))
                {
                    // Active against passive returns 1, which places the active after the passive.
                    return 1;
                }
                else if (IsPassiveSkill(a) && IsActiveSkill(b))
                {
                    return -1;
                }
                return 0;
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        public static bool IsActiveSkill(HeroSkill skill)
        {
            return BLUtils.IsActiveSkill(skill);
        }

        public static bool IsPassiveSkill(HeroSkill skill)
        {
            return BLUtils.IsPassiveSkill(skill);
        }

        public static HeroInfoData CreateBasicHeroInfo(eUnitName name, ePromotion promotion, int starIndex)
        {
            HeroInfoData heroInfoData = new HeroInfoData();
            // Factory heroes start at level 1.
            heroInfoData._heroInfo = CreateSubMemberHeroInfo(name, promotion, starIndex, 1);
            heroInfoData._heroSkillList = new List<HeroSkill>();

            // Every active skill the table lists for this hero, each at level 1.
            List<DataForm.ActiveSkill> aSkillList = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(name);

            foreach(DataForm.ActiveSkill skill in aSkillList)
            {
                heroInfoData._heroSkillList.Add(new HeroSkill
                {
                    skill_index = skill._ASkill_Idx,
                    skill_level = 1,
                    skill_slot = (byte)skill._Skill_Slot_Num,
                    skill_type = "A",
                });
            }

            // Only the passives that StarGrade reports as open at this star index.
            List<DataForm.PassiveSkill> pSkillList = GameData.GetTable<DataTable.StarGrade>().GetOpenPassiveSkillList(name, starIndex);

            foreach (DataForm.PassiveSkill skill in pSkillList)
            {
                heroInfoData._heroSkillList.Add(new HeroSkill
                {
                    skill_index = skill.Hero_PSkill_Idx,
                    skill_level = 1,
                    skill_slot = (byte)skill.Skill_Slot_Num,
                    skill_type = "P",
                });
            }

            return heroInfoData;
        }

        public static HeroInfoData CreateBasicHeroInfo(eUnitName name, ePromotion promotion = ePromotion.Lower)
        {
            // With no star given, the hero's first star index from the StarGrade table is used.
            int starIndex = GameData.GetTable<DataTable.StarGrade>().GetHeroFirstStarIdx(name);
            return CreateBasicHeroInfo(name, promotion, starIndex);
        }

        public void CreateEventChar(eUnitName name, int level, ePromotion promotion, int starIdx)
        {
            // A starIdx of 0 means the hero's first star index.
            if(starIdx == 0)
            {
                starIdx = GameData.GetTable<DataTable.StarGrade>().GetHeroFirstStarIdx(name);
            }
            // The overloads take the same values in a different order, (level, promotion, starIdx)
            // against (promotion, starIdx, level), so arguments must match the overload being
            // called.
            CreateEventChar(name, promotion, starIdx, level);
        }

        public void CreateEventChar(eUnitName name, ePromotion promotion, int starIdx, int level)
        {
            _heroInfo = CreateSubMemberHeroInfo(name, promotion, starIdx, level);
        }
        
        /// <summary>
        /// Sets only seq, level, star and promotion; the other fields keep their defaults.
        /// </summary>
        private static SubMemberHeroInfo CreateSubMemberHeroInfo(eUnitName name, ePromotion promotion, int starIdx, int level)
        {
            SubMemberHeroInfo heroInfo = new SubMemberHeroInfo();

            heroInfo.hero_seq = (int)name;
            heroInfo.hero_level = level;
            heroInfo.hero_star = starIdx;
            // The single promotion value goes both into hero_grade as a byte and into the weapon
            // promotion.
            heroInfo.hero_grade = (byte)promotion;
            heroInfo._weaponPromotion = promotion;

            return heroInfo;
        }

        public SubHeroEquipment GetItemToParts(eItem_Parts_Idx parts)
        {
            // First equipment in the given part slot, or null if that slot is empty.
            return _heroEquipList.Find(obj => obj.item_parts_index == (int)parts);
        }

        /// <summary>
        /// Fraction of the current level completed: with thresholds of 1000 at level 5 and 1500 at
        /// level 6 and hero_exp 1200, the result is 200 / 500 = 0.4.
        /// </summary>
        public float CalcExpSliderValue()
        {
            float currentExp = CalcCurrentFureExp();
            float maxExp = CalcNextFureExp();
            return currentExp / maxExp;
        }

        public int CalcCurrentFureExp()
        {
            // Total exp minus the current level's threshold, truncated to int.
            return (int)CalcCurrentExp() - BLUtils.GetLvNeedExp(_heroInfo.hero_level);
        }

        public int CalcNextFureExp()
        {
            // Width of the current level, from its threshold to the next.
            return BLUtils.GetLvNeedExp(_heroInfo.hero_level +1) - BLUtils.GetLvNeedExp(_heroInfo.hero_level);
        }

        public string GetExpString()
        {
            // Gives the within-level pair, such as "200 / 500", each side comma-formatted.
            return string.Format("{0} / {1}", BLUtils.SetCommaString(CalcCurrentFureExp()), BLUtils.SetCommaString(CalcNextFureExp()));
        }

        public string GetCurrentExp()
        {
            // Total exp, not the within-level amount.
            return BLUtils.SetCommaString((int)CalcCurrentExp());
        }

        public string GetCurrentMaxExp()
        {
            // The next level's absolute threshold, unlike CalcNextFureExp which gives the level's
            // width.
            return BLUtils.SetCommaString((int)CalcNextExp());
        }

        float CalcNextExp()
        {
            return BLUtils.GetLvNeedExp(_heroInfo.hero_level+1);
        }

        float CalcCurrentExp()
        {
            return _heroInfo.hero_exp;
        }

        /// <summary>
        /// Replaces the base info with a fresh object built from raw ints; skills, equipment and
        /// other lists are left untouched.
        /// </summary>
        public void SetPVPArenaHero(int heroSeq, int heroGrade, int heroStar, int weaponPromotion, int level)
        {
            _heroInfo = new SubMemberHeroInfo();
            _heroInfo.hero_seq = heroSeq;
            _heroInfo.hero_grade = (byte)heroGrade;
            _heroInfo.hero_star = heroStar;
            _heroInfo._weaponPromotion = (ePromotion)weaponPromotion;
            _heroInfo.hero_level = level;
        }
    }
}
