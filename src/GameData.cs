/*
 * Holds global game state as static fields, plus a registry of loaded data tables keyed by class
 * name. LoadAllTable_ForDevelop loads the string tables first, then creates one instance per name
 * in GetTableName by reflection and calls Set on it. GetTable<T> later finds a table by T's class
 * name, and ReLoadAll makes every registered table clear and reload itself. SetupGameInfo stores
 * the stage, leader and hero list for a battle, which the leader helpers read back.
 */
using UnityEngine;
using System.Collections.Generic;
using PacketModel;
using Model;
using StringForm;
using DataForm;
using System;
using DataTable;
using QueryForm;
using Newtonsoft.Json;

public class GameData : Singleton<GameData>
{
    public const int MAX_TIMESCALE = 10;

    public static PvpInfoList _PVPInfo { get; set; }

    private static bool _isStoryStageEnd = false;
    public static bool _IsStoryStageEnd
    {
        get { return _isStoryStageEnd; }
        set { _isStoryStageEnd = value; }
    }

    private static bool _isLogined = false;
    public static bool _IsLogined
    {
        get { return _isLogined; }
        set { _isLogined = value; }
    }

    private static float _currentTimeScale = 1f;
    public static float _CurrentTimeScale
    {
        get { return _currentTimeScale; }
        set { _currentTimeScale = value; }
    }

    private static bool _isMainLobbyBGMSkip = false;
    public static bool _IsMainLobbyBGMSkip
    {
        get { return _isMainLobbyBGMSkip; }
        set { _isMainLobbyBGMSkip = value; }
    }

    /// <summary>
    /// This flag is separate from DataString's own completion flag and guards only the table
    /// registry.
    /// </summary>
    private static bool _isLoadAllTable_Complete = false;

    public static T GetTable<T>() where T : IDataTable
    {
        // Looks the table up by T's short class name, which must match the name it was registered
        // under. Returns default(T) when that table was never loaded.
        if(_Instance._table.TryGetValue(typeof(T).Name, out IDataTable table))
            return (T)table;

        return default(T);
    }

    /// <summary>
    /// 모든 테이블 로드 - 넉넉잡고1초정도
    /// </summary>
    public void LoadAllTable_ForDevelop()
    {
        // Runs only once per process. Later calls return without reloading, and ReLoadAll is the
        // way to reload.
        if (_isLoadAllTable_Complete) return;

        // The string tables go first because Weapon_Skin_Table.Set reads skin names from
        // DataString._BaseString.
        SingletonMono<DataString>.Instance.LoadAllTable();
        // Cleared first because LoadTable uses Dictionary.Add, which throws on a name that is
        // already registered.
        ClearAllTable();

        string[] tableName = GetTableName();

        for (int i = 0; i < tableName.Length; ++i)
        {
            LoadTable(tableName[i]);
        }

        _isLoadAllTable_Complete = true;
    }

