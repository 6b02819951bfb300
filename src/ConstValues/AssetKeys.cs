/*
 * Holds the game's fixed string identifiers, grouped into static classes by what they name: keys
 * for saved values, tag strings, bundle names, bare asset names, folder-style resource paths and
 * popup paths. No class has methods or instance state, so other code reads these fields directly
 * and each value only works while it matches text stored or built elsewhere. Const fields are
 * fixed at compile time and copied into each caller. The many public static fields are ordinary
 * mutable strings, so reassigning one at runtime changes it for every later reader. Some paths end
 * in a slash, an underscore or a {0} placeholder and are only complete once more text is joined
 * on.
 */
using UnityEngine;
namespace ConstValues
{
    /// <summary>
    /// String keys for saved values, one per field, each distinct and each ending in _v1. Editing a
    /// value does not move any stored data. It only means entries written under the old text can no
    /// longer be reached through this field. The fields are static and not readonly, so assigning a
    /// new string at runtime redirects every later read and write that goes through the field.
    /// </summary>
    public class FileSave
    {
        /// <summary>
        /// The slot keys in this class share the 1fheroSlot001_ prefix and differ only in the text
        /// between that prefix and _v1. A new key therefore needs its own middle part, or it would
        /// address the same stored entry as an existing field.
        /// </summary>
        public static string _file_save_select_Hero_Key = "1fheroSlot001_v1";

        public static string _file_save_select_Hero_Dungeon_Hero_Key = "1fheroSlot001_HeroDungeon1_v1";

        public static string _file_save_select_DailyDungeon_TowerOfMarch_Hero_Key = "1fheroSlot001_DailyDungeon1_v1";

        public static string _file_save_select_DailyDungeon_DeathRoom_Hero_Key = "1fheroSlot001_DailyDungeonDeathRoom1_v1";

        public static string _file_save_select_DailyDungeon_Destroyer_Hero_Key= "1fheroSlot001_DailyDungeonDestroyer1_v1";

        public static string _file_save_select_SurvivalLeader_Hero_Key = "1fheroSlot001_survivalLea1der1_v1";

        public static string _file_save_select_SurvivalTeam_Hero_Key = "1fheroSlot001_survivalteam1_v1";

        public static string _file_save_select_GuildSurvivalTeam_Hero_Key = "1fheroSlot001_GuildSurvivalteam1_v1";

        public static string _file_save_pvp_select_Hero_Key = "1fheroSlot001_Pvp_v1";

        /// <summary>
        /// This key differs from _file_save_pvp_select_Hero_Key only in its first segment,
        /// tagheroSlot001 instead of 1fheroSlot001. The two therefore address separate entries even
        /// though the rest of the text is identical.
        /// </summary>
        public static string _file_save_pvp_Tag_select_Hero_Key = "tagheroSlot001_Pvp_v1";

        /// <summary>
        /// This key and the 1fPve keys after it have no heroSlot001 segment, so none of them can
        /// equal any of the slot keys above or below.
        /// </summary>
        public static string _file_save_first_play_survival = "1fherofirstplay_survival1_v1";

        public static string _file_save_PveLastStageIndex = "1fPveLastStagidx_v1";

        public static string _file_save_PveLastEliteStageIndex = "1fPveLastEliteStagidx_v1";

        public static string _file_save_PveFirstAreaEnter = "1fPveFirstAreaEnter_v1";

        public static string _file_save_PveNextAreaBtnEff = "1fPveNextAreaBtnEff_v1";

        public static string _file_save_PveEliteOpenEff = "1fPveEliteOpenEff_v1";

        public static string _file_save_HeroDungeonOpenEffect = "1fPveHeroDungeonOpenEffect_v1";

        /// <summary>
        /// The last two keys go back to the 1fheroSlot001_ prefix, so the same rule about a unique
        /// middle part applies to them.
        /// </summary>
        public static string _file_save_select_UnderDungeon_Hero_Key = "1fheroSlot001_UnderDungeon1_v1";

        public static string _file_save_select_guildBoss_Hero_Key = "1fheroSlot001_guildBoss1_v1";       
    }

   
    /// <summary>
    /// Tag strings. The first six fields are const, so they can appear as case labels in a switch
    /// and are compiled into callers. The last six are static fields that are read at runtime and
    /// cannot be used as case labels. Comparing strings with == is ordinal, so a tag matches only
    /// text with the same spelling and case.
    /// </summary>
    public class Tags {
       public const string _allie = "allie";
       public const string _enemy = "enemy";
       public const string _boxcol = "boxcol";
       /// <summary>
       /// Comparisons see the value, not the field name, so this field matches only the exact text
       /// controllKey, including the capital K.
       /// </summary>
       public const string _controlkey = "controllKey";
       public const string _tagFireSeed = "FireSeed";
       public const string _tagSummonSpawner = "summon_spawner";
       public static string _spawnpoint ="spawnpoint";
       public static string _mobspawn ="mobspawn";
       public static string _weapon ="weapon";
       public static string _unitsprite ="unitsprite";
       public static string _wall ="wall";
       public static string _tagProjectileHome = "projectile";
    }

