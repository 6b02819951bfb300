/// <summary>
/// Plain integer enumerations shared across the game: data-table IDs, targeting, teams, reset
/// timers, UI menus and popups, unit names, animations, states, conditions, sorting and weekdays.
/// Many end in a max member one past the last real value, so it can size arrays or bound loops; for
/// eTableDataName that is 165, for tables 0 to 164. Several types add alias members after max that
/// reuse earlier values, and eUnitName and eUnitStateType mark ranges with start and end members.
/// eUnitCondition alone is laid out as bit flags. Where members take implicit values, their order
/// decides their numbers, so inserting one renumbers every later member.
/// </summary>
public enum eTableDataName
{
	Hero_A_Skill_Base = 0,
	Hero_P_Skill_Base = 1,
	Monster_A_Skill_Base = 2,
	Buff_Base = 3,
	Daily_Base = 4,
	Daily_Enemy = 5,
	Daily_MonsterGroup = 6,
	Hero_Projectile_Base = 7,
	Hero_Base_Stats = 8,
	Hero_StarGrade_Base = 9,
	Hero_Grade_Promotion = 10,
	Hero_Teammatch_Stats = 11,
	Stage_Area_Base = 12,
	Stage_Base_Info = 13,
	Stage_Enemy = 14,
	Stage_MonsterGroup = 15,
	Monster_Base_Stats = 16,
	Item_Gear_Base_Table = 17,
	Item_Etc_Material_Table = 18,
	Hero_Exp_Info = 19,
	Team_Exp_Info = 20,
	Sound_Table = 21,
	Hero_Ai_Table = 22,
	Monster_Ai_Table = 23,
	Boss_Ai_Table = 24,
	Hero_Star_Grade_Promtion = 25,
	Pvp_Base = 26,
	Hero_Position = 27,
	Item_Gear_LevelUp_Stats = 28,
	Item_Acc_Slot_OpenLevel = 29,
	Item_Acc_LevelUp_Stats = 30,
	Hero_SkillUp_Cost = 31,
	Underdungeon_Time_Initialize = 32,
	Stage_Reward = 33,
	Balance_Table = 34,
	Hero_Combo = 35,
	Pvp_BestHeroMatch_SkillInfo = 36,
	Hero_WaveClear_Text_Range = 37,
	Hero_Stats_Formula = 38,
	Vip_Table = 39,
	TeamLevel_Open_Contents = 40,
	String_Ui = 41,
	Field_Object_Table = 42,
	Hero_Synastry = 43,
	Communi_Panel = 44,
	Hero_Dash = 45,
	Network_Error = 46,
	Scenario_Event_Main = 47,
	Scenario_Event_Sub = 48,
	Scenario_Bases = 49,
	Scenario_Library_Main_List = 50,
	Scenario_Library_Sub_List = 51,
	Scenario_Stage_Info = 52,
	Escort_Npc = 53,
	Pvp_MapInfo = 54,
	Option_Table = 55,
	Pvp_TagMatch_Rule = 56,
	Pvp_TeamMatch_Rule = 57,
	Pvp_TeamMatch_Skillup = 58,
	Pvp_TeamMatch_Abilityup = 59,
	Hero_Formation = 60,
	Action_Type = 61,
	Summon_Info = 62,
	Resource_Table = 63,
	Hero_Dungeon_Enemy = 64,
	Hero_Dungeon_GetType = 65,
	Attack_Target_Ai = 66,
	Item_Buildup_Table = 67,
	Hero_Explains = 68,
	Item_Gear_Weapon_Material_Table = 69,
	Slate_Table = 70,
	Slate_Slot_Base_Table = 71,
	Crest_Base_Table = 72,
	Daily_Base_Reward = 73,
	Pvp_DeathMatch_Rule = 74,
	Pvp_BestHeroMatch_Rule = 75,
	Pvp_WRanking_Reward = 76,
	Survival_Stage_Info = 77,
	Survival_NewRecord_Reward = 78,
	Survival_Progress_Reward = 79,
	Story_Hero_Table = 80,
	Quest_Clear_Type = 81,
	Quest_Base = 82,
	Quest_Point_Reward = 83,
	Hero_PVP_Arrive_Table = 84,
	Mail_Type_Info = 85,
	Friends_Info = 86,
	Loding_Table = 87,
	Combatpw_Compare_Table = 88,
	Tutorial_Base = 89,
	Tutorial_Event = 90,
	Tutorial_Need_Item = 91,
	Shop_Base_Info = 92,
	Renewal_Cost = 93,
	Filter_Table = 94,
	HeroBookBuff = 95,
	Cumulative_SellItem_Price = 96,
	Weapon_Skin_Table = 97,
	Weapon_Skin_Upgrade_Cost = 98,
	Weapon_Skin_Buff = 99,
	Jewel_Base_Table = 100,
	Jewel_Slot_Base = 101,
	MonthConnect_Table = 102,
	Event_File = 103,
	Gacha_Slot_Base = 104,
	Gacha_Base_Table = 105,
	Gacha_Event_Table = 106,
	Daily_Destroyer_GoldReward = 107,
	Daily_Destroyer_RewardPlus = 108,
	Gacha_Event_Base = 109,
	Alarm_Event = 110,
	Attack_Power_Reward = 111,
	Event_Complete_Reward = 112,
	Event_Price_Table = 113,
	Give_Free_Energy = 114,
	Festival_Event_Table = 115,
	CumulLogin_Table = 116,
	CumulConnect_Table = 117,
	Connect_Time_Reward = 118,
	Item_Package_List = 119,
	BestPVP_Reward = 120,
	Chat_Notice_Table = 121,
	Reset_Time_Table = 122,
	Underdungeon_Base = 123,
	Underdungeon_Cleanup_Reward = 124,
	Underdungeon_Clear_Reward = 125,
	Underdungeon_Enemy = 126,
	Underdungeon_MonsterGroup = 127,
	Hero_Dungeon_Base = 128,
	Stage_Reward_Item = 129,
	Help_Text_Table = 130,
	Item_Box_Table = 131,
	Gacha_Item_Result_Effect = 132,
	Guild_Base = 133,
	Guild_Contribution_Reward = 134,
	Guild_Give_Item = 135,
	Guild_Member_Position = 136,
	Guild_Position_Bonus = 137,
	Guild_Rules = 138,
	Guild_Bouns_Payment_Item = 139,
	Guild_Buff = 140,
	Guild_Emblem = 141,
	Guild_Diary = 142,
	Guild_Boss_Table = 143,
	Guild_Boss_Enemy = 144,
	Guild_Boss_MonsterGroup = 145,
	Guild_Survival_MapInfo = 146,
	Guild_Survival_Ranking_Reward = 147,
	Guild_banquet = 148,
	PVP_Hero_Stamp = 149,
	Guild_Boss_Clear_Reward = 150,
	Guild_Boss_Ranking_Reward = 151,
	Guild_All_Clear_Reward = 152,
	Daily_Destroyer_HP_Inc = 153,
	GuildLevel_Open_Contents = 154,
	Guild_Boss_Grade = 155,
	Guild_Boss_Reinforce_Hero = 156,
	Pvp_League_Season_Reward = 157,
	Pvp_League_Promotion = 158,
	Leader_Skill_Table = 159,
	Leader_Skill_Target_Type = 160,
	Element_Formula = 161,
	Equip_Awaken_Table = 162,
	Daily_Select_Table = 163,
	Monthly_Goods_Table = 164,
	
