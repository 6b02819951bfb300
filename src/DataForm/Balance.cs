/*
 * Describes one balance table row and names the keys used to find rows. Each row pairs a string
 * ValueKey with a float Value and a text field CF_Text. The static string fields below are key
 * texts. Most equal their own field name, but a few differ, and code that uses such a field gets
 * its string, not its name. The fields are static and not readonly, so assigning one at run time
 * changes that key for every later reader in the process.
 */
namespace DataForm
{
	public class Balance
	{
		/// <summary>
		/// This holds the key text of the row, such as "Team_MaxLevel", which is the kind of text
		/// the constants below contain.
		/// </summary>
		public string ValueKey
		{
			get; set;
		}

		/// <summary>
		/// Every row's value is a single float, so settings whose names suggest counts, indices or
		/// levels, such as Team_MaxLevel or Start_Character_Index, are stored as floats as well.
		/// Whoever reads them has to convert them.
		/// </summary>
		public float Value
		{
			get; set;
		}

		/// <summary>
		/// This is a free text field kept with the row; nothing in this class reads or sets it.
		/// </summary>
		public string CF_Text
		{
			get; set;
		}

		/// <summary>
		/// From here on, each constant's value is its own field name unless a comment below says
		/// otherwise. Renaming a field does not change its key, but editing the string does.
		/// </summary>
		public static string Team_MaxLevel                 = "Team_MaxLevel";
		public static string Start_Character_Index         = "Start_Character_Index";
		public static string Start_Stamina_Max_Val         = "Start_Stamina_Max_Val";
		public static string Character_Combo_Time          = "Character_Combo_Time";
		public static string Character_Combo_Inc_Val       = "Character_Combo_Inc_Val";
		public static string Character_Combo_MaxHit        = "Character_Combo_MaxHit";
		public static string LatterAttack_MonsterGroup_Range = "LatterAttack_MonsterGroup_Range";
		public static string LatterAttack_MonsterGroup_Range_Y = "LatterAttack_MonsterGroup_Range_Y";
		public static string MoveWeightReduceAmount        = "MoveWeightReduceAmount";
		public static string First_Start_Stage             = "First_Start_Stage";
		public static string Stamina_Recovery_Time         = "Stamina_Recovery_Time";
		public static string SkillPoint_Recovery_Time      = "SkillPoint_Recovery_Time";
		public static string SkillPoint_BaseMax_Number     = "SkillPoint_BaseMax_Number";
		public static string SkillPoint_Buy_Cost           = "SkillPoint_Buy_Cost";
		public static string HeroLevelUp_Max_Number        = "HeroLevelUp_Max_Number";
		public static string Hero_LowHp_Screen_Eff         = "Hero_LowHp_Screen_Eff";
		public static string Suicide_Monster_MoveSpeed_Acceleration = "Suicide_Monster_MoveSpeed_Acceleration";
		public static string Pvp_Ghost_Buff                = "Pvp_Ghost_Buff";
		public static string Revive_Bonus_Buff_Idx         = "Revive_Bonus_Buff_Idx";
		/// <summary>
		/// The key text here is spelled Monster_Spwan_Time, which differs from the field name.
		/// Anything that searches with this constant searches for that exact spelling.
		/// </summary>
		public static string Monster_Spawn_Time            = "Monster_Spwan_Time";
		public static string Pvp_Camera_Size               = "Pvp_Camera_Size";
		public static string Ramdom_Trigger_Range_Min      = "Ramdom_Trigger_Range_Min";
		public static string Ramdom_Trigger_Range_Max      = "Ramdom_Trigger_Range_Max";
		public static string Summon_Machina_Turret_Max     = "Summon_Machina_Turret_Max";
		public static string Maron_BoxPotion_Spawn         = "Maron_BoxPotion_Spawn";
		public static string Damage_Formula_Def_Constant   = "Damage_Formula_Def_Constant";
		public static string Damage_Formula_Resist_Constant = "Damage_Formula_Resist_Constant";
		public static string Monster_Formation_Distance    = "Monster_Formation_Distance";
		/// <summary>
		/// The jump keys come in three sets of three: a plain set, a Pvp-suffixed set and a
		/// Monster-prefixed set, each with First, Second and Gravity. Each is a separate row with
		/// its own value.
		/// </summary>
		public static string Jump_Percent_First            = "Jump_Percent_First";
		public static string Jump_Percent_Second           = "Jump_Percent_Second";
		public static string Jump_Gravity                  = "Jump_Gravity";
		public static string Jump_Percent_First_Pvp        = "Jump_Percent_First_Pvp";
		public static string Jump_Percent_Second_Pvp       = "Jump_Percent_Second_Pvp";
		public static string Jump_Gravity_Pvp              = "Jump_Gravity_Pvp";
		public static string Monster_Jump_Percent_First    = "Monster_Jump_Percent_First";
		public static string Monster_Jump_Percent_Second   = "Monster_Jump_Percent_Second";
		public static string Monster_Jump_Gravity          = "Monster_Jump_Gravity";
		/// <summary>
		/// Hero_Tag_CoolTime and PVE_Hero_Tag_CoolTime are two distinct keys, so each row is tuned
		/// on its own.
		/// </summary>
		public static string Hero_Tag_CoolTime             = "Hero_Tag_CoolTime";
		public static string Polymorph_Monster_Idx          = "Polymorph_Monster_Idx";
		public static string PVE_Hero_Tag_CoolTime = "PVE_Hero_Tag_CoolTime";