    /// <summary>
    /// Bundle names, all const. Every value in this class is lowercase. Because the values are
    /// const, each calling assembly holds its own copy of the text, and changing a value takes
    /// effect in a caller only after that caller is recompiled. _unit and _ingame_common hold the
    /// same text, ingame_common, so they name one bundle and compare equal with ==.
    /// </summary>
    public class AssetBundleNames {
        /// <summary>
        /// 포션 번들
        /// </summary>
        public const string _ingame_potion = "ingame_potion";
        /// <summary>
        /// 인게임 공통
        /// </summary>
        public const string _ingame_common = "ingame_common";
        /// <summary>
        /// 인게임 이펙트 공통 ( NOT 사운드 )
        /// </summary>
        public const string _ingame_effect_common = "ingame_effect_common"; //무조건 소문자로만.
        /// <summary>
        /// PVP 공통
        /// </summary>
        public const string _pvp_common = "pvp_common";
        /// <summary>
        /// PVP 이펙트 공통
        /// </summary>
        public const string _pvp_effect_common = "pvp_effect_common";

        /// <summary>
        /// PVP 영웅팀
        /// </summary>
        public const string _pvp_team_moba = "pvp_team_moba";

        /// <summary>
        /// PVP 영웅팀
        /// </summary>
        public const string _pvp_team_domination = "pvp_team_domination";

        /// <summary>
        /// 유닛 번들
        /// </summary>
        public const string _unit = "ingame_common";

        /// <summary>
        /// Holds a prefix that ends in an underscore rather than a complete name. Joining it with a
        /// suffix gives a full name, so "hero_" + "01" gives "hero_01".
        /// </summary>
        public const string _hero_bundle_name = "hero_";

        /// <summary>
        /// 시나리오 이펙트 공통 ( NOT 사운드 )
        /// </summary>
        public const string _scenario_effect_common = "scenario_effect_common";

        /// <summary>
        /// 보스 이벤트 보스 컷씬 번들. Cutseen Bundle이라 의존성이 높아 따로 분리.
        /// </summary>
        public const string _join_boss = "join_boss";
    }



    //ingame_effect_common 번들 에셋들
    public class EffectCommon {
        /// <summary>
        /// Bare asset names with no folder part, unlike the slash-separated paths in ResName. All
        /// fields here are static and mutable rather than const. The first three share the eff_
        /// prefix, and the entries after them are individual names.
        /// </summary>
        public static string _eff_player = "eff_player";
        public static string _eff_monster = "eff_monster";
        public static string _eff_all = "eff_all";

        public static string _effHeroDead = "hero_dead";
        /// <summary>
        /// mon_dead and monster_dead are different strings, so _effMonDead and _effMonsterDead name
        /// two separate assets and cannot stand in for each other.
        /// </summary>
        public static string _effMonDead = "mon_dead";
        public static string _effMonsterDead = "monster_dead";
        public static string _effJumpStart = "jump_eff";
        public static string _effStarGrade = "star_grade";
        public static string _effMobaLevelUp = "levelup";
        public static string _effectRecoveryHP = "heal";
    }

    public class ScenarioEffect {
        /// <summary>
        /// The only field in this class is static rather than const, so it can be reassigned at
        /// runtime and cannot serve as a switch case label.
        /// </summary>
        public static string _effScenario = "scenario_eff";
    }

    //join_boss_common 번들 에셋
    public class AssetName {
        /// <summary>
        /// This value starts with an underscore, _join_boss, so it never equals
        /// AssetBundleNames._join_boss, which is join_boss. One is an asset name and the other is a
        /// bundle name, and they are not interchangeable.
        /// </summary>
        public static string _join_boss = "_join_boss";
        public static string _join_boss_effect = "join_boss_effect";// 조인보스 컷씬 이펙트
        /// <summary>
        /// The value puts start before boss, join_start_boss, so it cannot be produced by appending
        /// a suffix to _join_boss or _join_boss_effect.
        /// </summary>
        public static string _join_boss_start = "join_start_boss"; //컷씬 애니메이션
    }
    /// <summary>
    /// Mostly folder-style resource paths with no file extension, mixed with a few bare names and
    /// partial prefixes. All fields are static and mutable except the const block that starts at
    /// _detectionIconPath. Some fields come in pairs, where one holds a bare name and another holds
    /// that same name under a folder.
    /// </summary>
    public class ResName
    {
        /// <summary>
        /// Bare name with no folder, unlike the UI/ paths that follow it.
        /// </summary>
        public static string _battleCommonCamera = "battle_camera";
        /// <summary>
        /// The floating labels below form three groups, player, friendly and enemy. Each group has
        /// the same five kinds: normal, critical, dot, miss and resist. The path tells the groups
        /// apart. Player entries contain Player or player. Enemy entries start with Enemy_ or end
        /// in _enemy. Friendly entries have neither and end their miss and resist names with
        /// _party.
        /// </summary>
        public static string _player_Normal_Damage = "UI/Hud/Damage_Player_Normal";
        public static string _player_Crit_Damage = "UI/Hud/Damage_Player_Critical";
        public static string _player_Dot_Damage = "UI/Hud/Damage_Player_dot";
        public static string _player_Miss = "UI/Hud/miss_player";
        public static string _player_Resist = "UI/Hud/Resist_player";
        public static string _friendly_Normal_Damage = "UI/Hud/Damage_Normal";
        public static string _friendly_Crit_Damage = "UI/Hud/Damage_Critical";
        public static string _friendly_Dot_Damage = "UI/Hud/Damage_dot";
        public static string _friendly_Miss = "UI/Hud/miss_party";
        public static string _friendly_Resist = "UI/Hud/Resist_party";
        public static string _enemy_Normal_Damage = "UI/Hud/Enemy_Damage_Normal";
        public static string _enemy_Crit_Damage = "UI/Hud/Enemy_Damage_Critical";
        public static string _enemy_Dot_Damage = "UI/Hud/Enemy_Damage_dot";
        public static string _enemy_Miss = "UI/Hud/miss_enemy";
        public static string _enemy_Resist = "UI/Hud/Resist_enemy";
        /// <summary>
        /// The two recovery labels have no player, friendly or enemy variants. There is one path
        /// each, Heal_HP and Heal_MP.
        /// </summary>
        public static string _hpRecovery = "UI/Hud/Heal_HP";
        public static string _mpRecovery = "UI/Hud/Heal_MP";