	/// <summary>
	/// max is 165, one past Monthly_Goods_Table at 164. Because every table is pinned to an
	/// explicit value, a new table needs the next number, 165, placed before max, which then moves
	/// to 166.
	/// </summary>
	max
}
/// <summary>
/// non is 0, all is 4 and max is 5.
/// </summary>
public enum eTarget
{
	non = 0,
	enemy,
	ally,
	me,
	all,
	max,
}
/// <summary>
/// There is no max member here; role_range at 5 is the last value.
/// </summary>
public enum eTargetCondition
{
	non = 0,
	near,
	low_hp,
	high_hp,
	death,
	role_range,
}
/// <summary>
/// melee is 1, range 2 and max 3.
/// </summary>
public enum eTargetRangeType
{
	non = 0,
	melee,
	range,

	max,
}
/// <summary>
/// Slots are 1-based: slot_1 is 1 through slot_3 at 3. An array indexed directly by slot value
/// therefore needs max (4) entries, with index 0 left for none.
/// </summary>
public enum eTeamSlotName
{
	none = 0, // 팀에 할당하지 않음.
	slot_1 = 1,
	slot_2,
	slot_3,

	max,
}
/// <summary>
/// non sits at -1, below home at 0, so a default-initialized field reads as home, not non.
/// </summary>
public enum eTeamType
{
	non = -1,

