/*
 * Mail type codes with explicit values grouped by thousands: GM gifts, user gifts, quest rewards,
 * PVP and league rewards, daily rewards, guild rankings and a catch-all. Because the values are
 * explicit, inserting a member doesn't shift the others.
 */
namespace UIDataModel
{
    public enum eMailType
    {
        Mail_GM_Gift_Write = 1001,
        Mail_GM_Gift_Normal = 1002,

        Mail_User_to_User_Gift = 2001,

        Mail_Quest_Reward = 3001,

        Mail_PVP_Team = 5001,
        Mail_PVP_Death = 5002,
        Mail_PVP_Tag = 5003,

        Mail_PVP_Reward_Team = 5004,
        Mail_PVP_Reward_Death = 5005,
        Mail_PVP_Reward_Tag = 5006,
        Mail_PVP_Reward_ArenaExpert = 5007,

        /// <summary>
        /// League season rewards sit in the 5100 range inside the PVP block.
        /// </summary>
        Mail_League_Season_Reward_Top = 5101,
        Mail_League_Season_Reward_Tier = 5102,

        Mail_Daily_Reaward = 6001,

        Mail_Guild_Boss_Normal_Rank = 7001,
        Mail_Guild_Boss_Awakening_Rank = 7002,
        Mail_Guild_Survival_Personal_Rank = 7003,
        Mail_Guild_Survival_Guild_Rank = 7004,
        Mail_Etc = 9001,
    }
}