		public static string Reconnecting_Time = "Reconnecting_Time";
		public static string Reconnecting_Interval = "Reconnecting_Interval";
		/// <summary>
		/// The Single and Multi attack target keys each pair a width key with a height key, making
		/// four separate rows.
		/// </summary>
		public static string Single_Attack_Target_Width = "Single_Attack_Target_Width";
		public static string Single_Attack_Target_Height = "Single_Attack_Target_Height";
		public static string Multi_Attack_Target_Width = "Multi_Attack_Target_Width";
		public static string Multi_Attack_Target_Height = "Multi_Attack_Target_Height";
		public static string Path_Finding_Refresh_Time = "Path_Finding_Refresh_Time";
		public static string Check_Ping_Value = "Check_Ping_Value";
		public static string Check_Ping_InterTime = "Check_Ping_InterTime";

		/// <summary>
		/// DeathRoom_NamedMob_Monster_Idx and DeathRoom_NamedMob_Buff_Idx hold ids, but like every
		/// other entry their Value is a float.
		/// </summary>
		public static string DeathRoom_NormalMob_Revival_Multiple  = "DeathRoom_NormalMob_Revival_Multiple";
		public static string DeathRoom_NamedMob_Revival_Multiple   = "DeathRoom_NamedMob_Revival_Multiple";
		public static string DeathRoom_NamedMob_Monster_Idx        = "DeathRoom_NamedMob_Monster_Idx";
		public static string DeathRoom_NamedMob_Buff_Idx           = "DeathRoom_NamedMob_Buff_Idx";
		public static string DeathRoom_Monster_Revival_Time        = "DeathRoom_Monster_Revival_Time";
		public static string DeathRoom_Monster_StartLevel = "DeathRoom_Monster_StartLevel";
		public static string DeathRoom_Max_Monster = "DeathRoom_Max_Monster";

		public static string DeathRoom_Map_HalfSize = "DeathRoom_Map_HalfSize";

		/// <summary>
		/// The Destroyer keys span gold amounts, a formula constant, wave and time limits, and a
		/// coin cap. Each is looked up on its own, so no key enforces a relation to another.
		/// </summary>
		public static string DestroyMon_Delay                         = "DestroyMon_Delay";
		public static string Destroyer_Base_Gold                      = "Destroyer_Base_Gold";
		public static string Destroyer_Gold_Formulra_Constant         = "Destroyer_Gold_Formulra_Constant";
		public static string Destroyer_Object_Clear_PlusGold_Per      = "Destroyer_Object_Clear_PlusGold_Per";
		public static string Destroyer_Max_WaveReward                 = "Destroyer_Max_WaveReward";
		public static string Destroyer_Max_Coin                       = "Destroyer_Max_Coin";

		public static string Destroyer_Wave_Time                      = "Destroyer_Wave_Time";
		public static string Destroyer_Max_Time                       = "Destroyer_Max_Time";

		public static string Destroyer_Max_Wave                       = "Destroyer_Max_Wave";

		/// <summary>
		/// There are four volume keys, split into leader hero, follower hero, enemy and boss.
		/// </summary>
		public static string Hero_Leader_Sound_Volume                 = "Hero_Leader_Sound_Volume";
		public static string Hero_Follower_Sound_Volume               = "Hero_Follower_Sound_Volume";
		public static string Enemy_Sound_Volume                       = "Enemy_Sound_Volume";
		public static string Boss_Sound_Volume                        = "Boss_Sound_Volume";

		public static string Hero_Dungeon_Enemy_HpPer                 = "Hero_Dungeon_Enemy_HpPer";