	home = 0,
	away,
	both,
	max,
	/// <summary>
	/// These aliases come after max and carry explicit values, so max stays 3. home, eTeamType_One,
	/// MyTeam and Blue are all 0; away, YourTeam and Red are all 1. ToString on 0 or 1 may return
	/// any name sharing that value. A member added after Red without a value would get 2 and
	/// collide with both.
	/// </summary>
	eTeamType_One = home,
	MyTeam = home,
	YourTeam = away,
	Blue = home,
	Red = away,
}
/// <summary>
/// Values run 1 to 14 with no member at 0, so default(eTimeType) is an unnamed value and
/// Enum.IsDefined returns false for it.
/// </summary>
public enum eTimeType
{
	EnergyGift_ResetTime = 1,
	Daily_Quest_ResetTime = 2,
	Deathmatch_ResetTime = 3,
	Teammatch_ResetTime = 4,
	Tagmatch_ResetTime = 5,
	Herodungeon_ResetTime = 6,
	Dailydungeon_ResetTime = 7,
	Arena_ResetTime = 8,
	Suvival_ResetTime = 9,
	GachaFreeNum_ResetTime = 10,
	VIP_ResetTime = 11,
	Shop_Refresh_ResetTime = 12,
	Event_ResetTime = 13,
	RecommendTime = 14,
}
/// <summary>
/// MainLobby, PopupMenu and NonResources are pinned to 0 to 2. From Battle at 3 the values run on
/// implicitly up to GuildLobby at 12.
/// </summary>
public enum eTopMenuStyle
{
	MainLobby = 0,//메인로비 메뉴
	PopupMenu = 1,//팝업메뉴
	NonResources = 2,//상단자원바 X
	Battle,
	NonChange,//상단전환메뉴X(상점,업적,경험치,도전,탈출등)
	GachaShop,
	ContentsPoint,
	NonHelpInfo,//정보,도움말 바제외
	NonBackButton,//뒤로가기버튼제외
	GuildPopupMenu,
	GachaSummon,
	BackButtonOnly,
	GuildLobby,
	/// <summary>
	/// Shop is pinned to 14, leaving 13 unnamed; VipInfo through League_Free follow as 15 to 18.
	/// Inserting a member above Shop can push GuildLobby onto 14, so that it equals Shop.
	/// </summary>
	Shop = 14,
	VipInfo,
	BackWithContentInfoOnlyStyle,
	ContentsPointWtihDisableMoveContet,
	League_Free,
}
/// <summary>
/// non is 0, arc is 9 and max is 10.
/// </summary>
public enum eTrajectoryType
{
	non = 0,
	line,
	angle,
	boomerang,
	ground_follow,
	trace,
	landing_pos,
	landing_near_target,
	target,
	arc,
	
	max,
}
/// <summary>
/// ExpInfo, PieceInfo and SurvivalInfo are 0 to 2, so max is 3.
/// </summary>
public enum eUIPartType
{
	ExpInfo = 0,
	PieceInfo,
	SurvivalInfo,
	max,
};
/// <summary>
/// Every member after none is implicit: Explore is 1, PVEPause is 68 and max is 69. Inserting or
/// removing a member renumbers everything after it, including any value that has been stored or
/// compared as an int.
/// </summary>
public enum eUIPopUpContent
{
	none = 0,

	Explore,
	StageInfo,
	StageHeroSelect,
	HeroList,
	HeroInfo,
	EquipUp,
	HeroLevelUp,
	HeroPromotionUp,
	HeroEvloution,
	PVPHeroHall,
	PVPArena,
	PvpHeroSelect,
	Inven,
	SweepItem,
	PieceInven,
	PVPTeamMatchModeSelect,
	PVPTeamMatchMapSelect,
	PVPTag,
	PVPDeathMatch,
	PVPPause,
	DevServerSelect,
	DailyDungeon,
	DailyDungeonTowerOfMarchStageSelect,
	DailyDungeonTowerOfMarchHeroSelect,
	DailyDungeonRoomOfDeathHeroSelect,
	DailyDungeonDestroyerHeroSelect,
	HeroDungeonBookLobby,
	HeroDungeonLobby,
	SlateCrest,
	PVPRankingLobby,
	Survival,
	Library,
	QuestEtc,
	QuestDaily,
	GameOption,
	VIP,
	Pakege,
	Gacha,
	Event,
	EventSmall,
	EventEnergy,
	EventLevel,
	EventTime,
	EventBP,
	EvnetLevel_Packege,
	EventLogin,
	EventFestival,
	EventBouns,
	DailyReward,
	DailyReward_List,
	DailyReward_Buy,
	DailyReward_Confirm,
	NoticePopTypeTitle,
	NoticePopTypeLobby,
	UnderDungeon,
	GuildCreate,
	GuildDevelopment,
	GuildManagement,
	GuildEventBanquet,
	GuildEventJoin,
	GuildEventPosition,
	GuildBnous,
	GuildTemple,
	GuildSurvival,
	GuildBoss,
	GuildArena,
	ChallengeMain,
	PVEPause,
	max
}
/// <summary>
/// All values are implicit from none at 0: start is 1 and max is 68.
/// </summary>
public enum eUnitAnimation
{
	none = 0,