    public static string[] GetTableName()
    {
        // Each name must equal a class in the DataTable namespace that implements IDataTable.
        // GetTable<T> finds a table only by that class name, and the tables load in list order.
        string[] tableName = new string[]
        {
            "Stats",
            "StarGrade",
            "Promotion",
            "Buff",
            "Projectile",
            "FieldObject",
            "PassiveSkill",
            "AreaInfo",
            "StageInfo",
            "ExpTeam",
            "ExpUnit",
            "Sound",
            "StageEnemy",
            "StageMonsterGroup",
            "UnitAi",
            "ItemEtcMaterial",
            "ItemAccGearBase",
            "ItemAccGearLevelUpStats",
            "Balance",
            "Combo",
            "HeroStatsFormula",
            "SkillUpCost",
            "ActiveSkill",
            "HeroPosition",
            "PvpBase",
            "HeroSynastry",
            "TeamLevelOpenContents",
            "CommunityPanel",
            "HeroDash",
            "NetWorkError",
            "Scenario_Event_Main",
            "Scenario_Bases",
            "Scenario_Library_Main_List",
            "Scenario_Library_Sub_List",
            "Scenario_Stage_Info",
            "EscortNPC",
            "PvpTeamMatchRule",
            "PvpTeamMatchSkillup",
            "PvpTeamMatchAbilityup",
            "HeroFormation",
            "ActionType",
            "SummonInfo",
            "Daily_Base",
            "Stage_Reward",
            "ResourceTable",
            "Pvp_MapInfo",
            "PvpTagMatchRule",
            "HeroWaveClearTextRange",
            "Hero_Dungeon_GetType",
            "AttackTargetAi",
            "HeroDungeonEnemy",
            "ItemUpgradeInfo",
            "HeroExplains",
            "CrestBase",
            "CrestSlateSlotBase",
            "CrestSlate",
            "Daily_Enemy",
            "Daily_MonsterGroup",
            "Daily_Base_Reward",
            "PvpDeathMatchRule",
            "PVPWRankingReward",
            "Survival_Stage_Info",
            "Survival_NewRecord_Reward",
            "Survival_Progress_Reward",
            "Story_Hero_Table",
            "Quest_Clear_Type",
            "Quest_Base",
            "Quest_Point_Reward",
            "HeroPVPArrive",
            "Mail_Type_Info",
            "PvpBestHeroMatchRule",
            "PVPBestHeroMatchSkillInfo",
            "Friends_Info",
            "Loading_Table",
            "Combatpw_Compare_Table",
            "Tutorial_Base",
            "Tutorial_Event",
            "Tutorial_Need_Item",
            "Shop_Base_Info" ,
			"Renewal_Cost",
			"BadWordFilter",
			"HeroTeammatchStats",
			"HeroBookBuff",
			"Vip",
			"CumulativeSellItemPrice",
			"Weapon_Skin_Table",
			"Weapon_Skin_Upgrade_Cost",
			"Weapon_Skin_Buff",
			"MonthConnect",
			"Jewel_Base_Table",
			"Jewel_Slot_Base",
			"GachaEventUrlInfo",
			"GachaSlotInfo",
			"GachaBaseInfo",
			"GachaEventBaseInfo",
			"Daily_Destroyer_GoldReward",
			"Daily_Destroyer_RewardPlus",
			"GachaEventBase",
			"Alarm_Event",
			"Attack_Power_Reward",
			"Event_Complete_Reward",
			"Event_Price_Table",
			"Give_Free_Energy",
			"Festival_Event_Table",
			"CumulLogin_Table",
			"CumulConnect_Table",
			"Connect_Time_Reward",
			"Item_Package_List",
			"BestPVP_Reward",
			"Chat_Notice_Table",
			"Reset_Time_Table",
			"Underdungeon_Base",
			"Underdungeon_Cleanup_Reward",
			"Underdungeon_Clear_Reward",
			"Underdungeon_Enemy",
			"Underdungeon_MonsterGroup",
			"Underdungeon_Time_Initialize",
			"Hero_Dungeon_Base",
			"Stage_Reward_Item",
			"Help_Text_Table",
			"Item_Box_Table",
			"Gacha_Item_Result_Effect",
			"Guild_Base",
			"Guild_Contribution_Reward",
			"Guild_Give_Item",
			"Guild_Member_Position",
			"Guild_Position_Bonus",
			"Guild_Rules",
			"Guild_Bouns_Payment_Item",
			"Guild_Buff",
			"Guild_Emblem",
			"Guild_Diary",
			"Guild_Boss_Table",
			"Guild_Boss_Enemy",
			"Guild_Boss_MonsterGroup",
			"Guild_Survival_MapInfo",
			"PVPHeroStamp",
			"Guild_Survival_Ranking_Reward",
			"Guild_banquet",
			"Guild_Boss_Clear_Reward",
			"Guild_Boss_Ranking_Reward",
			"Guild_All_Clear_Reward",
			"Daily_Destroyer_HP_Inc",
			"OptionTable",
			"GuildLevel_Open_Contents",
			"Guild_Boss_Grade",
			"Guild_Boss_Reinforce_Hero",
			"PVPLeaguePromotion",
			"PVPLeagueSeasonReward",
			"Leader_Skill_Table",
			"Leader_Skill_Target_Type",
			"Element_Formula",
			"Equip_Awaken_Table",
			"Daily_Select_Table",
			"Monthly_Goods_Table"
			// 다른 Table을 사용할경우 계속 추가해주기바람.
        };
        return tableName;
    }