		public static string Open_Area_Index                          = "Open_Area_Index";
		public static string Open_Stage_Index                         = "Open_Stage_Index";
		
		public static string Leader_Atk_Level_Advantage               = "Leader_Atk_Level_Advantage";

		public static string Max_Quest_Point                          = "Max_Quest_Point";

		public static string Max_Awaken_Step                          = "Max_Awaken_Step";

		public static string Suvival_Initialization_Cnt               = "Suvival_Initialization_Cnt";
		public static string Max_Mail_Count                           = "Max_Mail_Count";

		public static string MOBA_AI_WELL_VALUE                       = "MOBA_AI_WELL_VALUE";

		public static string Battle_Resurrection_Cost                 = "Battle_Resurrection_Cost";

		public static string Crest_Slate_Reset                        = "Crest_Slate_Reset";

		public static string Scenario_FadeInOut = "Scenario_FadeInOut";

		public static string Chat_Macro_Value = "Chat_Macro_Value";

		public static string Loading_ChangeTime = "Loading_ChangeTime";

		/// <summary>
		/// The double underscore after Pvp is part of the key text for all three sync-tick keys and
		/// must match exactly.
		/// </summary>
		public static string Pvp__Position_Sync_Tick = "Pvp__Position_Sync_Tick";
		public static string Pvp__Moving_Sync_Tick = "Pvp__Moving_Sync_Tick";
		public static string Pvp__Jumping_Sync_Tick = "Pvp__Jumping_Sync_Tick";

		public static string HeroBook_Open_Level                      = "HeroBook_Open_Level";

		/// <summary>
		/// The TimeScale keys come as Min/Max pairs for Hit, Down and Interaction. Each bound is
		/// its own row, and nothing here checks that Min is no greater than Max.
		/// </summary>
		public static string TimeScale_Hit_Min                        = "TimeScale_Hit_Min";
		public static string TimeScale_Hit_Max                        = "TimeScale_Hit_Max";
		public static string TimeScale_Down_Min                       = "TimeScale_Down_Min";
		public static string TimeScale_Down_Max                       = "TimeScale_Down_Max";
		
		public static string TimeScale_Interaction_Min                = "TimeScale_Interaction_Min";
		public static string TimeScale_Interaction_Max                = "TimeScale_Interaction_Max";

		public static string Interaction_Force_Random_Range           = "Interaction_Force_Random_Range";

		/// <summary>
		/// The WaveClear recovery keys form a grid: Normal and Elite, each across Destruction,
		/// Survive, Escort and BossRoom, for eight keys in all.
		/// </summary>
		public static string WaveClear_Recovery_Normal_Destruction    = "WaveClear_Recovery_Normal_Destruction";
		public static string WaveClear_Recovery_Normal_Survive        = "WaveClear_Recovery_Normal_Survive";
		public static string WaveClear_Recovery_Normal_Escort         = "WaveClear_Recovery_Normal_Escort";
		public static string WaveClear_Recovery_Normal_BossRoom       = "WaveClear_Recovery_Normal_BossRoom";
		
		public static string WaveClear_Recovery_Elite_Destruction     = "WaveClear_Recovery_Elite_Destruction";
		public static string WaveClear_Recovery_Elite_Survive         = "WaveClear_Recovery_Elite_Survive";
		public static string WaveClear_Recovery_Elite_Escort          = "WaveClear_Recovery_Elite_Escort";
		public static string WaveClear_Recovery_Elite_BossRoom        = "WaveClear_Recovery_Elite_BossRoom";

		public static string Active_Skill_FightingPower_Point         = "Active_Skill_FightingPower_Point";
		public static string Passive_Skill_FightingPower_Point        = "Passive_Skill_FightingPower_Point";

		public static string Jewel_Reset_Cost                         = "Jewel_Reset_Cost";

		public static string Alarm_Change_Time                        = "Alarm_Change_Time";

		public static string NonConnect_Reward_Buy_Gem                = "NonConnect_Reward_Buy_Gem";
		public static string Notice_Url                               = "Notice_Url";
		public static string Management_Policy_Url                    = "Management_Policy_Url";

		public static string Hero_Dungeon_Day_Play_Number             = "Hero_Dungeon_Day_Play_Number";
		public static string Hero_Dungeon_Enter_Number_Buy_Count      = "Hero_Dungeon_Enter_Number_Buy_Count";

		public static string Shop_Renewal_Max_Number                  = "Shop_Renewal_Max_Number";
		public static string Arena_Renewal_Max_Number                 = "Arena_Renewal_Max_Number";
		