	start,
	standing,
	run,
	runtostop,
	jump_ing,
	jump_start,
	jump_attack,
	roll,
	finish_ing,
	finish_start,
	hit,
	hit2,
	hit3,
	falling,
	down_ing,
	stun_ing,
	attack,
	attack01,
	attack02,
	attack03,
	attack04,
	skill01,
	skill02,
	skill03,
	skill04,
	skill05,
	skill06,
	skill07,
	skill08,
	skill09,
	skill01_start,
	skill01_ing,
	skill01_end,
	skill02_start,
	skill02_ing,
	skill02_end,
	skill03_start,
	skill03_ing,
	skill03_end,
	skill04_start,
	skill04_ing,
	skill04_end,
	skill05_start,
	skill05_ing,
	skill05_end,
	jump_attack2,
	jump_attack2_start,
	jump_attack2_ing,
	jump_attack2_end,
	/// <summary>
	/// skill_max is an ordinary member at 50, with armor_break and later entries after it. It is
	/// therefore not an upper bound for the enum; max at 68 is.
	/// </summary>
	skill_max,
	armor_break,
	dash_start,
	dash_ing,
	dash_end,
	dead,
	dead_start,
	dead_ing,
	idle_01,
	idle_02,
	hit4,
	hit5,
	hit6,
	sc_hit1,
	sc_down,
	destroy,
	destroyed,
	jump_step,
	max,
}
/// <summary>
/// Collide is 1 and Through is 2; none at 0 is what a fresh field holds.
/// </summary>
public enum eUnitCollideThroughState
{
	none = 0,

	Collide,
	Through,
}
/// <summary>
/// Bit flags: each member from Normal to FixedOneDamage is a single power of two, from 1 up to
/// 262144, so states combine with | and are tested with &amp;. For example, Stealth | Silence is 2
/// | 16 = 18. The type has no Flags attribute, so ToString on a combination prints the number
/// rather than the names.
/// </summary>
public enum eUnitCondition
{
	/// <summary>
	/// Non and its alias none are 0. Because x &amp; Non is always 0 and HasFlag(Non) is always
	/// true, an empty set is found only by comparing for equality with Non.
	/// </summary>
	Non = 0,

	Normal = 1,
	Stealth = 2,
	Ghost = 4,
	Inverse = 8,
	Silence = 16,
	Blockade = 32,
	Enter_Forest = 64,
	Enter_Forest_Me = 128,
	Blind = 256,
	Fear = 512,
	PolyMorph = 1024,
	ImmuneInteraction = 2048,
	ImmuneHitMotion = 4096,
	ImmuneDebuff = 8192,
	ImmuneAttack_P = 16384,
	ImmuneAttack_M = 32768,
	FixedOneDamage_P = 65536,
	/// <summary>
	/// 65536 &lt;&lt; 1 is 131072, the bit between FixedOneDamage_P (65536) and FixedOneDamage
	/// (262144), so the powers of two run without a gap.
	/// </summary>
	FixedOneDamage_M = FixedOneDamage_P << 1,
	FixedOneDamage = 262144,
	none = Non,
}
/// <summary>
/// left is 1, right 2 and max 3; Non is an alias of none at 0.
/// </summary>
public enum eUnitDir
{
	none = 0,

	left,
	right,

	max,
	Non = none,
}
/// <summary>
/// The five elements run 1 to 5 and max is 6, so an array of length max can be indexed by element
/// value directly, with slot 0 for none.
/// </summary>
public enum eUnitElement
{
	none = 0,

	fire,
	water,
	tree,
	light,
	dark,

	max,
}
/// <summary>
/// All takes 0, so a default value means All rather than UnKnown at 3.
/// </summary>
public enum eUnitGender
{
	All = 0,
	Type_Woman,
	Type_Man,
	UnKnown,
	max,
}
/// <summary>
/// Values are grouped into explicit ranges with gaps between them: heroes 1 to 36, wall 98,
/// monsters 100 to 231, bosses 300 to 329 and 400 to 443, then further groups from 700 up to 10004.
/// Many members share a value with a range marker, so ToString on such a value may return either
/// name.
/// </summary>
public enum eUnitName
{
	none = -1,

	/// <summary>
	/// Hero values lie strictly between player_min (0) and player_max (37). A hero test needs both
	/// comparisons to be strict, since 0 is also PC_Default and 37 is also Max, end and event_char.
	/// </summary>
	player_min = 0,
	jordy = 1,
	deus = 2,
	inferno = 3,
	silvia = 4,
	dober = 5,
	yuina = 6,
	machina = 7,
	maron = 8,
	krocis = 9,
	shilei = 10,
	cha = 11,
	teresa = 12,
	hilda = 13,
	sophia = 14,
	bunnys = 15,
	saint = 16,
	deathter = 17,
	zarethan = 18,
	lahil = 19,
	lindegar = 20,
	seiko = 21,
	glorys = 22,
	pheres = 23,
	minerva = 24,
	luca = 25,
	bell = 26,
	ysilla = 27,
	emeth = 28,
	mioru = 29,
	volak = 30,
	lekion = 31,
	emit = 32,
	sepie = 33,
	zinhea = 34,
	mysty = 35,
	fox = 36,
	player_max = 37,

	wall = 98,
	
