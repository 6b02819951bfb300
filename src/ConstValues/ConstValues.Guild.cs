/*
 * Holds slash-separated path strings for the guild UI elements and popups, grouped by feature
 * under comments. Every value starts with "UI/Guild/".
 */
namespace ConstValues
{
    /// <summary>
    /// Every field is public static but neither const nor readonly, so any code may reassign it and
    /// callers read the current value at run time. A const would instead be copied into callers
    /// when they compile.
    /// </summary>
    public class Guild
    {
        //Menu
        public static string _guild_RollDownMenu = "UI/Guild/Guild_RollDownMenu";
        public static string _hUD_Guild_Name = "UI/Guild/HUD_Guild_Name";

        //GuildAdmin
        public static string _uI_Element_GuildAdmin_Diary = "UI/Guild/UI_Element_GuildAdmin_Diary";
        public static string _uI_Element_GuildAdmin_Info = "UI/Guild/UI_Element_GuildAdmin_Info";
        public static string _uI_Element_GuildAdmin_Invite = "UI/Guild/UI_Element_GuildAdmin_Invite";
        public static string _uI_Element_GuildAdmin_Invite_Connect = "UI/Guild/UI_Element_GuildAdmin_Invite_Connect";
        public static string _uI_Element_GuildAdmin_People = "UI/Guild/UI_Element_GuildAdmin_People";
        /// <summary>
        /// The path ends in "Transfor" while the field name ends in "TransFor", so search by the
        /// path string when locating it.
        /// </summary>
        public static string _uI_Element_GuildAdmin_People_TransFor = "UI/Guild/UI_Element_GuildAdmin_People_Transfor";
        public static string _uI_Element_GuildAdmin_PeopleInvite = "UI/Guild/UI_Element_GuildAdmin_PeopleInvite";


        //Benefit
        public static string _uI_Element_GuildBenefit = "UI/Guild/UI_Element_GuildBenefit";

        //Bouns
        public static string _uI_Element_GuildBouns_Rank = "UI/Guild/UI_Element_GuildBouns_Rank";

        //Templ
        public static string _uI_Element_GuildTemple = "UI/Guild/UI_Element_GuildTemple";
        /// <summary>
        /// Listed under the Templ group, but its path names a guild boss tab.
        /// </summary>
        public static string _uI_Element_GuildBoss_Tab = "UI/Guild/UI_Element_GuildBoss_Tab";

        //GuildEvent
        public static string _uI_Pop_Guild_Banquet = "UI/Guild/UI_Pop_Guild_Banquet";



        //Join
        public static string _uI_Element_GuildJoin_Create_Bg = "UI/Guild/UI_Element_GuildJoin_Create_Bg";
        public static string _uI_Element_GuildJoin_Create_Color = "UI/Guild/UI_Element_GuildJoin_Create_Color";
        public static string _uI_Element_GuildJoin_Create_Mark = "UI/Guild/UI_Element_GuildJoin_Create_Mark";
        public static string _uI_Element_GuildJoin_Invitation = "UI/Guild/UI_Element_GuildJoin_Invitation";
        public static string _uI_Element_GuildJoin_Recommend = "UI/Guild/UI_Element_GuildJoin_Recommend";



        public static string _uI_Element_GuildStruggle = "UI/Guild/UI_Element_GuildStruggle";

        //길드 이벤트 참여 확인.
        public static string _uI_Pop_Guild_Event_Join = "UI/Guild/UI_Pop_Guild_Event_Join";

        public static string _uI_Pop_Guild_Event_RankBonus = "UI/Guild/UI_Pop_Guild_Event_RankBonus";

        // 길드 길드 정보 팝업
        public static string _uI_Pop_Guild_Info = "UI/Guild/UI_Pop_Guild_Info";

        // 길드 레벨업 팝업
        public static string _uI_Pop_Guild_LevelUp = "UI/Guild/UI_Pop_Guild_LevelUp";

        // 길드 설정 강퇴 팝업
        public static string _uI_Pop_Guild_Kick = "UI/Guild/UI_Pop_GuildAdmin_Kick";

        /// <summary>
        /// Like the kick popup above, this path uses the "UI_Pop_GuildAdmin_" prefix rather than
        /// the "UI_Pop_Guild_" of the field name. It is a different path from
        /// _uI_Pop_GuildAdmin_WithDraw below.
        /// </summary>
        public static string _uI_Pop_Guild_Member_Withdraw = "UI/Guild/UI_Pop_GuildAdmin_Member_WithDraw";

        // 길드 설정 팝업
        public static string _uI_Pop_GuildAdmin = "UI/Guild/UI_Pop_GuildAdmin";

        public static string _uI_Pop_GuildAdmin_MarkChange = "UI/Guild/UI_Pop_GuildAdmin_MarkChange";

        public static string _uI_Pop_GuildAdmin_Out = "UI/Guild/UI_Pop_GuildAdmin_Out";