	public void ReLoadAll()
	{
		// Without the force flag this call returns early when the string tables are already
		// loaded, so they are not reloaded here. Only the registered tables are reset.
		SingletonMono<DataString>.Instance.LoadAllTable();
		foreach (IDataTable table in _table.Values)
		{
			// Reset clears each table and reruns its Set.
			table.Reset();
		}
	}

    #region SetData

    public static int _currentStageIdx;
    public static long _leaderHeroIdx;    

    public static List<QueryForm.HeroInfoData> _heroInfoList = new List<QueryForm.HeroInfoData>();

	public static UIBattleResultData _battleResultData = new UIBattleResultData();

    #endregion SetData

    /// <summary>
    /// 게임에 사용되는 데이터를 서버로 부터 받음
    /// </summary>
    /// <param name="stage"></param>
    /// <param name="leaderHeroIdx"></param>
    /// <param name="heroInfoList"></param>
    public static void SetupGameInfo(int stage, long leaderHeroIdx, List<QueryForm.HeroInfoData> heroInfoList)
    {
        _currentStageIdx = stage;
        _leaderHeroIdx = leaderHeroIdx;         // 여기 까지 서버로 부터 받아 오는 값
        _heroInfoList.Clear();                  // 영웅의 정보 리스트 본딩 ( 이 정보는 선덱한 5명의 영웅 정보 이다.)
        // Stores the caller's list by reference, so later changes to it show up in _heroInfoList.
        _heroInfoList = heroInfoList;
    }

    #region Member func

    /// <summary>
    /// There is no setup here. Tables load only when LoadAllTable_ForDevelop or LoadTable is
    /// called.
    /// </summary>
    protected override void Init()
    {

    }

    //table
    Dictionary<string, IDataTable> _table = new Dictionary<string, IDataTable>();

    public void ClearAllTable()
    {
        _table.Clear();
    }

    public void LoadTable(string name)
    {
        // The name must resolve to a DataTable class, because GetTableInstance gives null
        // otherwise.
        IDataTable table = GetTableInstance(name);
        // The table is registered before Set runs, so an exception thrown in Set still leaves it
        // in the registry.
        _table.Add(name, table);
        table.Set();
    }

    public static IDataTable GetTableInstance(string name) 
    {
        try
        {
            // The lookup is namespace-qualified but has no assembly name, so Type.GetType searches
            // only the calling assembly and mscorlib. Any exception, such as a null type or a
            // missing parameterless constructor, is swallowed and null is returned, and null is
            // also returned for a type that is not an IDataTable.
            Type type = Type.GetType("DataTable." + name);
            IDataTable table = Activator.CreateInstance(type) as IDataTable;
            return table;
        }
        catch (Exception)
        {
        }

        return null;
    }

    public static float GetBalanceTableValueByFloat(string key) 
    {
        return GetBanlance<float>(key);
    }

    public static int GetBalanceTableValueByInt(string key)
    {
        return GetBanlance<int>(key);
    }
    
    public static T GetBanlance<T>(string ValueKey)
    {
        // Requires the Balance table to be registered, because GetTable returns default otherwise.
        return GetTable<DataTable.Balance>().GetDataValue<T>(ValueKey);
    }

    public static DataTable.StarGrade GetStarInfoTable()
    {
		return GetTable<DataTable.StarGrade>();
    }

    public static bool IsVoiceConcentration()
    {
        // The option counts as on only when the stored value is exactly 1.
        return 1 == GameData.GetBalanceTableValueByInt(DataForm.Balance.Option_Game_VoiceConcentration);
    }

    public static bool IsVoiceSound()
    {
        return 1 == GameData.GetBalanceTableValueByInt(DataForm.Balance.Option_Game_VoiceSound);
    }

    public static eUnitName GetLeaderName()
    {
        var leader = GameData.GetLeaderHeroInfoData();
        // Casts -1 to eUnitName when no leader is found in the hero list.
        return (eUnitName)(leader != null ? leader._heroInfo.hero_seq : -1);
    }

    public static QueryForm.HeroInfoData GetLeaderHeroInfoData()
    {
        
        // Returns the first hero whose hero_no equals _leaderHeroIdx, or null. A match needs
        // SetupGameInfo to have run.
        return GameData._heroInfoList.Find(obj => obj._heroInfo.hero_no == GameData._leaderHeroIdx);
    }

    #endregion Member func
}