	/// <summary>
	/// monster_start equals mad_rabbitwarrior (100) and monster_end equals darksoulogre (231). The
	/// monster range is therefore inclusive at both ends: monster_start &lt;= v &lt;= monster_end.
	/// </summary>
	monster_start = 100,
	mad_rabbitwarrior = 100,
	mad_resywarrior = 101,
	giant_rabbitwarrior = 102,
	yamanta_goblinnight = 103,
	black_goblinnight = 104,
	redeye_frog = 105,
	drosera = 106,
	green_drosera = 107,
	barbarian_ogre = 108,
	red_ogre = 109,
	mad_rabbitarcher = 110,
	rabbitarcher = 111,
	yamanta_goblinarcher = 112,
	redspore = 113,
	darkspore = 114,
	orcwarrior = 115,
	orcberserker = 116,
	evil_monkeywarrior = 117,
	blueeye_frog = 118, // 아처
	ogre_hero = 119,
	green_ogre = 120,
	kobolds = 121,
	evil_monkeyarcher = 122,
	evil_monkeyshaman = 123,
	kobolds_murderer = 124,
	kobolds_redmurderer = 125,
	albatross = 126, // 아처
	albatrossking = 127,
	evil_eyeshaman = 128, // 샤만
	evil_eyekiller = 129,
	orcshooter = 130,
	agave_erkian = 131,
	darkslime = 132,
	orcload = 133,
	agave_kerdian = 134,
	orc_archer = 135, // 아처
	agave_flyshian = 136,
	agave_eshidian = 137,
	evil_eyeshielder = 138,
	werewolf_whitethief = 139,
	werewolf_redthief = 140,
	sapphire_albatross = 141, // 아처
	sapphire_albatrossking = 142, 
	evil_eyeredkiller = 143,
	winter_mage = 144,
	green_mage = 145,
	stone_mage = 146,
	deathnight = 147,
	immotal_deathnight = 148,
	kentauros_warrior = 149,
	kentauros_berserker = 150,
	falcon_warrior = 151,
	whitefalcon_warrior = 152,
	spikeslime = 153,
	greenslimeking = 154,
	hardbeetle_guardian = 155,
	hardbeetle_defender = 156,
	falcon_archer = 157, // 아처
	falcon_shooter = 158,
	harpy = 159,
	redharpy = 160,
	greenharpy = 161,
	harpyqueen = 162,
	falcon_assassin = 163,
	whitefalcon_assassin = 164,
	griffon = 165,
	darkgriffon = 166,
	revenant = 167,
	keyvenant = 168,
	kentauros_mage = 169,
	daybreaker = 170,
	skeleton_warrior = 171,
	immotal_warrior = 172,
	reidricnight = 173,
	illusion_warrior = 174,
	illusion_berserker = 175,
	boomber_beetle = 176,
	boomber_yellowbeetle = 177,
	boomber_greenbeetle = 178,
	injustice_champion = 179,
	injustice_fighter = 180,
	skeleton_archer = 181, // 아처
	reidricarcher = 182,
	deathload = 183,
	heartbreaker = 184,
	targetbreaker = 185,
	gargoyle = 186,
	redgargoyle = 187,
	greengargoyle = 188,
	spellbreaker = 189,
	illusion_mage = 190,
	illusion_canceler = 191,
	winter_mage_icewall = 192,
	rakiaura_scorpion = 193,
	machina_turret = 194,
	silvia_icewall = 195,
	mad_rabbitarcher_fix = 196,
	rabbitarcher_fix = 197,
	yamanta_goblinarcher_fix = 198,
	evil_eyeshaman_fix = 199,
	evil_eyekiller_fix = 200,
	saint_sheep = 201,
	richking_icewall = 202,

	mad_rabbitarcher_sp_1 = 203,
	mad_rabbitarcher_sp_2 = 204,
	mad_rabbitarcher_sp_3 = 205,
	falcon_archer_sp_1 = 206,
	falcon_archer_sp_2 = 207,
	falcon_archer_sp_3 = 208,
	reidricarcher_sp_1 = 209,
	reidricarcher_sp_2 = 210,
	reidricarcher_sp_3 = 211,
	mioru_root = 212,	// 미오루 비무장일때사용
	cactusrunner = 213,
	flowercactusrunner = 214,
	radscorpion = 215,
	lizardmanwarrior = 216,
	lizardmanthrower = 217,
	sandgolem = 218,
	sandgargoyle = 219,
	mummywarrior = 220,
	mummyarcher = 221,
	armabomber = 222,
	madrabbitboy = 223,
	madrabbitgirl = 224,
	madrabbitkid = 225,
	walkingflower = 226,
	darkhoodMagician = 227,
	darksoulrabbit = 228,
	darksoulwolf = 229,
	darksoulfalcon = 230,
	darksoulogre = 231,
	monster_end = 231,

