/*
 * Declares plain data holders that carry values between other parts of the program. Every class
 * has only public fields plus a ShallowCopy method, and none holds logic, calls another class, or
 * shares state beyond the one constant in HeroSkill. Data goes in by assigning fields or by
 * deserializing, and ShallowCopy returns a new instance with the same field values, typed as
 * object, so the caller casts it back. All classes except RankingInfos and StageDropItem carry
 * [Serializable], which lets BinaryFormatter write their fields. No call order is required, and a
 * new instance starts with zeros and null strings.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection.Emit;

namespace PacketModel
{
    //GuildBossDamageRank
    [Serializable]
    public class GuildBossDamageRank
    {
        /// <summary>
        /// day_idx also appears in GuildBossDateInfo and GuildBossList, but each class holds its
        /// own copy. Nothing here keeps those copies in step.
        /// </summary>
        public int day_idx;
        /// <summary>
        /// This is a 64-bit long, as in the other classes here that have auth_idx.
        /// ResetAccountInfo.old_auth_idx is an int, so moving a value into it needs an explicit
        /// cast, which drops the upper 32 bits in an unchecked context. For example, 4,294,967,297
        /// becomes 1.
        /// </summary>
        public long auth_idx;
        public int vip_level;
        /// <summary>
        /// nickname stays null until it is set. ShallowCopy gives the copy the same string object,
        /// which has no side effect because .NET strings cannot be changed in place.
        /// </summary>
        public string nickname;
        public int delegate_hero_idx;
        public int level;
        /// <summary>
        /// This is a signed 32-bit value, so it holds at most 2,147,483,647. Adding to it in the
        /// default unchecked context wraps past that limit: 2,147,483,647 + 1 gives -2,147,483,648.
        /// </summary>
        public int total_damage;
        public int rank;
        /// <summary>
        /// Object.MemberwiseClone builds a new object of the same runtime type without running a
        /// constructor. It copies value fields bit for bit and shares reference fields, so the
        /// copy's numbers are independent while nickname points at the same string. The result is
        /// typed object, so callers cast, as in (GuildBossDamageRank)x.ShallowCopy().
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    //GuildBossDateInfo
    [Serializable]
    public class GuildBossDateInfo
    {
        /// <summary>
        /// The dates are kept as strings, not DateTime, so this class does no parsing or
        /// validation. Any date arithmetic needs the caller to parse them first, and a null or
        /// badly formed string only fails at that point.
        /// </summary>
        public string today_date;
        public int today_remain_time;//sec
        public string week_start_date;
        public string week_end_date;
        public int day_idx;
        /// <summary>
        /// Every field here is an int or an immutable string, so assigning a field on the copy
        /// never shows up on the original.
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    //GuildBossFinishInfo
    [Serializable]
    public class GuildBossFinishInfo
    {
        /// <summary>
        /// The class holds thirteen int fields and nothing else, so ShallowCopy yields a fully
        /// independent copy. The item_, last_atk_item_ and phase_reward_ groups each repeat the
        /// same three suffixes as separate fields rather than reusing ItemInfo.
        /// </summary>
        public int cal_damage;
        /// <summary>
        /// This has the same name and int type as GuildBossList.now_hp. The two fields are
        /// unrelated, so setting one instance does not update the other.
        /// </summary>
        public int now_hp;
        public int item_type_idx;
        public int item_idx;
        public int item_cnt;
        public int awakening_item_cnt;
        public int last_atk;
        public int last_atk_item_type_idx;
        public int last_atk_item_idx;
        public int last_atk_item_cnt;
        public int phase_reward_type_idx;
        public int phase_reward_idx;
        public int phase_reward_cnt;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    //GuildBossList
    [Serializable]
    public class GuildBossList
    {
        /// <summary>
        /// boss_idx is a long, unlike the int indices around it. It can hold values above
        /// 2,147,483,647 and cannot go into an int field without a cast.
        /// </summary>
        public long boss_idx;
        public string week_start_date;
        public string week_end_date;
        public int boss_battle_idx;
        public int day_idx;
        public int boss_type;
        public int difficulty;
        /// <summary>
        /// now_hp and total_hp are both plain ints. Nothing here enforces now_hp &lt;= total_hp or
        /// non-negative values, so any such rule must be kept by the code that fills them.
        /// </summary>
        public int now_hp;
        public int total_hp;
        public int status;
        public int now_combat_member_cnt;
        public int remain_time;//sec
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    //GuildBossUserInfo
    [Serializable]
    public class GuildBossUserInfo
    {
        /// <summary>
        /// These three counters stand alone. awakening_item_cnt shares its name with a field of
        /// GuildBossFinishInfo, but the two fields are set separately.
        /// </summary>
        public int battle_cnt;
        public int battle_gem_cnt;
        public int awakening_item_cnt;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    //GuildBossWeeklyRecommendHeroInfo
    [Serializable]
    public class GuildBossWeeklyRecommendHeroInfo
    {
        /// <summary>
        /// Three numbered fields are used instead of an array. Code that walks them must name each
        /// field, and adding a fourth changes the serialized shape of the class.
        /// </summary>
        public int Hero_Idx1;
        public int Hero_Idx2;
        public int Hero_Idx3;
        public int Buff_Idx;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildDiaryList
    [Serializable]
    public class GuildDiaryList
    {
        /// <summary>
        /// The int record_type sits beside three separate string slots. Any of those strings may be
        /// null, and this class does not fix which of them carry data.
        /// </summary>
        public int record_type;
        public string value_1;
        public string value_2;
        public string value_3;
        public string record_time;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildDonationRewardNoti
    [Serializable]
    public class GuildDonationRewardNoti
    {
        /// <summary>
        /// A single int is wrapped in its own class so it can be passed and copied as an object.
        /// ShallowCopy here copies just that one number.
        /// </summary>
        public int donation_reward_noti;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildInfoEnemyList
    [Serializable]
    public class GuildInfoEnemyList
    {
        /// <summary>
        /// This class has the same field names, types and order as GuildInfoList, yet the two are
        /// unrelated types. An instance of one cannot be cast to the other, so converting takes a
        /// field-by-field copy.
        /// </summary>
        public string guild_no;
        public string name;
        public string leader_name;
        public int level;
        public int open_type;
        public int join_type;
        public int color_idx;
        public int emblem_idx;
        public int bg_idx;
        public string notice;
        public string introduce;
        public int now_member_cnt;
        public string create_date;
        /// <summary>
        /// Guild_Member_Count sits beside now_member_cnt with no check that ties them together. Any
        /// relation between the two is up to the code that sets them.
        /// </summary>
        public int Guild_Member_Count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildInfoList
    [Serializable]
    public class GuildInfoList
    {
        /// <summary>
        /// This class mirrors GuildInfoEnemyList field for field, but a field added to one is not
        /// added to the other.
        /// </summary>
        public string guild_no;
        public string name;
        public string leader_name;
        public int level;
        public int open_type;
        public int join_type;
        public int color_idx;
        public int emblem_idx;
        public int bg_idx;
        public string notice;
        public string introduce;
        public int now_member_cnt;
        public string create_date;
        public int Guild_Member_Count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildInfoListForMainLobby
    [Serializable]
    public class GuildInfoListForMainLobby
    {
        /// <summary>
        /// This holds a subset of GuildInfoList: guild_no, name, leader_name, level, color_idx,
        /// emblem_idx and bg_idx. It has no notice, type or member fields.
        /// </summary>
        public string guild_no;
        public string name;
        public string leader_name;
        public int level;
        public int color_idx;
        public int emblem_idx;
        public int bg_idx;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildInviteListForGuild
    [Serializable]
    public class GuildInviteListForGuild
    {
        /// <summary>
        /// invite_idx also appears in GuildInviteListForUser and GuildSearchList. The block from
        /// auth_idx through level is repeated in GuildRequestList and GuildInviteRecommendList.
        /// </summary>
        public int invite_idx;
        /// <summary>
        /// invite_time is an int, while GuildInviteListForUser keeps invite_date as a string.
        /// Comparing the two needs a conversion the caller must supply.
        /// </summary>
        public int invite_time;
        public long auth_idx;
        public int vip_level;
        public string nickname;
        public int delegate_hero_idx;
        public int level;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildInviteListForUser
    [Serializable]
    public class GuildInviteListForUser
    {
        /// <summary>
        /// This class holds the thirteen GuildRecommandList fields, including leader_level, plus
        /// invite_idx and invite_date. It lacks the notice and create_date fields of GuildInfoList.
        /// </summary>
        public int invite_idx;
        public string guild_no;
        public string name;
        public string leader_name;
        public int level;
        public int open_type;
        public int join_type;
        public int color_idx;
        public int emblem_idx;
        public int bg_idx;
        public string introduce;
        public int now_member_cnt;
        public int Guild_Member_Count;
        public int leader_level;
        public string invite_date;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildInviteRecommendList
    [Serializable]
    public class GuildInviteRecommendList
    {
        /// <summary>
        /// Apart from guild_member_YN and withdraw_YN, this class has the same player fields as
        /// GuildRequestList, without request_idx and request_time.
        /// </summary>
        public long auth_idx;
        public int vip_level;
        public string nickname;
        public int delegate_hero_idx;
        public int level;
        /// <summary>
        /// These are ints rather than bools, so any int can be stored, not just two states. How
        /// other values are read is left to the callers.
        /// </summary>
        public int guild_member_YN;
        public int withdraw_YN;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildJoinRequestNoti
    [Serializable]
    public class GuildJoinRequestNoti
    {
        public int join_request_noti;
        /// <summary>
        /// As with the other single-field classes, the copy is fully independent because its only
        /// field is a value type.
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildLevelContribution
    [Serializable]
    public class GuildLevelContribution
    {
        /// <summary>
        /// The two ints have no check between them, and a fresh instance reads level 0 and
        /// contribution 0 until it is set.
        /// </summary>
        public int level;
        public int guild_total_contribution;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildMemberContributionReport
    [Serializable]
    public class GuildMemberContributionReport
    {
        /// <summary>
        /// total_contribution also appears in GuildMemberInfoList and GuildTotalContributionRank.
        /// Each class keeps its own value, and they agree only if the filling code sets them alike.
        /// </summary>
        public int total_contribution;
        public int daily_contribution;
        public int weekly_donation_cnt;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildMemberDonationCheck
    [Serializable]
    public class GuildMemberDonationCheck
    {
        /// <summary>
        /// donation_idx and donation_cnt are stored as an independent pair. A list of these can
        /// hold the same donation_idx twice, because nothing here checks for duplicates.
        /// </summary>
        public int donation_idx;
        public int donation_cnt;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildMemberDonationCountReward
    [Serializable]
    public class GuildMemberDonationCountReward
    {
        /// <summary>
        /// This has one int field and no other state, so two instances with equal values still
        /// compare unequal by reference.
        /// </summary>
        public int donation_reward_idx;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildMemberInfoList
    [Serializable]
    public class GuildMemberInfoList
    {
        /// <summary>
        /// This class has every GuildMemberInfoListForLobby field plus vip_level,
        /// last_update_play_time and total_contribution. A lobby entry can therefore be filled by
        /// copying the six shared fields.
        /// </summary>
        public string guild_no;
        /// <summary>
        /// permission_idx also appears in GuildPositionBonusCheck. No enum limits it, so any int is
        /// accepted.
        /// </summary>
        public int permission_idx;
        public long auth_idx;
        public int vip_level;
        public string nickname;
        public int delegate_hero_idx;
        public int level;
        public int last_update_play_time;
        public int total_contribution;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildMemberInfoListForLobby
    [Serializable]
    public class GuildMemberInfoListForLobby
    {
        /// <summary>
        /// This is the six-field subset of GuildMemberInfoList, with the shared fields in the same
        /// relative order.
        /// </summary>
        public string guild_no;
        public int permission_idx;
        public long auth_idx;
        public string nickname;
        public int delegate_hero_idx;
        public int level;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildNotice
    [Serializable]
    public class GuildNotice
    {
        /// <summary>
        /// The only field is an int, unlike the string notice field of GuildInfoList, even though
        /// the names overlap.
        /// </summary>
        public int guild_notice;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildPositionBonusCheck
    [Serializable]
    public class GuildPositionBonusCheck
    {
        /// <summary>
        /// permission_idx and position_bonus_check are independent ints. A fresh instance has both
        /// at 0.
        /// </summary>
        public int permission_idx;
        public int position_bonus_check;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildPositionBonusNoti
    [Serializable]
    public class GuildPositionBonusNoti
    {
        /// <summary>
        /// A single int is wrapped as an object, following the same pattern as the other one-field
        /// classes here.
        /// </summary>
        public int position_bonus_noti;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildRecommandList
    [Serializable]
    public class GuildRecommandList
    {
        /// <summary>
        /// This class shares its first twelve fields with GuildSearchList. The two differ only in
        /// the last field: leader_level here, invite_idx there.
        /// </summary>
        public string guild_no;
        public string name;
        public string leader_name;
        public int level;
        public int open_type;
        public int join_type;
        public int color_idx;
        public int emblem_idx;
        public int bg_idx;
        public string introduce;
        public int now_member_cnt;
        public int Guild_Member_Count;
        public int leader_level;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildRequestList
    [Serializable]
    public class GuildRequestList
    {
        /// <summary>
        /// This has the same layout as GuildInviteListForGuild, with request_idx and request_time
        /// in place of invite_idx and invite_time.
        /// </summary>
        public int request_idx;
        public int request_time;
        public long auth_idx;
        public int vip_level;
        public string nickname;
        public int delegate_hero_idx;
        public int level;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildScrambleGetRank
    [Serializable]
    public class GuildScrambleGetRank
    {
        /// <summary>
        /// rank and total_value are plain ints. Nothing here orders or checks them against other
        /// entries.
        /// </summary>
        public int item_type_idx;
        public int rank;
        public int delegate_hero_idx;
        public string nickname;
        public int total_value;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildSearchList
    [Serializable]
    public class GuildSearchList
    {
        public string guild_no;
        public string name;
        public string leader_name;
        public int level;
        public int open_type;
        public int join_type;
        public int color_idx;
        public int emblem_idx;
        public int bg_idx;
        public string introduce;
        public int now_member_cnt;
        public int Guild_Member_Count;
        /// <summary>
        /// invite_idx is the only field in which this class differs from GuildRecommandList.
        /// </summary>
        public int invite_idx;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildTempleNoti
    [Serializable]
    public class GuildTempleNoti
    {
        /// <summary>
        /// The one int is copied by value, so the copy and the original never affect each other.
        /// </summary>
        public int temple_noti;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildTodayContributionReport
    [Serializable]
    public class GuildTodayContributionReport
    {
        /// <summary>
        /// The three counters have no link between them. For example, contribution_cnt is not
        /// checked against member_cnt.
        /// </summary>
        public int member_cnt;
        public int contribution_cnt;
        public int contribution_value;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildTotalContributionRank
    [Serializable]
    public class GuildTotalContributionRank
    {
        /// <summary>
        /// This has the same shape as GuildWeeklyContributionRank except for the name of the third
        /// field. Being separate types, neither can be cast to the other.
        /// </summary>
        public long auth_idx;
        public string nickname;
        public int total_contribution;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // GuildWeeklyContributionRank
    [Serializable]
    public class GuildWeeklyContributionRank
    {
        /// <summary>
        /// weekly_contribution is kept apart from any total_contribution field, and nothing here
        /// adds one into the other.
        /// </summary>
        public long auth_idx;
        public string nickname;
        public int weekly_contribution;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // HeroBookBuffList
    [Serializable]
    public class HeroBookBuffList
    {
        /// <summary>
        /// buff_idx is the only state, so a list of these is in effect a list of ints.
        /// </summary>
        public int buff_idx;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // HeroDungeonClearList
    [Serializable]
    public class HeroDungeonClearList
    {
        /// <summary>
        /// HeroDungeonClearList has the same three fields as StageClearInfo, which adds
        /// Refresh_Count.
        /// </summary>
        public int Stage_Idx;
        /// <summary>
        /// Clear_Star is a byte, so it holds 0 to 255. Assigning an int needs an explicit cast that
        /// keeps only the low 8 bits in an unchecked context: 257 becomes 1.
        /// </summary>
        public byte Clear_Star;
        public int Remainder_Count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // HeroDungeonVipCount
    [Serializable]
    public class HeroDungeonVipCount
    {
        /// <summary>
        /// hero_idx is an int, unlike the long hero_no used by the equipment and skill classes. The
        /// two cannot be assigned to each other without a cast.
        /// </summary>
        public int hero_idx;
        public int vip_hero_dungeon_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // HeroEquipJewelList
    [Serializable]
    public class HeroEquipJewelList
    {
        /// <summary>
        /// hero_no is a long. item_parts_idx here is an int, while HeroEquipment stores
        /// item_parts_index as a byte.
        /// </summary>
        public long hero_no;
        public int item_parts_idx;
        public int slot_no;
        public int jewel_idx;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // HeroEquipment
    [Serializable]
    public class HeroEquipment
    {
        public long hero_no;
        public int item_index;
        /// <summary>
        /// item_parts_index is a byte, so values above 255 cannot be stored. Copying in an int from
        /// HeroEquipJewelList needs a narrowing cast.
        /// </summary>
        public byte item_parts_index;
        public int reinforce_level;
        /// <summary>
        /// smelt_step here and Smelt_Step in HeroWeaponSmeltList differ only in case. C# treats
        /// them as distinct names, and so does any serialized field lookup.
        /// </summary>
        public int smelt_step;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // HeroSkill
    [Serializable]
    public class HeroSkill
    {
        /// <summary>
        /// Because it is a const, it belongs to the type rather than to any instance. ShallowCopy
        /// does not copy it and BinaryFormatter does not write it. Its value 4 is compiled into
        /// each assembly that reads it, so changing it requires rebuilding those assemblies.
        /// </summary>
        public const int SKILL_SLOT_COUNT = 4;
        public long hero_no;
        public int skill_index;
        public int skill_level;
        /// <summary>
        /// skill_type is a string where the surrounding indices are ints. Default string equality
        /// is ordinal and case-sensitive, so two values that differ only in letter case compare
        /// unequal.
        /// </summary>
        public string skill_type;
        /// <summary>
        /// skill_slot is a byte with no check against SKILL_SLOT_COUNT. This class does not fix
        /// whether slots count from 0 or 1.
        /// </summary>
        public byte skill_slot;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // HeroWeaponGemList
    [Serializable]
    public class HeroWeaponGemList
    {
        /// <summary>
        /// Entries are keyed by the int fields hero_idx and skin_idx, while HeroWeaponSkinList uses
        /// the long hero_no.
        /// </summary>
        public int hero_idx;
        public int skin_idx;
        public int slot_no;
        public int item_index;
        public int item_level;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // HeroWeaponSkinBuffList
    [Serializable]
    public class HeroWeaponSkinBuffList
    {
        /// <summary>
        /// buff_grade is a plain int, with one value held per hero_no.
        /// </summary>
        public long hero_no;
        public int buff_grade;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // HeroWeaponSkinList
    [Serializable]
    public class HeroWeaponSkinList
    {
        public long hero_no;
        public int skin_idx;
        /// <summary>
        /// skin_level and skin_use are independent ints. Nothing here limits how many entries may
        /// have skin_use set.
        /// </summary>
        public int skin_level;
        public int skin_use;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // HeroWeaponSmeltList
    [Serializable]
    public class HeroWeaponSmeltList
    {
        public long hero_no;
        public int Smelt_Step;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // ItemInfo
    [Serializable]
    public class ItemInfo
    {
        /// <summary>
        /// ItemInfo has the same two fields as RuneFusionBeforeItem and RuneFusionNewItem. The
        /// three are separate types, so none converts to another without copying fields.
        /// </summary>
        public int item_index;
        public int item_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // LeagueSeasonTimeInfo
    [Serializable]
    public class LeagueSeasonTimeInfo
    {
        /// <summary>
        /// The start and end values are ints. Nothing here checks that a start precedes its end or
        /// that the next season comes after the current one.
        /// </summary>
        public int pvp_type_idx;
        public int now_season_idx;
        public int now_season_start_time;
        public int now_season_end_time;
        public int next_season_idx;
        public int next_season_start_time;
        public int next_season_end_time;
        /// <summary>
        /// season_on_off is an int rather than a bool, so any int can be stored in it.
        /// </summary>
        public int season_on_off;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // LobbyBannerInfo
    [Serializable]
    public class LobbyBannerInfo
    {
        public int banner_type_idx;
        public int event_idx;
        public int battle_mode_type;
        /// <summary>
        /// link_url is kept as a plain string and is not checked as a valid URI here. Code that
        /// builds a Uri from it must handle a null or malformed value.
        /// </summary>
        public string link_url;
        public int exposure_order;
        public string banner_img_url;
        /// <summary>
        /// banner_img_ver is an int kept beside banner_img_url. This class does not compare or
        /// update the two together.
        /// </summary>
        public int banner_img_ver;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MailItemList
    [Serializable]
    public class MailItemList
    {
        /// <summary>
        /// mail_no is a long and is the only field this class shares with MailList. Nothing here
        /// enforces that a matching MailList exists.
        /// </summary>
        public long mail_no;
        public int item_type;
        public int item_index;
        public int item_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MailList
    [Serializable]
    public class MailList
    {
        public long mail_no;
        public string send_user_nickname;
        public int mail_type;
        public string title;
        public string msg;
        /// <summary>
        /// is_read is a byte, not a bool, so it holds any value from 0 to 255.
        /// </summary>
        public byte is_read;
        public int expire_date1;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MainLobbyNotice
    [Serializable]
    public class MainLobbyNotice
    {
        /// <summary>
        /// The three ints are independent and start at 0 in a fresh instance.
        /// </summary>
        public int under_dungeon_notice;
        public int survival_notice;
        public int daily_dungeon_notice;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MemberGuildBuff
    [Serializable]
    public class MemberGuildBuff
    {
        /// <summary>
        /// buff_level and buff_upgrade_exp are plain ints with no bounds checked here.
        /// </summary>
        public int buff_skill_idx;
        public int buff_level;
        public int buff_upgrade_exp;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MemberGuildShopList
    [Serializable]
    public class MemberGuildShopList
    {
        /// <summary>
        /// Compared with MemberShopList, this class lacks shop_type_idx and original_value and adds
        /// open_guild_level.
        /// </summary>
        public int slot_idx;
        public int item_index;
        public int item_count;
        public int open_guild_level;
        public int money_type;
        public int money_value;
        /// <summary>
        /// discount_rate is an int, so it cannot store a fraction. Any price derived from it with
        /// integer division truncates toward zero: 150 * 15 / 100 gives 22.
        /// </summary>
        public int discount_rate;
        /// <summary>
        /// Nothing here keeps item_limit at or below item_limit_max. Both start at 0 until set.
        /// </summary>
        public int item_limit;
        public int item_limit_max;
        public int sales_left_icon_type;
        public int sales_right_icon_type;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MemberHeroInfo
    [Serializable]
    public class MemberHeroInfo
    {
        /// <summary>
        /// hero_exp is a long, while MemberInfo keeps exp as an int.
        /// </summary>
        public long hero_no;
        public int hero_seq;
        public int hero_star;
        public int hero_level;
        public long hero_exp;
        public int hero_grade;
        public int hero_soul_water;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MemberInfo
    [Serializable]
    public class MemberInfo
    {
        /// <summary>
        /// This is the largest class in the file.
        /// </summary>
        public int server_idx;
        public string publisher_id;
        /// <summary>
        /// publisher_sort is a string here, while ResetAccountInfo, ServerConfig and ServerList
        /// hold a field of the same name as an int. Moving a value between them needs int.Parse or
        /// ToString.
        /// </summary>
        public string publisher_sort;
        public long auth_idx;
        public int team_icon;
        public int team_border;
        public int vip_level;
        public int vip_exp;
        public string nickname;
        public int delegate_hero_idx;
        public int level;
        public int exp;
        /// <summary>
        /// gold is a long, so it can exceed 2,147,483,647, while gem, stamina and the other
        /// counters here are int. SaveGold.Gold and StageDropInfo.gold are ints, so assigning this
        /// field to them needs a narrowing cast.
        /// </summary>
        public long gold;
        public int gem;
        public int stamina;
        public int sr_point;
        public int ar_point;
        public int hr_point;
        public int input_time;
        public int withdraw_time;
        public int LastUpdateStaminaTS;
        public int guild_coin;
        public int guild_check;
        public int now_time;
        /// <summary>
        /// ShallowCopy copies all 24 fields in one call. The copy shares its three strings with the
        /// original, but reassigning any field on the copy leaves the original unchanged.
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MemberPackageShopList
    [Serializable]
    public class MemberPackageShopList
    {
        /// <summary>
        /// This class has MemberShopList's twelve fields in the same order, plus sell_level_min and
        /// sell_level_max.
        /// </summary>
        public int shop_type_idx;
        public int slot_idx;
        public int item_index;
        public int item_count;
        public int money_type;
        public int money_value;
        public int discount_rate;
        public int original_value;
        public int item_limit;
        public int item_limit_max;
        public int sales_left_icon_type;
        public int sales_right_icon_type;
        /// <summary>
        /// sell_level_min and sell_level_max are plain ints. Nothing here checks that min &lt;=
        /// max.
        /// </summary>
        public int sell_level_min;
        public int sell_level_max;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MemberScenario
    [Serializable]
    public class MemberScenario
    {
        /// <summary>
        /// sc_idx and sc_type are independent ints with no lookup or validation attached.
        /// </summary>
        public int sc_idx;
        public int sc_type;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MemberShopList
    [Serializable]
    public class MemberShopList
    {
        /// <summary>
        /// MemberShopList has the twelve fields shared with MemberPackageShopList, but without the
        /// sell level pair.
        /// </summary>
        public int shop_type_idx;
        public int slot_idx;
        public int item_index;
        public int item_count;
        public int money_type;
        public int money_value;
        public int discount_rate;
        public int original_value;
        public int item_limit;
        public int item_limit_max;
        public int sales_left_icon_type;
        public int sales_right_icon_type;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MmeberShopRefreshCount
    [Serializable]
    public class MmeberShopRefreshCount
    {
        /// <summary>
        /// The type name must be used exactly as written. BinaryFormatter records type names in its
        /// stream, so renaming the class stops older streams from loading.
        /// </summary>
        public int free_refresh_count;
        public int refresh_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // MonthlySubscriptionInfo
    [Serializable]
    public class MonthlySubscriptionInfo
    {
        /// <summary>
        /// type and remain_day are both plain ints. remain_day is not counted down by anything in
        /// this class.
        /// </summary>
        public int type;
        public int remain_day;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // NewMailCount
    [Serializable]
    public class NewMailCount
    {
        /// <summary>
        /// new_mail_count is a single int, copied by value in ShallowCopy.
        /// </summary>
        public int new_mail_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // NoticeList
    [Serializable]
    public class NoticeList
    {
        /// <summary>
        /// This class holds seven strings and seven ints. ShallowCopy shares all seven strings with
        /// the copy.
        /// </summary>
        public int notice_type;
        public int notice_order;
        public int version_code;
        public string banner_title_name;
        public string banner_img_url;
        public string banner_link_url;
        public string desc_title_name;
        public string desc_img_url;
        public string desc_content;
        public int event_shortcut_idx;
        /// <summary>
        /// The four start and end ints carry no ordering check, so an end earlier than its start is
        /// stored as given.
        /// </summary>
        public int exposure_start_date;
        public int exposure_end_date;
        public int progress_start_date;
        public int progress_end_date;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // OpenBoxRewardItemList
    [Serializable]
    public class OpenBoxRewardItemList
    {
        /// <summary>
        /// change_item_index and change_item_count also appear in PvpFreeHeroBuyItemList. The two
        /// classes are separate types.
        /// </summary>
        public int item_index;
        public int item_count;
        public int change_item_index;
        public int change_item_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // PackageShopList
    [Serializable]
    public class PackageShopList
    {
        /// <summary>
        /// Field names here mix casing styles. Each name is part of the serialized shape, so
        /// renaming one to match the others breaks reading older streams.
        /// </summary>
        public int Slot_Num;
        public int Sell_Item_Typ_Idx;
        public int Sell_Item_Idx;
        public int Sell_Item_Value;
        public int First_Sell_Bonus_Item_Value;
        public int Sell_Bonus_Item_Value;
        public int Buy_Money_Type_Idx;
        public int Sell_Money_Cost;
        public int Sales_Left_Icon_Type;
        public int Sales_Right_Icon_Type;
        public string Icon_Resource;
        public string Sell_Item_Name;
        public string Goods_Id;
        /// <summary>
        /// Goods_Number is an int kept beside the string Goods_Id. Nothing here ties the two
        /// together.
        /// </summary>
        public int Goods_Number;
        public string Goods_Name;
        /// <summary>
        /// Goods_Price is a float, so it keeps about seven significant digits and many decimal
        /// prices are stored inexactly. For example, 0.1f is really 0.100000001490116, so sums or
        /// equality tests can drift.
        /// </summary>
        public float Goods_Price;
        public string Goods_Register_Id;
        public string Goods_Describe;
        public int Goods_Type;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // PvpFreeHeroBuyItemList
    [Serializable]
    public class PvpFreeHeroBuyItemList
    {
        /// <summary>
        /// This class holds only the two change_item_ fields that OpenBoxRewardItemList also
        /// carries.
        /// </summary>
        public int change_item_index;
        public int change_item_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // PvpFreeHeroList
    [Serializable]
    public class PvpFreeHeroList
    {
        /// <summary>
        /// hero_idx is the only state in this class.
        /// </summary>
        public int hero_idx;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // PvpInfoList
    [Serializable]
    public class PvpInfoList
    {
        /// <summary>
        /// Every field in PvpInfoList is an int, so ShallowCopy yields a fully independent copy.
        /// </summary>
        public int Pvp_Type_Idx;
        public int Pvp_Start_Unix_Time;
        public int Pvp_End_Unix_Time;
        public int contents_count;
        /// <summary>
        /// pvp_active and exposure_on_off are ints rather than bools, so any int can be stored in
        /// them.
        /// </summary>
        public int pvp_active;
        public int pvp_rank;
        public int max_play_count;
        public int pvp_open_start_day_idx;
        public int pvp_open_end_day_idx;
        public int exposure_on_off;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // PvpLeagueBeforeSeasonMyRank
    [Serializable]
    public class PvpLeagueBeforeSeasonMyRank
    {
        public int tier;
        public int rank;
        /// <summary>
        /// rank_percent is a float. A value like 12.5 is stored exactly, but 33.3 is not, so
        /// equality comparisons on it are unreliable.
        /// </summary>
        public float rank_percent;
        public int win;
        public int lose;
        public int max_continue_win;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // PvpLeagueBeforeSeasonTopRank
    [Serializable]
    public class PvpLeagueBeforeSeasonTopRank
    {
        /// <summary>
        /// guild_name is a string copied into the entry itself. It is not linked to any
        /// GuildInfoList instance.
        /// </summary>
        public int server_idx;
        public long auth_idx;
        public int season_rank;
        public string nickname;
        public string guild_name;
        public int delegate_hero_idx;
        public int tier;
        public int rp;
        public int teamlevel;
        public int vip_level;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // PvpLeagueUserInfo
    [Serializable]
    public class PvpLeagueUserInfo
    {
        /// <summary>
        /// The current-season fields sit next to before_season_ counterparts. Nothing in this class
        /// moves one set into the other.
        /// </summary>
        public int server_idx;
        public long auth_idx;
        public int tier;
        public int rp;
        public int continue_win;
        public int max_continue_win;
        public int season_win;
        public int season_lose;
        public int season_game_count;
        public int before_season_rank;
        public int before_season_tier;
        public int before_season_rp;
        public int before_season_win;
        public int before_season_lose;
        public int before_season_max_continue_win;
        /// <summary>
        /// total_user_count is an int held per instance. Two instances may disagree on it.
        /// </summary>
        public int total_user_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // PvpLeagueUserReceiveCheck
    [Serializable]
    public class PvpLeagueUserReceiveCheck
    {
        /// <summary>
        /// season_reward_check is a single int, copied by value.
        /// </summary>
        public int season_reward_check;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // QuestCompleteList
    [Serializable]
    public class QuestCompleteList
    {
        /// <summary>
        /// quest_idx is the only state, so a list of these amounts to a list of ints.
        /// </summary>
        public int quest_idx;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // QuestList
    [Serializable]
    public class QuestList
    {
        public int quest_idx;
        public int cur_value;
        /// <summary>
        /// reward is a byte, so it holds 0 to 255, and an int assigned to it needs a cast.
        /// </summary>
        public byte reward;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // QuestPointInfo
    [Serializable]
    public class QuestPointInfo
    {
        /// <summary>
        /// cur_point and last_reward_point are not checked against each other here.
        /// </summary>
        public int quest_type_idx;
        public int cur_point;
        public int last_reward_point;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // RankingInfos
    public class RankingInfos
    {
        /// <summary>
        /// Unlike nearly every class in this file, RankingInfos has no [Serializable] attribute.
        /// BinaryFormatter throws SerializationException when asked to write it or any object that
        /// holds it in a field.
        /// </summary>
        public int ap_rank;
        public int bp_rank;
        public int rp_rank;
        public int rp_grade;
        public int best_pvp_rank;
        public int ap_point;
        public int bp_point;
        public int rp_point;
        /// <summary>
        /// MemberwiseClone does not depend on [Serializable], so this copy works the same way as in
        /// the marked classes.
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // ReceiptInfo
    [Serializable]
    public class ReceiptInfo
    {
        /// <summary>
        /// ReceiptInfo holds just two strings, both shared with the copy and null until set.
        /// </summary>
        public string order_id;
        public string goods_id;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // ResetAccountInfo
    [Serializable]
    public class ResetAccountInfo
    {
        /**
        @brief 인덱스
        */
        public int idx;
        /**
        @brief 퍼블리셔 아이디
        */
        public string publisher_id;
        /**
        @brief 퍼블리셔 구분
        */
        public int publisher_sort;
        /**
        @brief 계정번호
        */
        public int old_auth_idx;
        /**
        @brief 캐릭터 이름
        */
        public string nickname;
        /**
        @brief 서버 번호
        */
        public int server_idx;
        /**
        @brief 최종 접속 아이피
        */
        public string v_login_ip;

        /// <summary>
        /// ShallowCopy copies all seven fields. old_auth_idx is an int, while other classes keep
        /// auth_idx as a long, so a value above 2,147,483,647 cannot be stored here.
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // RuneFusionBeforeItem
    [Serializable]
    public class RuneFusionBeforeItem
    {
        /// <summary>
        /// This has the same shape as ItemInfo and RuneFusionNewItem.
        /// </summary>
        public int item_index;
        public int item_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // RuneFusionNewItem
    [Serializable]
    public class RuneFusionNewItem
    {
        /// <summary>
        /// This has the same shape as RuneFusionBeforeItem, but it is a distinct type.
        /// </summary>
        public int item_index;
        public int item_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // RuneMastery
    [Serializable]
    public class RuneMastery
    {
        /// <summary>
        /// rune_page_idx matches the field of the same name in RunePage. Nothing here checks that a
        /// matching page exists.
        /// </summary>
        public int rune_page_idx;
        public int rune_slot_idx;
        public int rune_idx;
        public int rune_type;
        public int open_type;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // RunePage
    [Serializable]
    public class RunePage
    {
        /// <summary>
        /// title is a string that may be null. use_type is a plain int.
        /// </summary>
        public int rune_page_idx;
        public string title;
        public int use_type;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // SaveGold
    [Serializable]
    public class SaveGold
    {
        /// <summary>
        /// Gold is an int while MemberInfo.gold is a long, so filling this field from that one
        /// needs a narrowing cast.
        /// </summary>
        public string string_type;
        public int Gold;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // ServerConfig
    [Serializable]
    public class ServerConfig
    {
        /**
        @brief 퍼블리셔 구분값
        */
        public int publisher_sort;
        /**
        @brief 클라이언트 버전
        */
        public string appversion;
        /**
        @brief 클라이언트 버전이 다를경우 강제 업데이트 form을 보여줄지 알려주는 flag 변수
        */
        public string appversionaction;
        /**
        @brief 테이블 버전(테이블 업데이트시 버전을 체크해서 적용 csv)
        */
        public string csv_version;
        /**
        @brief 테이블 다운로드 url (테이블 버전이 다를경우 원본 csv를 받아오는 url)
        */
        public string csv_downloadurl;
        /**
        @brief eassetbundle작업시 patch 파일 저장위치
        */
        public string assetbundlepatchurl;
        /**
        @brief 다운로드 url
        */
        public string down_url;
        /**
        @brief coupon onoff(1 : on, -1 : 사용안함)
        */
        public int coupon_onoff;
        /// <summary>
        /// Six of the eight fields are strings shared with the copy, and publisher_sort and
        /// coupon_onoff are the only ints.
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // ServerDownMessage (점검 메세지)
    [Serializable]
    public class ServerDownMessage
    {
        /// <summary>
        /// msg and link are two strings, both null in a fresh instance.
        /// </summary>
        public string msg;
        public string link;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // ServerList
    [Serializable]
    public class ServerList
    {
        /**
        @brief 서버번호
        */
        public int server_idx;
        /**
        @brief 퍼블리셔 구분
        */
        public int publisher_sort;
        /**
        @brief 서버명
        */
        public string server_name;
        /**
        @brief 서버 ip
        */
        public string server_ip;
        /**
        @brief 서버 포트번호
        */
        public int server_port;
        /**
        @brief PVP 소켓IP
        */
        public string pvp_socket_ip;
        /**
        @brief PVP 소켓Port
        */
        public string pvp_socket_port;
        /**
        @brief 채팅 IP
        */
        public string chat_ip;
        /**
        @brief 채팅 Port
        */
        public string chat_port;
        /**
        @brief 랭킹 IP
        */
        public string ranking_ip;
        /**
        @brief 랭킹 Port
        */
        public string ranking_port;
        /**
        @brief 서버 상태 구분값
        */
        public int server_status;
        /**
        @brief 서버번호가 하나가 아니고 2개이상일때 몇번쨰 서버인지 알려주는 값
        */
        public int server_no;
        /**
        @brief 선점률
        */
        public int busy_rate;

        /// <summary>
        /// server_port is an int, but pvp_socket_port, chat_port and ranking_port are strings. Code
        /// that opens a socket from them must parse them, for example with int.Parse, and handle
        /// text that is not a number.
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // ShopAddSellCountList
    [Serializable]
    public class ShopAddSellCountList
    {
        /// <summary>
        /// Category_Idx, Item_Idx and Level sit beside Sell_Count. Nothing here prevents two
        /// entries with the same three values.
        /// </summary>
        public int Category_Idx;
        public int Item_Idx;
        public int Level;
        public int Sell_Count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // ShopRuneList
    [Serializable]
    public class ShopRuneList
    {
        public int Sell_Idx;
        public int Item_Idx;
        public int Item_Type_Idx;
        public int Sell_Money_Type_Idx;
        public int Sell_Money_Idx;
        public int Sell_Value;
        /// <summary>
        /// Discount_Rate is an int, so it cannot hold a fractional rate.
        /// </summary>
        public int Discount_Rate;
        public int Sales_Left_Icon_Type;
        public int Sales_Right_Icon_Type;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // StageClearIdxList
    [Serializable]
    public class StageClearIdxList
    {
        /// <summary>
        /// Stage_Idx is the only field, shared by name with StageClearInfo and
        /// HeroDungeonClearList.
        /// </summary>
        public int Stage_Idx;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // StageClearInfo
    [Serializable]
    public class StageClearInfo
    {
        public int Stage_Idx;
        /// <summary>
        /// Clear_Star is a byte, matching HeroDungeonClearList, while SurvivalStageInfo and
        /// SurvivalDemageEnemyLoseCount use an int clear_star.
        /// </summary>
        public byte Clear_Star;
        public int Remainder_Count;
        /// <summary>
        /// Refresh_Count is the one field that HeroDungeonClearList does not have.
        /// </summary>
        public int Refresh_Count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // StageDropInfo
    [Serializable]
    public class StageDropInfo
    {
        public int exp;
        /// <summary>
        /// gold is an int here but a long in MemberInfo.
        /// </summary>
        public int gold;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // StageDropItem
    public class StageDropItem
    {
        /// <summary>
        /// StageDropItem has no [Serializable] attribute, the same as RankingInfos, so
        /// BinaryFormatter cannot write it. ShallowCopy still works.
        /// </summary>
        public int drop_idx;
        public int item_index;
        public int item_count;
        public int item_rownum;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // StageReward
    [Serializable]
    public class StageReward
    {
        /// <summary>
        /// area_idx and open_box_count are independent ints.
        /// </summary>
        public int area_idx;
        public int open_box_count;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // SurvivalAreaReward
    [Serializable]
    public class SurvivalAreaReward
    {
        /// <summary>
        /// stage_row also appears in SurvivalStageInfo. The two classes are filled separately.
        /// </summary>
        public int stage_row;
        public int chest_open_use;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // SurvivalDamageRewardList
    [Serializable]
    public class SurvivalDamageRewardList
    {
        /// <summary>
        /// accumulate_idx is a byte, so it holds at most 255.
        /// </summary>
        public byte accumulate_idx;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // SurvivalDemageEnemyLoseCount
    [Serializable]
    public class SurvivalDemageEnemyLoseCount
    {
        /// <summary>
        /// best_demage also appears in SurvivalInfo. Each class keeps its own copy, with no link
        /// between them.
        /// </summary>
        public int best_demage;
        public int stage_demage;
        public int enemy_lose_count;
        public int clear_star;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // SurvivalEnemyList
    [Serializable]
    public class SurvivalEnemyList
    {
        public int enemy_hero_row;
        public int enemy_hero_idx;
        public int enemy_hero_star_idx;
        public int enemy_hero_level;
        public int enemy_hero_grade;
        /// <summary>
        /// enemy_hero_max_hp and enemy_hero_hp are plain ints. Nothing here keeps hp at or below
        /// max_hp.
        /// </summary>
        public int enemy_hero_max_hp;
        public int enemy_hero_hp;
        public int enemy_hero_mp;
        public int enemy_hero_power;
        public int enemy_hero_death;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // SurvivalHero
    [Serializable]
    public class SurvivalHero
    {
        /// <summary>
        /// hp, mp and death_type are plain ints with no bounds set here.
        /// </summary>
        public int hero_idx;
        public int hp;
        public int mp;
        public int death_type;
        public int hero_power;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // SurvivalInfo
    [Serializable]
    public class SurvivalInfo
    {
        /// <summary>
        /// All four fields are ints and start at 0.
        /// </summary>
        public int best_demage;
        public int best_stage;
        public int reset_count;
        public int pass_ticket;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // SurvivalPassLog
    [Serializable]
    public class SurvivalPassLog
    {
        /// <summary>
        /// pass_rownum is the only field in this class.
        /// </summary>
        public int pass_rownum;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // SurvivalStageInfo
    [Serializable]
    public class SurvivalStageInfo
    {
        /// <summary>
        /// stage_row and clear_star here are both ints.
        /// </summary>
        public int stage_row;
        public int clear_star;
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

    // TagMatchPvpUserInfo
    [Serializable]
    public class TagMatchPvpUserInfo
    {
        public int server_idx;
        public long auth_idx;
        public int tagmatch_ap;
        public int tagmatch_continue_win;
        public int tagmatch_weekly_kill;
        public int tagmatch_weekly_death;
        public int tagmatch_weekly_game_count;
        public int tagmatch_total_game_count;
        /// <summary>
        /// tagmatch_rank, tagmatch_total_count and count are longs, while the game counters beside
        /// them are ints. Moving between the two widths needs a cast in one direction.
        /// </summary>
        public long tagmatch_rank;
        public int tagmatch_win_late;
        public long tagmatch_total_count;
        public int tagmatch_reward_notice;
        public long count;
        /// <summary>
        /// All thirteen fields are value types, so the copy is fully independent of the original.
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }

}
