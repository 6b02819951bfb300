/*
 * Numeric codes for the event system: event kinds, event placement, reward increase kinds and
 * mission sort order. Names that share a number are one value, so converting any of them gives
 * that number, and ToString on such a value may give any of the names that share it.
 */
namespace EventSystem
{
    /// <summary>
    /// Event kinds, numbered as the server's event_idx. Values index EventType._eventPopText
    /// (sized by Event_Max). Several names share one number.
    /// </summary>
    public enum eventPopType
    {
        /// <summary>
        /// The members set to 1 here are equal, so a switch over eventPopType can hold a case for
        /// only one of them.
        /// </summary>
        Daily_Attendance = 1,
        Month_Connect_Event = 1,
        Event_Double_Exp = 1,
        Team_Level_Event = 2,
        Connect_Time = 3,
        Give_Free_Energy = 4,
        Free_Energy = 4,
        Attack_Power_Event = 5,
        Attack_Power = 5,
        Festival_Event = 6,
        Hero_FreeSummon = 6,
        Event_All_Double = 6,
        Charge_Double_Event = 7,
        Team_Level_Package = 8,
        CumulLogin_Event = 9,
        CumulLogin = 9,
        Event_Login = 9,
        Acc_PackageGood_Event = 9,
        Month_Charge = 10,
        ChargeBusterMedalDiaMoney = 10,
        Gem_Charge_Count = 11,
        Shop_Season = 12,
        Shop_Daily = 13,
        Package_Charge = 14,
        ChargeBusterMedalSweep = 14,
        Lucky_Gem = 17,
        Event_All_Lucky = 17,
        Shop_Weekly = 18,
        Gemini = 18,
        Spend_Rank = 20,
        Gem_Use_Count = 21,
        Contents_Buy = 22,
        Contents_Finish = 23,
        Daily_Charge_One = 24,
        Mission_DailyAttendance_DiaMoney = 24,
        Daily_Charge_Count = 25,
        Mission_DailyAttendance_Item = 25,
        Event_Special_Combination = 26,
        Gem_Charge_Count_First = 27,
        Gem_Charge_Count_Renewal = 28,
        Package_Daily_Charge = 29,
        DailyCharge = 29,
        ChargeBusterMedalMoney = 29,
        /// <summary>
        /// No kind is 0, 15, 16 or 19; the largest is 29.
        /// </summary>
        Event_Max = 30,
    }

    public enum eventTypeIdx
    {
        Tab_Event = 1,
        Event = 1,
        Button_Event = 2,
    }

    public enum Reward_Inc_Type
    {
        /// <summary>
        /// None is 0, the value of an unset field of this type.
        /// </summary>
        None,
        Hero_Exp_Inc,
        Gold_Inc,
        Item_Inc,
        Survival_Point_Inc,
    }

    /// <summary>
    /// Mission rows are ordered descending by this value.
    /// </summary>
    public enum eEventSimpleSort
    {
        /// <summary>
        /// In descending order, complete (4) comes first, then completeY_rewardN (3), completeN
        /// (2), completeY_rewardY (1) and non (0).
        /// </summary>
        non,
        completeY_rewardY,
        completeN,
        completeY_rewardN,
        complete,
    }
}