		/// <summary>
		/// The chat keys give the update time as a min/max pair plus a single send-delay max.
		/// </summary>
		public static string chat_update_time_range_min               = "chat_update_time_range_min";
		public static string chat_update_time_range_max               = "chat_update_time_range_max";
		public static string chat_send_delay_max                      = "chat_send_delay_max";

		public static string MoppingUp_10_Vip_Level                   = "MoppingUp_10_Vip_Level";

		/// <summary>
		/// These option keys match their field names, except Option_Game_Controller_JoyStick.
		/// </summary>
		public static string Option_Game_BgmSound 					  = "Option_Game_BgmSound";
		public static string Option_Game_EffSound 					  = "Option_Game_EffSound";
		public static string Option_Game_Vibrate 					  = "Option_Game_Vibrate";
		public static string Option_Game_NeverSleep 				  = "Option_Game_NeverSleep";
		/// <summary>
		/// The key text is Option_Battle_Control_Type_Value, not the field name, so the table row
		/// must carry that text.
		/// </summary>
		public static string Option_Game_Controller_JoyStick          = "Option_Battle_Control_Type_Value";
		public static string Option_Game_DamageInfo_All               = "Option_Game_DamageInfo_All";
		public static string Option_Alarm_GameSystem 				  = "Option_Alarm_GameSystem";
		public static string Option_Alarm_Push 						  = "Option_Alarm_Push";
		public static string Option_Alarm_Notice 					  = "Option_Alarm_Notice";
		public static string Option_Invite_Friend 					  = "Option_Invite_Friend";
		public static string Option_Invite_FreeWar 					  = "Option_Invite_FreeWar";
		public static string Option_Invite_Guild 					  = "Option_Invite_Guild";
		public static string Option_Game_Quality                      = "Option_Game_Quality";	
		public static string Option_Game_SaveBattery                  = "Option_Game_SaveBattery";
		public static string Option_Game_VoiceConcentration 		  = "Option_Game_VoiceConcentration";
		public static string Option_Game_VoiceSound 				  = "Option_Game_VoiceSound";

		/// <summary>
		/// These three keys differ only by their suffix: Kor, Chn and Jpn.
		/// </summary>
		public static string Switch_Jump_Skill_Kor                    = "Switch_Jump_Skill_Kor";
		public static string Switch_Jump_Skill_Chn                    = "Switch_Jump_Skill_Chn";
		public static string Switch_Jump_Skill_Jpn                    = "Switch_Jump_Skill_Jpn";

		public static string Team_MaxGrade                            = "Team_MaxGrade";
		public static string Box_Open_Max                             = "Box_Open_Max";

		/// <summary>
		/// These are drop caps for three coin kinds, followed by one value key per kind. The value
		/// keys' texts are Battle_Gold_Coin_Value, Battle_Silver_Coin_Vlaue and
		/// Battle_Bronze_Coin_Max_Value, each of which must be matched exactly.
		/// </summary>
		public static string Battle_Gold_Coin_Max_Drop                = "Battle_Gold_Coin_Max_Drop";
		public static string Battle_Silver_Coin_Max_Drop              = "Battle_Silver_Coin_Max_Drop";
		public static string Battle_Bronze_Coin_Max_Drop              = "Battle_Bronze_Coin_Max_Drop";
		public static string Battle_Gold_Coin_Value                   = "Battle_Gold_Coin_Value";
		public static string Battle_Silver_Coin_Vlaue                 = "Battle_Silver_Coin_Vlaue";
		public static string Battle_Bronze_Coin_Max_Value             = "Battle_Bronze_Coin_Max_Value";

		/// <summary>
		/// These four fields map to key texts in the Character_Item_Recall family, not to their
		/// Hero_Collection names. For example, Hero_Collection_Gem_Rate reads as
		/// Character_Item_Recall_Gem_Rate.
		/// </summary>
		public static string Hero_Collection_Price_Gem                = "Character_Item_Recall_Gem";
		public static string Hero_Collection_Price_Gold               = "Character_Item_Recall_Gold";
		public static string Hero_Collection_Gem_Rate                 = "Character_Item_Recall_Gem_Rate";
		public static string Hero_Collection_Gold_Rate                = "Character_Item_Recall_Gold_Rate";
		/// <summary>
		/// This key starts with a lowercase letter, and the key text keeps that case.
		/// </summary>
		public static string awake_Item_idx                           = "awake_Item_idx";
	}
}