	/// <summary>
	/// boss_start equals chatooth_1 (300) and boss_end equals gb_richking_3_Awakening (443). An
	/// inclusive check covers the 3xx entries and every gb_ entry from 400; values 330 to 399 in
	/// that span have no member.
	/// </summary>
	boss_start = 300,
	chatooth_1 = 300,
	chatooth_2 = 301,
	chatooth_3 = 302,
	rakiaura_1 = 303,
	rakiaura_2 = 304,
	rakiaura_3 = 305,
	raglooks_1 = 306,
	raglooks_2 = 307,
	raglooks_3 = 308,
	raglooks_4 = 309,
	vidar_1 = 310,
	vidar_2 = 311,
	vidar_3 = 312,
	ifrit_1 = 313,
	ifrit_2 = 314,
	ifrit_3 = 315,
	dark_knight1 = 316,
	gold_knight1 = 317,
	dark_knight2 = 318,
	golden_knight2 = 319,
	succubusqueen_1 = 320,
	succubusqueen_2 = 321,
	succubusqueen_3 = 322,
	richking_1 = 323,
	richking_2 = 324,
	richking_3 = 325,
	richking_1_tu = 326,
	richking_2_tu = 327,
	richking_3_tu = 328,
	dark_knight_tu = 329,
	
	gb_chatooth_1 = 400,
	gb_chatooth_2 = 401,
	gb_chatooth_3 = 402,
	gb_rakiaura_1 = 403,
	gb_rakiaura_2 = 404,
	gb_rakiaura_3 = 405,
	gb_raglooks_1 = 406,
	gb_raglooks_2 = 407,
	gb_raglooks_3 = 408,
	gb_raglooks_4 = 409,
	gb_vidar_1 = 410,
	gb_vidar_2 = 411,
	gb_vidar_3 = 412,
	gb_ifrit_1 = 413,
	gb_ifrit_2 = 414,
	gb_ifrit_3 = 415,
	gb_succubusqueen_1 = 416,
	gb_succubusqueen_2 = 417,
	gb_succubusqueen_3 = 418,
	gb_richking_1 = 419,
	gb_richking_2 = 420,
	gb_richking_3 = 421,

	gb_chatooth_1_Awakening = 422,
	gb_chatooth_2_Awakening = 423,
	gb_chatooth_3_Awakening = 424,
	gb_rakiaura_1_Awakening = 425,
	gb_rakiaura_2_Awakening = 426,
	gb_rakiaura_3_Awakening = 427,
	gb_raglooks_1_Awakening = 428,
	gb_raglooks_2_Awakening = 429,
	gb_raglooks_3_Awakening = 430,
	gb_raglooks_4_Awakening = 431,
	gb_vidar_1_Awakening = 432,
	gb_vidar_2_Awakening = 433,
	gb_vidar_3_Awakening = 434,
	gb_ifrit_1_Awakening = 435,
	gb_ifrit_2_Awakening = 436,
	gb_ifrit_3_Awakening = 437,
	gb_succubusqueen_1_Awakening = 438,
	gb_succubusqueen_2_Awakening = 439,
	gb_succubusqueen_3_Awakening = 440,
	gb_richking_1_Awakening = 441,
	gb_richking_2_Awakening = 442,
	gb_richking_3_Awakening = 443,

	boss_end = 443,

	/// <summary>
	/// This member and every later one from 700 upward lie above boss_end and outside all start/end
	/// ranges.
	/// </summary>
	disturb_ground_fire = 700,
	disturb_ground_thorn = 701,
	disturb_ground_thorn_2 = 702,
	disturb_ground_thorn_3 = 703,
	disturb_ground_thorn_4 = 704,

	disturb_trap_fire_1 = 710,
	disturb_trap_fire_2 = 711,
	disturb_trap_fire_3 = 712,
	disturb_trap_poison_1 = 713,
	disturb_trap_poison_2 = 714,
	disturb_trap_poison_3 = 715,
	disturb_trap_ice_1 = 720,
	disturb_trap_ice_2 = 721,
	disturb_trap_ice_3 = 722,

	monster_ball_rock_1 = 730,
	monster_ball_rock_2 = 731,
	monster_ball_rock_3 = 732,
	monster_ball_snow_1 = 740,
	monster_ball_snow_2 = 741,
	monster_ball_snow_3 = 742,
	monster_ball_iron_1 = 750,
	monster_ball_iron_2 = 751,
	monster_ball_iron_3 = 752,