        /// <summary>
        /// From here through _localDataStringUI the fields are const. They can be used in switch
        /// case labels and attribute arguments, and they are copied into callers at compile time.
        /// _detectionIconPath is _detectionIcon placed under UI/Battle/, so the bare name equals
        /// the last segment of the path.
        /// </summary>
        public const string _detectionIconPath = "UI/Battle/detection";
        public const string _detectionIcon = "detection";
        /// <summary>
        /// _resBuffTextPath is "UI/Battle/" + _resBuffText, which gives UI/Battle/BuffDebuff.
        /// Editing only one of the pair makes the bare name and the path stop agreeing.
        /// </summary>
        public const string _resBuffText = "BuffDebuff";
        public const string _resBuffTextPath = "UI/Battle/BuffDebuff";
        /// <summary>
        /// The eight spawner names are bare names with no folder, and each starts with
        /// MonsterSpawner_. They differ only in their suffix, so every mode uses its own field.
        /// </summary>
        public const string _resMonsterSpawner_HeroDungeon = "MonsterSpawner_HeroDungeon";
        /// <summary>
        /// Lookups use the value as written, MonsterSpawner_NoramlDungeon, not the spelling in the
        /// field name.
        /// </summary>
        public const string _resMonsterSpawner_NormalDungeon = "MonsterSpawner_NoramlDungeon";
        public const string _resMonsterSpawner_DeathRoom = "MonsterSpawner_DeathRoom";
        public const string _resMonsterSpawner_Destroyer = "MonsterSpawner_Destroyer";
        public const string _resMonsterSpawner_Survival = "MonsterSpawner_Survival";
        public const string _resMonsterSpawner_UnderDungeon = "MonsterSpawner_UnderDungeon";
        public const string _resMonsterSpawner_ArenaPlay = "MonsterSpawner_ArenaPlay";
        public const string _resMonsterSpawner_GuildBoss = "MonsterSpawner_GuildBoss";
        public const string _particlePointEffect = "UI/Effect/point_eff";
        public const string _particleFinalEffect = "UI/Effect/final_effect";
        /// <summary>
        /// Ends in a slash, so this is a folder prefix and not a full path. Appending a name
        /// completes it: this value + "x" gives UI/Effect/weather/x.
        /// </summary>
        public const string _weatherEffectPath = "UI/Effect/weather/";
        /// <summary>
        /// The only path in the class rooted at LocalData rather than UI or MapObjects. It is also
        /// the last const field, and the fields after it are static again.
        /// </summary>
        public const string _localDataStringUI = "LocalData/String_Ui";
        public static string _UISlateLockOpen = "UI/Effect/lock_open_eff";
        public static string _bubbuleCantDash = "UI/Hud/HUD_Bubble_stemina";
        public static string _bubbuleSkill = "UI/Hud/HUD_Bubble_Skill";
        public static string _bubbuleTooltip = "UI/Hud/HUD_Bubble_Tooltip";
        public static string _bubbuleEscort = "UI/Hud/HUD_escort_icon";
        public static string _bubbulePlyer ="UI/Hud/HUD_discriment_myself";



