/*
 * Static lookup data for the event system: the pop-up UI string key for each eventPopType, and the
 * localized text key for each reward-increase type. Also a plain data holder describing one
 * mission of an event.
 */
using UnityEngine;
using System.Collections.Generic;
using DataTable;
using PacketModel;

namespace EventSystem
{   
    public class EventType
    {
        /// <summary>
        /// Indexed by (int)eventPopType. Because the size is the constant Event_Max, the
        /// initializer must list exactly that many entries. Index 0 and the other empty entries
        /// have no pop-up key.
        /// </summary>
        public static string[] _eventPopText = new string[(int)eventPopType.Event_Max]{ string.Empty,
            "UI_Pop_Event_DailyReward",  "UI_Pop_Event_Level",     "UI_Pop_Event_Time",
            "UI_Pop_Event_Energy",      "UI_Pop_Event_BP",        "UI_Pop_Event_Festival",
            "UI_Pop_Event_Bouns",      "UI_Pop_Event_Level_Packege",      "UI_Pop_Event_Login",
            "UI_Pop_Event_Banner",     "UI_Pop_Event_Simple",     "UI_Pop_Event_EventShop",
            "UI_Pop_Event_EventShop", "UI_Pop_Event_Package",     string.Empty,
            string.Empty,      "UI_Pop_Event_LuckyGem",       "UI_Pop_Event_EventShop",
            string.Empty, "UI_Pop_Event_GatchaRanking", "UI_Pop_Event_Simple", "UI_Pop_Event_Simple",
            "UI_Pop_Event_Simple", "UI_Pop_Event_Mission", "UI_Pop_Event_Mission", 
            "UI_Pop_Event_Banner", "UI_Pop_Event_FirstCharge","UI_Pop_Event_Simple", "UI_Pop_Event_EventShop"
                                                           };

    }

    public class IncType
    {
        static Dictionary<Reward_Inc_Type, string> IncTable = new Dictionary<Reward_Inc_Type, string>() 
        {    
            {Reward_Inc_Type.Hero_Exp_Inc, "Double_Events_Here_Exp_Inc"},
            {Reward_Inc_Type.Gold_Inc, "Double_Events_Gold_Inc"},
            {Reward_Inc_Type.Item_Inc, "Double_Events_Item_Inc"},
            {Reward_Inc_Type.Survival_Point_Inc, "Double_Events_SurvivalPoint_Inc"},
        };

        public static string GetIncString(Reward_Inc_Type incType, string value)
        {
            // Reward_Inc_Type.None gives an empty key. Any type not listed in IncTable makes the
            // dictionary lookup throw KeyNotFoundException.
            string text = incType == Reward_Inc_Type.None ? string.Empty : IncTable[incType];
            // The UI string for the key has its "<>value<>" placeholder replaced with the given
            // value.
            text = DataString.GetUIString(text, "<>value<>", value);
            return text;
        }
    }

    /// <summary>
    /// One mission of an event. It carries the identifying event index and order, the clear
    /// condition and threshold, the reward index, and the paid-mission completion, claim and sort
    /// state.
    /// </summary>
    public class MissionInfo
    {
        public int _eventIdx;
        public int _missionOrder;

        public int _clearTypeIdx;
        public int _clearValue;
        public int _clearValueMax;
        public int _battleModeTypeIdx; 

        public int _rewardIdx;

        //유료
        public bool _isChargeSimpleComplete;
        public bool _isChargeSimpleGetReward;

        public eEventSimpleSort _chargeSimpleSort;  
    }
}