	monster_tower_1 = 760,
	monster_tower_2 = 761,
	monster_tower_3 = 762,
	monster_tower_b_1 = 763,
	monster_tower_b_2 = 764,
	monster_tower_b_3 = 765,
	monster_tower_c_1 = 766,
	monster_tower_c_2 = 767,
	monster_tower_c_3 = 768,
	monster_tower_d_1 = 769,
	monster_tower_d_2 = 770,
	monster_tower_d_3 = 771,
	monster_tower_e_1 = 772,
	monster_tower_e_2 = 773,
	monster_tower_e_3 = 774,
	monster_tower_barricade_1 = 780,	// 바리게이트
	monster_tower_barricade_2 = 781,	// 장식물?
	monster_tower_barricade_3 = 782,	// 동굴
	monster_tower_barricade_b_1 = 783,
	monster_tower_barricade_b_2 = 784,
	monster_tower_barricade_b_3 = 785,
	monster_tower_barricade_c_1 = 786,
	monster_tower_barricade_c_2 = 787,
	monster_tower_barricade_c_3 = 788,
	monster_tower_barricade_d_1 = 789,
	monster_tower_barricade_d_2 = 790,
	monster_tower_barricade_d_3 = 791,
	monster_tower_barricade_e_1 = 792,
	monster_tower_barricade_e_2 = 793,
	monster_tower_barricade_e_3 = 794,
	
	minion_melee_red = 800,
	minion_melee_blue = 801,
	minion_mage_red = 802,
	minion_mage_blue = 803,
	deffence_tower_red_up = 804,
	deffence_tower_red_down = 805,
	deffence_tower_blue_up = 806,
	deffence_tower_blue_down = 807,
	defender_red = 808,
	defender_blue = 809,
	greenbuff_mon = 810,
	redbuff_mon = 811,

	

	lord_npc_01 = 900,
	lord_npc_02 = 901,
	merchant_npc_03 = 902,
	sophia_npc_04 = 903,
	teresa_npc_05 = 904,
	teresa_npc_06 =905,
	girl_npc_07 = 906,
	krocis_npc_08 = 907,
	merchant_npc_09 = 908,
	machina_npc_10 =909,
	wooddoll_npc_11 =910,
	dober_npc_12 = 911,
	maron_npc_13 = 912,
	yuina_npc_14 = 913,
	dober_npc_15 = 914,
	zarethan_npc_16 =  915,
	bunnys_npc_17 = 916,
	satan_npc_18 = 917,
	elder_npc_19 = 918,

	destroy_dragon_1 = 1000, //..데이너리스 
	destroy_dragon_2 = 1001, //..아리아 
	destroy_dragon_3 = 1002, //..시리아 
	destroy_dragon_4 = 1003, //..white bell
	destroy_dragonBox_1 = 1004,
	destroy_dragonBox_2 = 1005,
	destroy_dragonBox_3 = 1006,
	destroy_dragonBox_4 = 1007,

	dr_skeleton_warrior_F = 1100,
	dr_skeleton_archer_F = 1101,
	dr_deathroad_F = 1102,
	dr_skeleton_warrior_W = 1103,
	dr_skeleton_archer_W = 1104,
	dr_deathload_W = 1105,
	dr_skeleton_warrior_T = 1106,
	dr_skeleton_archer_T = 1107,
	dr_deathload_T = 1108,
	
	Rena = 9001,
	Ria = 9002,
	Seria = 9003,
	Bell_Hoods = 9004,
	Bell_Devil = 9005,
	Town_Oldman = 9006,
	Town_Man = 9007,
	Town_Woman = 9008,
	Town_Young_Girl = 9009,
	Town_Young_Boy = 9010,
	
	darkknight = 9014,
	goldknight = 9015,

	CrestPassive_Index = 10000,
	HeroBookPassive_Index = 10001,
	WeaponSkinPasssive_Index = 10002,
	GuildPassive_Index = 10003,
	LeaderPasive_Index = 10004,
	/// <summary>
	/// Max, end and event_char all equal player_max (37), not the largest member (10004), so none
	/// of them bounds the whole enum. PC_Default equals player_min (0).
	/// </summary>
	Max = player_max,
	end = player_max,
	event_char = player_max,
	PC_Default = player_min,
}
/// <summary>
/// tanker is 1 up to range_fix at 7, and max is 8. None aliases none and, coming after max with an
/// explicit value, leaves max unchanged.
/// </summary>
public enum eUnitRole
{
	none = 0,

	tanker,
	dealer,
	supporter,
	suicide,
	charge,
	wall,
	range_fix,

	max,
	None = none,
}
/// <summary>
/// Leader is 1, Ally1 is 2 and Ally2 is 3; None at 0 is the default.
/// </summary>
public enum eUnitSlotPos
{
	None = 0,
	Leader,
	Ally1,
	Ally2,
};
/// <summary>
/// lv is 0 and UnitIndex is 12, so max is 13; Grade is an alias of unitGrade at 5.
/// </summary>
public enum eUnitSort
{
	lv = 0,
	statusType,
	currentHp,
	currentMp,
	RangeType,
	unitGrade,		// 성급
	unitPromotion,	// 승급
	CollectedStatus, // 보유 스탯
	HeroDungeonOpenCount,
	WarPoint,
	Slot,
	FreeExperienceHero,
	UnitIndex,