        public static string _bubbuleEnemy = "UI/Hud/HUD_discriment_enemy"; //점멸버블 적 버블
        public static string _comboAtk = "UI/Battle/Combo_Buff_Atk";
        public static string _comboDef = "UI/Battle/Combo_Buff_Def";
        public static string _comboSoundLabel = "UI/Battle/HitCombo";
        public static string _resHudMonsterUnitHpBar = "UI/Hud/HUD_SmallHPBar";
        public static string _resHudMasking = "UI/Hud/HUD_Masking";
        public static string _resHudUnitHpBar = "UI/Hud/HUD_UnitHPMPBar";
        public static string _resHudWellHpBar = "UI/Hud/HUD_WellHPBar";
        public static string _resHudTowerBar = "UI/Hud/HUD_TowerBar";
        public static string _resHudMinimapTowerHPBar = "UI/Hud/HUD_MinimapTowerHPBar";
        public static string _resHudMinimapDefenderHPBar = "UI/Hud/HUD_MinimapDefenderHPBar";
        public static string _resHudSimpleLabel = "UI/Hud/HUD_SimpleLabel";
        public static string _resHUDSkillcanclel = "UI/Hud/HUD_skillcancle";
        public static string _resCameraFilter = "UI/Camera/camera_filter";
        public static string _resPopDialogue = "UI/Dialogue/Dialogue";
        public static string _resPopDialogueThree = "UI/Dialogue/DialogueThreeQuestion";
        public static string _resPopDialogueItem = "UI/Dialogue/Dialogue_Item";
        public static string _resPopDialogueStoreItem = "UI/Dialogue/Dialogue_StoreItem";
        public static string _resPopmapSelect = "UI/PopUp/UI_Pop_Map_Select";
        public static string _resPopChapterChange = "UI/PopUp/UI_Pop_Chapter_Select";
        /// <summary>
        /// This path is under UI/Effect/, while the map-select fields next to it are under
        /// UI/PopUp/, so it is not the same kind of asset as its neighbours.
        /// </summary>
        public static string _resPopmapSelectNoti = "UI/Effect/select_stage_eff";
		public static string _resPopHeroCollectionConfirm = "UI/PopUp/UI_Pop_Collection_Confirm";
        public static string _resEnemy_unit_object = "UI/IconObjects/enemy_unit_object";
        public static string _resHero_unit_object = "UI/IconObjects/hero_unit_object";
        public static string _heroInfo = "UI/IconObjects/PVE_Hero_Info"; //pve 영웅정보창
        public static string _resUI_Pop_RuneInven = "UI/Crest/UI_Pop_Inven_Slate";
        public static string _resUI_Pop_SlateShop = "UI/Crest/UI_Pop_Slate_Shop";
        public static string _resUI_Pop_SlateShopSelect = "UI/Crest/UI_Pop_Slate_ShopSelect";
        public static string _resUI_Pop_SellConfirm = "UI/Crest/UI_Pop_Sell_Slate_Confirm";
        public static string _resUI_Pop_BuyConfirm = "UI/Crest/UI_Pop_Buy_Slate";
        public static string _resRewardGet_item_eff = "UI/IconObjects/RewardGet_item_eff";
        public static string _resItem_object = "UI/IconObjects/item_object";
        public static string _resItem_collection_object = "UI/IconObjects/Collection_Item_Object";
        public static string _resItemCombine_Success = "UI/PopUp/UI_Pop_ItemCombine_Success";
        public static string _skillControl = "UI/PopUp/UI_Pop_SkillControl";
        public static string _heroDetailInfo = "UI/HeroInfo/UI_Hero_DetailInfo";
        public static string _equipItemLevelUp = "UI/PopUp/EquipItemLevelUp_Renewal";
        public static string _equipItemCombine = "UI/PopUp/EquipItemCombine";
        public static string _resUI_Pop_Stage_Info = "UI/PopUp/UI_Pop_Stage_Info";
        public static string _resUI_Pop_Sweep = "UI/PopUp/UI_Pop_Sweep";
        public static string _resUI_Pop_Select_Hero = "UI/HeroSelect/UI_Pop_Select_Hero";
        public static string _resUI_RuneSave = "UI/Dialogue/Dialogue_RuneSave";
        public static string _resUI_Pop_EquipUp = "UI/PopUp/UI_Pop_Equip_up";
        public static string _resUI_Box_Get_Effect = "UI/Battle/box_get_eff";
        public static string _resUI_PopDialogue_Instance = "UI/Dialogue/Dialogue_MsgOnly";
        public static string _resUI_effect_slot_move = "UI/Effect/ui_effect_slot_move";
        public static string _resUI_effect_start_explore = "UI/Effect/ui_effect_start_explore";
        /// <summary>
        /// Folder prefix ending in a slash. Joining it with _resUI_UIPopPause gives
        /// UI/PopUp/UI_Pop_Pause, which is the same text as _resUI_pop_Pause, so both routes reach
        /// one resource.
        /// </summary>
        public static string _resUI_PopUp = "UI/PopUp/";
        /// <summary>
        /// Bare name with no folder. It is a complete path only after a prefix such as _resUI_PopUp
        /// is put in front of it.
        /// </summary>
        public static string _resUI_UIPopPause = "UI_Pop_Pause";
        public static string _resUI_popItemInfo = "UI/PopUp/UI_Pop_ItemInfo";
        public static string _resUI_popUnitInfo = "UI/PopUp/UI_Pop_UnitInfo";
        public static string _resUI_popSkillInfo = "UI/PopUp/UI_Pop_SkillInfo";
        public static string _resUI_pop_ItemGradeUp = "UI/PopUp/UI_Pop_Item_Grade_Up";
        public static string _resUI_pop_Pause = "UI/PopUp/UI_Pop_Pause";
        public static string _resUI_pop_labelMsg = "UI/Common/UILabelMsgBox";
        public static string _resPopInven = "UI/PopUp/UI_Pop_Inven";
        public static string _resPopSummonSelect = "UI/PopUp/UI_Pop_Summon_Select";
        public static string _resPopItemSelect = "UI/PopUp/UI_Pop_Package_Info";
        public static string _resPopHeroList = "UI/PopUp/UI_Pop_Hero_List";
        public static string _resPopPVPRankingLobby = "UI/Pvp/Lobby/UIPVP_lobby";
        public static string _resPopPVPWeeklyReward = "UI/Pvp/Lobby/UIPVP_Weekly_Reward";
        public static string _resPopPVPLegueReward = "UI/Pvp/Lobby/UIPVP_League_Reward";
        public static string _resFriendInvitePop = "UI/Pvp/FreeMatch/UI_Pop_Friend_Invite";
        public static string _resPVPEnterMatchingPop = "UI/Pvp/UIPVP_Dialogue_MsgOnly";
        public static string _resPVPMatchingWaitingPop = "UI/Pvp/UIPVP_Pop_MatchWaiting";
        public static string _resPVPMatchingReadyPop = "UI/Pvp/UIPVP_Pop_Matching_Ready";
        public static string _resPVPMatchingHeroSelectPop = "UI/Pvp/UIPVP_Matching_SelectHero";
        public static string _resPopMailList = "UI/MailBox/UI_Pop_Mailbox";
        public static string _resPopFriend = "UI/Friend/UI_Pop_Friend";
        public static string _resPopSimpleUserInfo = "UI/UserInfo/UI_Pop_UserInfo_Simple";
        public static string _resPopHeroInfo = "UI/HeroInfo/UIHeroInfoController";
        public static string _resSkillPointBuy = "UI/PopUp/UI_Pop_BuyCash";
        public static string _resGetItemPlace = "UI/PopUp/UI_Pop_GetPlaceItem_renew";
        public static string _resHeroDungeonBuy = "UI/PopUp/UI_Pop_Buy_HeroDungeon";
        public static string _reslabelStatus = "UI/HeroInfo/label_status";
        public static string _resPopPromotionUp = "UI/PopUp/UI_Pop_PromotionUP";
        public static string _resPopHeroEvloutionUp = "UI/PopUp/UI_Pop_HeroEvloution";
        public static string _resPopSoulStoneChange = "UI/PopUp/UI_Pop_PerfectStone";
        public static string _resPopHeroStarUpgrade = "UI/HeroGrade/UI_Hero_StarUp";
        public static string _resPopGradeNotice = "UI/PopUp/UI_Pop_GradeNotice"; //영웅 등급 올렸을시 팝업
        public static string _resPopWeaponSkin = "UI/WeaponLook/UI_Pop_WeaponLook"; //웨폰룩 셋팅창
        public static string _resPopWeaponSkinQuestion = "UI/WeaponLook/UI_Pop_Weapon_Summons_confirm"; //예고장
        public static string _resPopJewelEquipPop = "UI/Jewel/UI_Pop_Jewel"; //보석장착팝업
        public static string _resPopJewelUpgradePop = "UI/WeaponLook/UI_Pop_Jewel_Upgrade"; //보석 강화팝업
        public static string _resPopJewelRemovePop = "UI/WeaponLook/UI_Pop_Jewel_SlotReset"; //보석 슬롯 초기화
        public static string _resPopWeaponSkinSummonPop = "UI/WeaponLook/UI_Weapon_Summons"; //웨폰룩 소환창
        public static string _resPopSkinPop = "UI/Costume/UI_Hero_Costume"; //스킨팝업
        public static string _resPopWeaponSkinConfirmPop = "UI/Costume/UI_Pop_Weapon_StarUp";
        public static string _resPopWeaponSkinUpgradeSuccessPop = "UI/Costume/UI_Pop_Weapon_StarUp_Success";
        public static string _resPopHeroLevelUp = "UI/PopUp/UI_Pop_HeroLevelUp";
        public static string _resPopTeamLevelUp = "UI/PopUp/UI_Pop_Team_LevelUp"; //팀 레벨업팝업
        public static string _resPopTeamLevelUpSmall = "UI/PopUp/UI_Pop_Team_LevelUp_Small"; //팀 레벨업팝업 (작은 버전)
        public static string _resPopGearAwaken = "UI/PopUp/UI_Pop_GearSmeltRefinement_Renewal";//장비 각성팝업
        public static string _resPopPvpHeroSelect = "UI/Pvp/UIPvp_Pop_HeroSelect";
        public static string _resPopPvpMainLobby = "UI/Pvp/UIPvp_Pop_MainLobby";
        public static string _resPopPvpArenaMainLobby = "UI/Pvp/Arena/UIArena_Pop_MainLobby"; //아레나 로비
        /// <summary>
        /// This field and _resPopPvpArenaMainLobby carry the same note, but their paths differ:
        /// UIArena_lobby here and UIArena_Pop_MainLobby there.
        /// </summary>
        public static string _resPopPvpArenaLobby = "UI/Pvp/Arena/UIArena_lobby"; //아레나 로비
        public static string _resPopPvpTagHeroSelect = "UI/Pvp/TagMatch/UI_Pop_Tag_Select_Hero";
        public static string _resPopPvpTeamMatchModeSelect = "UI/Pvp/UIPvpTeamMatchModeSelect";
        public static string _resPopPvpTeamMatchMapSelect = "UI/Pvp/UIPvpTeamMatchMapSelect";
        public static string _resPopPvpWrankingReward = "UI/Pvp/Lobby/UI_Pop_Reward_Chart";
        public static string _resPopChallengeLobby = "UI/PVE/Challenge/UIChallenge_Lobby";
        public static string _resPopDailyDungeonLobby = "UI/PVE/DailyDungeon/UIDailyDungeon_Lobby";
        public static string _resPopTowerOfMarchStage = "UI/PVE/DailyDungeon/UIDailyDungeon_advance"; //유적
        public static string _resPopTowerOfMarchHeroSelect = "UI/HeroSelect/UI_Pop_TowerOfMarch_Select_Hero";
        public static string _resPopTowerOfMarchReward = "UI/PVE/DailyDungeon/UIDailyDungeon_Pop_advance_towerrewards";
        public static string _resPopRoomOfDeathHeroSelect = "UI/HeroSelect/UI_Pop_DeathRoom_Select_Hero";
        public static string _resPopDestroyerHeroSelect = "UI/HeroSelect/UI_Pop_Destroyer_Select_Hero";
        /// <summary>
        /// Folder prefix ending in a slash, completed by appending a name. _resDailyDungeonProperty
        /// is the full path UI/PVE/DailyDungeon/UI_Pop_DailyDungeonProperty, which equals this
        /// prefix + "UI_Pop_DailyDungeonProperty".
        /// </summary>
        public static string _resDailyModeThumbnailPos = "UI/PVE/DailyDungeon/"; //공통 경로
        public static string _resDailyDungeonProperty = "UI/PVE/DailyDungeon/UI_Pop_DailyDungeonProperty";
        public static string _resPopSurvivalLobby = "UI/PVE/Survival/UIPopSurvival_Lobby";
        public static string _resPopSurvivalLobbyMap = "UI/PVE/Survival/UISurvival_LobbyMap";
        /// <summary>
        /// Points into UI/PopUp/ rather than UI/PVE/Survival/, where the survival entries around it
        /// live.
        /// </summary>
        public static string _resPopSurvivalReward = "UI/PopUp/UI_Pop_Reward";
        public static string _resPopCommonRewardGet = "UI/PopUp/UI_Pop_RewardGet"; //보상리스트 아이템화 보상 을  공통 컴포넌트화
        public static string _resPopCommonRewardGetPackage = "UI/PopUp/UI_Pop_RewardGet_Package";
        public static string _resPopSurvivalAllClearEff = "UI/Effect/eff_all_clear"; //서바이벌 맵 올클 이팩트
        public static string _resPopSimpleHeroSelect = "UI/PVE/Survival/UIPopSurvival_HeroSelcet"; //서바이벌 심플 영웅 셀렉트
        public static string _resPopSimpleSurvivalReset = "UI/Dialogue/SurvivalResetMsg";
        public static string _resPopSurvivalSweep = "UI/PVE/Survival/UI_Pop_BattlePass";
        public static string _resPopScenarioMap = "UI/Scenario/UIScenarioMap";
        /// <summary>
        /// Ends in an underscore, so it is a prefix. Appending a suffix such as "1" gives
        /// UI/Scenario/Scenario_Chapter_1.
        /// </summary>
        public static string _resScenarioChapter = "UI/Scenario/Scenario_Chapter_";
        public static string _resPopHeroSummon = "UI/PopUp/UI_Hero_Summons";
        public static string _resPopHeroDungeonLobby = "UI/HeroBook/UI_Pop_HeroDungeon_Lobby";
        public static string _resPopHeroBookLobby = "UI/HeroBook/UI_Pop_HeroBook_Lobby";
        public static string _resPopHeroStageShortCutStgageInfo = "UI/PVE/HeroStage/UIPopHeroStageInfo";
        public static string _resPopHeroStageShortCutHeroSelect = "UI/HeroSelect/UI_Pop_HeroDungeon_Select_Hero";
        public static string _resPopPieceInven = "UI/PopUp/UI_Pop_Inven_Piece";
        public static string _resPopPVPPause = "UI/Pvp/PVPBattlePause";
        public static string _resPopHelp = "UI/PopUp/UI_Pop_Help";
        /// <summary>
        /// Composite format string with one {0} placeholder. string.Format(_resHeroFaceAniStr, 7)
        /// gives UI/Hero_face_ani/hero_face_ani_7. Used without formatting, it leaves the literal
        /// {0} in the path.
        /// </summary>
        public static string _resHeroFaceAniStr = "UI/Hero_face_ani/hero_face_ani_{0}";
        public static string _scenarioDialogueBox = "UI/Scenario/ScenarioDialogue";
        public static string _resPopLibrary = "UI/Scenario/UI_Pop_Library";
        public static string _tutorialDialogueBox = "UI/Tutorial/UI_Pop_Tutorials";
        public static string _resPopQuestEtc ="UI/Quest/UI_Pop_QuestEtc";
        public static string _resPopQuestDaily = "UI/Quest/UI_Pop_QuestDaily";
        public static string _resPopQuestComplete = "UI/Quest/UI_Pop_QuestComplete";
        public static string _resPopQuestPointComplete = "UI/Quest/UI_Pop_QuestPointComplete";
        public static string _resPopAreaRewardPop = "UI/PopUp/UI_Pop_AreaReward";
        public static string _resPopHeroBookDetail = "UI/HeroBook/UI_Pop_HeroBookDetail";
        public static string _resPopHeroDungeonDetail = "UI/HeroBook/UI_Pop_HeroBookHeroInfo";
        public static string _resPopHeroBookPreview = "UI/HeroBook/UI_Pop_HeroBook_Preview";
        public static string _resPopHeroCollection = "UI/PopUp/UI_Pop_collection";
        public static string _resPopLeaderSkillInfo = "UI/HeroInfo/UI_Pop_HeroInfo_LeaderSkill";
        public static string _resPopRoleElementInfo = "UI/HeroInfo/UI_Pop_HeroInfo_Property";
        public static string _resPopGameOption = "UI/UserInfo/UI_Pop_GameOption";
        public static string _resPopVIP = "UI/UserInfo/UI_Pop_Vip";
        public static string _resPopStore = "UI/Shop/UI_Pop_Shop";
        public static string _resPopStorePackageItemShop = "UI/Shop/UI_Pop_PackageItem_Shop";
        public static string _resPopStorePackageItemNormal = "UI/Shop/UI_Pop_PackageItem_Normal";
        public static string _resPopGoldCharge = "UI/GoldShop/UI_Pop_Gold_Shop";
        public static string _resPopGoldChargeResult = "UI/GoldShop/UI_Pop_Gold_Shop_Result"; //이벤트 골드샵
        /// <summary>
        /// Not a path but a lowercase bundle-style name, uibattle, placed among the resource paths
        /// of this class.
        /// </summary>
        public static string _bundle_Uibattle = "uibattle";
        public static string _resPopBattleStatsForPVE = "UI/PopUp/UI_Pop_BattleStats_ForPVEAndArena";
        public static string _resPopBattleStatsForPVP = "UI/PopUp/UI_Pop_BattleStats_ForPVP";
        public static string _resPopMonthSubscription = "UI/UserInfo/UI_Pop_MonthSubscription";
        public static string _resPopStminaCharge = "UI/Dialogue/UI_Pop_BuySP";
        public static string _resPopEvent = "UI/UI_Event/UI_Pop_Event"; //이벤트 팝업
        public static string _resPopEventSmall = "UI/UI_Event/UI_Pop_Event_Small"; //이벤트 팝업(작은 버전)
        public static string _resPopEventDailyReward = "UI/UI_Event/UI_Pop_Event_DailyReward"; //출석보상팝업
        public static string _resPopEventList = "UI/UI_Event/DailyReward_List"; //출석리스트
        public static string _resPopEventDailyReward_Confirm = "UI/UI_Event/UI_Pop_DailyReward_Confirm"; //출첵 리워드 컨펌팝업
        public static string _resPopEventDailyReward_Buy = "UI/UI_Event/UI_Pop_DailyReward_Buy"; //일반구매 컨펌팝업  //돈없을때 상점떠우기
        public static string _resPopEventEnergy = "UI/UI_Event/UI_Pop_Event_Energy";//에너지 팝업
        public static string _resPopEventLevel = "UI/UI_Event/UI_Pop_Event_Level";//레벨팝업
        public static string _resPopEventTime = "UI/UI_Event/UI_Pop_Event_Time";//소진이벤트
        public static string _resPopEventBP = "UI/UI_Event/UI_Pop_Event_BP"; //이벤트 팝업(배틀패스)
        public static string _resPopEventPackege = "UI/UI_Event/UI_Pop_Evnet_Level_Packege";
        public static string _resPopEventLogin = "UI/UI_Event/UI_Pop_Event_Login";
        public static string _resPopEventFestival = "UI/UI_Event/UI_Pop_Event_Festival";
        public static string _resPopEventBouns = "UI/UI_Event/UI_Pop_Event_Bouns";
        public static string _resPopFinalReward = "UI/UI_Event/UI_Pop_Final_Reward";
        public static string _resPopLuckyGemVip = "UI/UI_Event/UI_Pop_LuckyGem_Vip";
        public static string _resPopLuckyGemGet = "UI/UI_Event/UI_Pop_Event_LuckyGem_Get";
        public static string _resTexDownLoaderLoading = "UI/Notice/Loading"; //다운로딩 로딩바
        public static string _resNoticeTitleObject = "UI/Notice/TitleNoticeObject";
        public static string _resPopUnderDungeon = "UI/Underground/UI_Pop_UnderDungeon";
        public static string _resPopBuyImmediate = "UI/Underground/UI_Pop_BuyImmediate";
        public static string _resPopHeroStage = "UI/HeroBook/UI_Pop_HeroDungeon";
        public static string _resPVPLobbyObject = "UI/Pvp/PvpMainObject/UIPvp_MainObject"; //pvp 홈 조각 오브제 배경 리소스
        public static string _resPVPJoinPlayerObject = "UI/IconObjects/UIPVP_Matching_Hero_Object_Renewal"; //pvp 참가했을때 보여주는 오브젝트
        public static string _resPackageUsePop = "UI/PopUp/UI_Pop_Package_Use";
        public static string _resPopJewelConfirm = "UI/Jewel/UI_Pop_Jewel_Confirm";
        public static string _resPopTODSweep = "UI/PVE/DailyDungeon/UIDailyDungeon_Pop_advance_sweep";
        public static string _resStampModel = "UI/Pvp/Common/Stamp_Model";
        public static string _resFreeHeroExperienceModel = "UI/UI_Event/UI_Element_Event_HeroExperience";
        public static string _resPVPLobbyRewardPop = "UI/Pvp/UIPVP_Season_Reward";
        /// <summary>
        /// Rooted at MapObjects rather than UI, unlike the paths just above it.
        /// </summary>
        public static string _resStageIcon = "MapObjects/Stage_Icon";
          
    }