        // 길드 설정 맴버 승인 팝업
        public static string _uI_Pop_GuildAdmin_Pass = "UI/Guild/UI_Pop_GuildAdmin_Pass";

        /// <summary>
        /// Shares its last segment with _uI_Element_GuildAdmin_PeopleInvite but has the "UI_Pop_"
        /// prefix, so the two are distinct paths.
        /// </summary>
        public static string _uI_Pop_GuildAdmin_PeopleInvite = "UI/Guild/UI_Pop_GuildAdmin_PeopleInvite";

        // 길드 설정 맴버초대 팝업
        public static string _uI_Pop_GuildAdmin_PeopleSelect = "UI/Guild/UI_Pop_GuildAdmin_PeopleSelect";

        public static string _uI_Pop_GuildAdmin_Setting = "UI/Guild/UI_Pop_GuildAdmin_Setting";

        public static string _uI_Pop_GuildAdmin_WithDraw = "UI/Guild/UI_Pop_GuildAdmin_WithDraw";

        // 길드상세정보창
        public static string _uI_Pop_GuildBenefit = "UI/Guild/UI_Pop_GuildBenefit";

        /// <summary>
        /// The field says GradeChange, but the path ends in "RankChange".
        /// </summary>
        public static string _uI_Pop_GradeChange = "UI/Guild/UI_Pop_GuildAdmin_RankChange";

        // 길드 경품 창
        public static string _uI_Pop_GuildBouns = "UI/Guild/UI_Pop_GuildBouns";

        /// <summary>
        /// The "Bouns" paths in this group are spelled that way in the strings too, so a search for
        /// "Bonus" will not find them.
        /// </summary>
        public static string _uI_Pop_GuildBouns_Give = "UI/Guild/UI_Pop_GuildBouns_Give";

        // 길드 경품 다이아
        public static string _uI_Pop_GuildBouns_Rank = "UI/Guild/UI_Pop_GuildBouns_Rank";

        /// <summary>
        /// The path puts the words in a different order from the field name and ends in
        /// "Rank_Scramble".
        /// </summary>
        public static string _uI_Pop_GuildBouns_Scramble_Rank = "UI/Guild/UI_Pop_GuildBouns_Rank_Scramble";

        public static string _uI_Pop_GuildCenter = "UI/Guild/UI_Pop_GuildCenter";

        // 길드 가입 or 생성
        public static string _uI_Pop_GuildJoin = "UI/Guild/UI_Pop_GuildJoin";

        public static string _uI_Pop_GuildTemple = "UI/Guild/UI_Pop_GuildTemple";

        /// <summary>
        /// The path ends in "Temple_Level", not "TempleLevelUp".
        /// </summary>
        public static string _uI_Pop_GuildTempleLevelUp = "UI/Guild/UI_Pop_GuildTemple_Level";

        //길드 서바이벌 메인.
        public static string _uI_Pop_GuildSurvival = "UI/Guild/UI_Pop_GuildSurvival_Lobby";

        //길드 보스 메인.
        public static string _uI_Pop_GuildBoss_Lobby = "UI/Guild/UI_Pop_GuildBoss_Lobby";

        /// <summary>
        /// Despite their field names, neither this path nor the next one has a "Survival" segment.
        /// </summary>
        public static string _uI_Pop_GuildSurvivalReward = "UI/Guild/UI_Pop_Guild_RankReward";

        public static string _uI_Pop_GuildSurvivalRanking = "UI/Guild/UI_Pop_Guild_Ranking";

        //길드 서바이벌 도전권 소비 확인창.
        public static string _uI_Pop_GuildSurvivalTryMsg = "UI/Guild/GuildSurvival_CashTryMsg";

        //길드 서바이벌 새로고침 소비 확인창.
        public static string _uI_Pop_GuildSurvivalRefreshMsg = "UI/Guild/GuildSurvival_CashRefreshMsg";

        //길드 보스 랭킹
        public static string _uI_Pop_GuildBossRanking = "UI/Guild/UI_Pop_GuildBoss_Ranking";
        //길드 보스 시즌 보상
        public static string _uI_Pop_GuildBossRankReward = "UI/Guild/UI_Pop_GuildBoss_RankReward";
        //길드 보스 각성 방어막
        public static string _uI_Pop_GuildBossAwakeShield = "UI/Guild/UI_Pop_GuildBoss_AwakeShield";
        //길드 보스 시즌 정보
        public static string _uI_Pop_GuildBossInfoReward = "UI/Guild/UI_Pop_GuildBoss_InfoReward";
        //길드 보스 각성
        public static string _uI_Pop_GuildBossAwake = "UI/Guild/UI_Pop_GuildBoss_Awake";

        /// <summary>
        /// The path ends in "GuildJoin_Approval", while the field name mentions LobbyNotice
        /// instead.
        /// </summary>
        public static string _ui_pop_LobbyNotice_GuildJoin = "UI/Guild/UI_Pop_GuildJoin_Approval";


    }
}