	max,
	Grade = unitGrade,
}
/// <summary>
/// star_1 is pinned to 1, so each star_n member's value equals n and max is 7. For example,
/// (int)eUnitStarGrade.star_4 is 4.
/// </summary>
public enum eUnitStarGrade
{
	none = 0,

	star_1 = 1,
	star_2,
	star_3,
	star_4,
	star_5,
	star_6,

	max,
}
/// <summary>
/// Implicit values run from none: start is 1, jump 7 and jump_skill02 41. Explicit blocks follow at
/// 999, at 1000 to 1003 and at 3000 to 3003.
/// </summary>
public enum eUnitStateType
{
	none = 0,

	start,
	standing,
	move,
	fastmove,
	followmove,
	positionmove,
	jump,
	jump_start,
	jump_attack,
	attack_normal,
	attack_normal_chain1,
	attack_normal_chain2,
	attack_normal_chain3,
	attack_skill01,
	attack_skill02,
	attack_skill03,
	attack_skill04,
	attack_skill05,
	attack_skill06,
	attack_skill07,
	attack_skill08,
	attack_skill09,
	dead,
	win,
	stun,
	damaged,
	damaged_back,
	knock_back,
	knock_down,
	knock_down_roll,
	knock_down_screen,
	knock_back_shake,
	downing,
	armor_break,
	dash,
	dash_attack,
	scorpion_summoned,
	shake,
	freeze,
	jump_skill01,
	jump_skill02,

	/// <summary>
	/// The battle-state span runs from jump (7) to 999. The states below jump, such as start,
	/// standing and the move states at 1 to 6, fall outside it, as do the sc_ states from 1000 and
	/// the 3000 block.
	/// </summary>
	start_of_state_forBattle	= jump,
	end_of_state_forBattle		= 999,

	/// <summary>
	/// sc_downing is pinned at 1000, so the next three follow as 1001 to 1003.
	/// </summary>
	sc_downing = 1000,
	sc_knock_down,
	sc_knock_down_roll,
	sc_kncok_down_roll_last,

	/// <summary>
	/// network_snapshot_move at 3000 starts another implicit run: squat is 3001, move_short 3002
	/// and end_skill_multi 3003.
	/// </summary>
	network_snapshot_move = 3000,
	squat,
	move_short,
	end_skill_multi,
	/// <summary>
	/// These aliases carry explicit values: skill17 equals attack_skill09 (22) and
	/// attack_normal_combo02 equals attack_normal_chain1 (11), while None and NONE are 0. A member
	/// added after NONE without a value would take 1 and collide with start.
	/// </summary>
	skill17 = attack_skill09,
	attack_normal_combo02 = attack_normal_chain1,
	None = none,
	NONE = none,
}
/// <summary>
/// rare starts at 1 and Tier1 aliases it, so default(eUnitTier) is 0, which has no name; max is 4.
/// </summary>
public enum eUnitTier
{
	rare = 1,
	superRare,
	superSuperRare,
	max,
	Tier1 = rare,
}
/// <summary>
/// non is 0 and disturb is 14, so max is 15.
/// </summary>
public enum eUnitType
{
	non = 0,
	mob,
	boss,
	hero,
	elite,
	unUsed,
	NPC,
	guardian,
	topturret,
	bottomturret,
	structure,
	minion,
	Destroy_Mob,
	buff_monster,
	disturb,
	
	max,
}
public enum eUserInfoTabType
{
	myinfo = 0,
	gamesetting,
	gameinfo,
};
/// <summary>
/// gold to shopRefresh are pinned to 1 to 9. survival and dailyDungeonCount follow implicitly as 10
/// and 11, and max is 12.
/// </summary>
public enum eVIPContent
{
	none = 0,
	gold = 1,
	stamina = 2,
	skilPoint = 3,
	arena = 4,
	teamMatch = 5,
	deathMatch = 6,
	tagMatch = 7,
	heroDungeon = 8,
	shopRefresh = 9,
	survival,
	dailyDungeonCount,
	max,
};
/// <summary>
/// High is 0, so a default value reads as High.
/// </summary>
public enum eWarGapType
{
	High = 0,
	Low,
	Good,
}
public enum eWayAction
{
	move = 0,
	cantmove = 1,
}
/// <summary>
/// Days run from Sun = 1 to Sat = 7, one above System.DayOfWeek, where Sunday is 0. Casting a
/// DayOfWeek straight to eWeek is therefore off by one: DayOfWeek.Monday (1) becomes Sun. Everyday
/// takes 0.
/// </summary>
public enum eWeek
{
	Everyday = 0,
	Sun = 1,
	Mon = 2,
	Tue = 3,
	Wed = 4,
	Thu = 5,
	Fri = 6,
	Sat = 7,
}