    //팝업 이름
    public class PopsNames
    {
        /// <summary>
        /// More popup paths, all static and mutable. One field name, _heroDetailInfo, exists both
        /// here and in ResName with different text: UI/PopUp/UI_Pop_HeroDetail here and
        /// UI/HeroInfo/UI_Hero_DetailInfo there. The class qualifier decides which one is meant.
        /// _pieceItemPlace is UI/PopUp/UI_Pop_GetPlaceItem, while ResName._resGetItemPlace adds
        /// _renew, so those two are separate paths.
        /// </summary>
        public static string _pieceItemPlace = "UI/PopUp/UI_Pop_GetPlaceItem";
        public static string _gearControllor = "UI/PopUp/UI_Pop_GearControllor";
        public static string _heroDetailInfo = "UI/PopUp/UI_Pop_HeroDetail";
        public static string _slateDeletePop = "UI/Crest/Pop_DeleteSlate";
        public static string _slateSlateOpenPop = "UI/Crest/PopSlateOpen";
        public static string _slateCrestPop = "UI/Crest/UI_Pop_Slate_Fit";
        public static string _simpleSlateCrestPop = "UI/Crest/UI_Pop_Slate_Select";
        public static string _heroStampPop = "UI/Pvp/UIPVP_Hero_Stamp";
        public static string _freeHeroBuyPopup = "UI/UI_Event/UI_Pop_Event_HeroExperience";
        public static string _newSeasonPop = "UI/Pvp/UIPVP_Season_Open";
        public static string _cantGainPointPop ="UI/Dialogue/Dialogue_PVPGainCoinFullInfo";
        public static string _seasonRewardPop = "UI/Pvp/UIPVP_RankingReward";
        public static string _seasonRankingLobbyPop = "UI/Pvp/UIPVP_Ranking";
        public static string _seasonBeforRankinPop = "UI/Pvp/UIPVP_RankingSeason";
        public static string _seasonResultTierUpDownNotice = "UI/Pvp/Moba/UIPvp_League_Promotion";
        public static string _skillUpgradeConfirm = "UI/PopUp/UI_Pop_SkillUp_Confirm";
        public static string _choiceBoxUseConfirm = "UI/PopUp/UI_Pop_Package_confirm";
        public static string _jewelSynthesisPop = "UI/Jewel/UI_Pop_Uprade_Renewal";
        public static string _screenNoticePop = "UI/Chat/UI_Pop_ScreenNotice";
        public static string _weaponPieceShopPop = "UI/Costume/UI_Pop_WeaponPieceShop";

        /// <summary>
        /// The two notice popups share the UI/Notice/UI_Pop_Notice_ folder and prefix and differ
        /// only in the final word, Title or Event.
        /// </summary>
        public static string _noticeTitleTypePop = "UI/Notice/UI_Pop_Notice_Title";
        public static string _noticeLobbyTypePop = "UI/Notice/UI_Pop_Notice_Event";

        public static string _channelListPop = "UI/GameChannel/UI_Pop_Server_List"; //채널 리스트
        public static string _nickNamePop = "UI/GameChannel/UIPopCreateNickName"; //닉네임 팝업.(닉네임 통합 팝업)
        public static string _revivalPop = "UI/PopUp/UI_Pop_BattleRevival"; //전투 부활팝업
        public static string _revivalPopTutorial = "UI/Tutorial/UI_Pop_BattleRevival_Tutorial"; //튜토리얼 용.

        /// <summary>
        /// The four gacha entries share one folder. _gachePop and _gachaDropInfo differ only by the
        /// _PerInfo suffix on UI_Pop_Gacha_Shop, and _summmonPop is the shorter UI_Pop_Gacha.
        /// </summary>
        public static string _gachePop = "UI/SummmonShop/UI_Pop_Gacha_Shop";
        public static string _summmonPop = "UI/SummmonShop/UI_Pop_Gacha";
        public static string _gachaEventPop = "UI/SummmonShop/UI_Pop_Gacha_Event";
        public static string _gachaDropInfo = "UI/SummmonShop/UI_Pop_Gacha_Shop_PerInfo";
    }
}
