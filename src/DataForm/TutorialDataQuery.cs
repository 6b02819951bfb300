/*
 * Tutorial_Base holds one tutorial's requirements, linked tutorials, rewards and progress state,
 * while Tutorial_Event describes a single step shown to the player and Tutorial_Need_Item lists an
 * item a tutorial needs. Tutorial_Base.IsAbleSubType decides whether the extra requirement is met,
 * reading other tutorials' state from the Tutorial_Base table and dungeon progress from QueryData.
 * Tutorial_Event turns its Type and StringIdx pair into yes-or-no checks on the input a step waits
 * for.
 */
using System;
using StaticFunction;
using DataForm;

namespace DataForm
{
    public class Tutorial_Base
    {
        /// <summary>
        /// Sizes both rewardItem and Hero_Idxs, so each tutorial has exactly three reward slots and
        /// three hero slots.
        /// </summary>
        private const int HERO_COUNT = 3;
        public int Idx;
        public int stepnumid;
        public int BeginTutorial;//본 튜토리얼을 시작하기전에 재생을 시도하는 튜토리얼
        public int EndTutorial;//본 튜토리얼이 끝이나면 무조건 재생을 시도하는 튜토리얼
        public eBattleModeType StartBattleMode;
        public int RequireLv;
        public eTutorial_SubRequireType RequireSubType;
        public int SubTypeVal;
        public int Battle_Mode_Type_Value;
        public eBattleModeType Progress_Battle_Mode_Type_Idx;
        public eBattleModeType Contents_Number_Idx;
        public int Forceset_Hero;
        public eTutorial_State _tutorial_State;
        public bool _isOpened = false;

        public enum eTutorial_SubRequireType
        {
            Non,
            TutorialComplete,
            QuestComplete,
            ItemComplete,
            HeroComplete,
            Dungeon_Complete,
        };
        public enum eTutorial_State
        {
            NoUse = -1,
            Started = 0,
            Complete = 1,
            /// <summary>
            /// Start is an alias for Started; both have the value 0 and compare equal.
            /// </summary>
            Start = Started,
        }
        public Reward_Item[] rewardItem = new Reward_Item[HERO_COUNT];
        public int[] Hero_Idxs = new int[HERO_COUNT];


        /// <summary>
        /// Wraps the public _tutorial_State field, so writing either one changes the state that
        /// dependent tutorials read in IsAbleSubType.
        /// </summary>
        public eTutorial_State _Tutorial_State
        {
            get { return _tutorial_State; }
            set { _tutorial_State = value; } 
        }

        /// <summary>
        /// Checks the extra requirement named by RequireSubType, with SubTypeVal as its target.
        /// Quest, item and hero requirements always pass here, and any value not listed falls to
        /// default and fails.
        /// </summary>
        public bool IsAbleSubType()
        {
            switch (RequireSubType)
            {
                case eTutorial_SubRequireType.Non:
                    return true;
                case eTutorial_SubRequireType.TutorialComplete:
                    {
                        // SubTypeVal is used as a tutorial index here; an unknown index fails the
                        // check instead of throwing.
                        Tutorial_Base temp = GameData.GetTable<DataTable.Tutorial_Base>().GetTutorial_Base_List_Idx(SubTypeVal);
                        if (temp == null)
                        {
                            return false;
                        }

                        // Started and NoUse both count as not met; only Complete passes.
                        return (temp._tutorial_State == eTutorial_State.Complete);
                    }
                case eTutorial_SubRequireType.QuestComplete:
                    return true;
                case eTutorial_SubRequireType.ItemComplete:
                    return true;
                case eTutorial_SubRequireType.HeroComplete:
                    return true;
                case eTutorial_SubRequireType.Dungeon_Complete:
                    // Here SubTypeVal is a stage passed to the hero dungeon clear check, whose
                    // result is returned unchanged.
                    return QueryData._HeroDungeonInfo.CheckClearStage(SubTypeVal);
                default:
                    return false;
            }
        }
    }

    public class Tutorial_Event
    {
        public enum eTutorial_BoxShape
        {
            Normal = 0,
            Button = 1,
            Plus = 2,
            NormalBig = 3,
            ButtonBig = 4,
            plusBig = 5,
            ButtonWide = 6,
            TEMP1 = 7,
            TEMP2 = 8,
            TEMP3 = 9,
            TEMP4 = 10,
            TEMP5 = 11,
            TEMP6 = 12,
            TEMP7 = 13,
            TEMP8 = 14,
            TEMP9 = 15,
            TEMP10 = 16,
            TEMP11 = 17,
        }

        public enum eTutorial_EventType
        {
            Non = 0,
            Finger = 1,
            Full = 2,
            Say = 3,
            MiniSay = 4,
            AniControll = 5,
            WaitColl=6,
            MonAiPlay = 7,
            WaitTime = 8,
            OpenContents = 9,
            Save = 10,
            AutoBuildGear = 11,
            PopTip = 12,
            FullMp =13,
            ViewLobby = 14,
            LobbyPos=15,
            MoveBattleMode=16,
            MiniSayOneHand=17,
            MiniSayTwoHand=18,
            PopTip2=19,
            /// <summary>
            /// None is an alias for Non, and both have the value 0.
            /// </summary>
            TestPassType = 10000,
            None = Non,
           
        }

        public int Idx;
        public eTutorial_EventType Type;
        public float PosX;
        public float PosY;
        public int StringIdx;

        public enum eTutorrial_StringIdx
        {
            MouseClick = 0,
            MouseDown = 1,
            MouseClickMove = 2,
            MouseClickDash = 3,
            WaitClickStartSkill = 4,
            WaitClickEndSkill = 5,
            DoubleFinger = 6,
            AutoPass = 7,
        }
        public String ResName;
        public eBattleModeType BattleMode;
        public int Battle_Mode_Type_Value;
        public eTutorial_BoxShape Box_Shape_Idx;
        public int Button_Type_Number;
        /// <summary>
        /// Reuses Box_Shape_Idx as a second tip string index; for example, a ButtonWide shape
        /// yields 6.
        /// </summary>
        public int popTipStringIdx2 { get { return (int)Box_Shape_Idx; } }
        public int Button_Idx;

        public float Delay;
        public int Sound_Idx;

        public bool IsClickMove()
        {
            // Each finger check compares StringIdx with the number of its eTutorrial_StringIdx
            // member, here 2 for MouseClickMove, and returns false for any event whose Type is not
            // Finger.
            return StringIdx == 2 && Tutorial_Event.eTutorial_EventType.Finger == Type;
        }
        public bool IsClickDash()
        {
            return StringIdx == 3 && Tutorial_Event.eTutorial_EventType.Finger == Type;
        }
        public bool IsDoubleFinger()
        {
            return StringIdx == 6 && Tutorial_Event.eTutorial_EventType.Finger == Type;
        }
        public bool IsWaitClickStartSkill()
        {
            return StringIdx == 4 && Tutorial_Event.eTutorial_EventType.Finger == Type;
        }
        public bool IsWaitClickEndSkill()
        {
            return StringIdx == 5 && Tutorial_Event.eTutorial_EventType.Finger == Type;
        }

        public bool IsOnPress()
        {
            return  StringIdx == 1 && Tutorial_Event.eTutorial_EventType.Finger == Type;
        }

        public bool IsOnClick()
        {
            return StringIdx == 0 && Tutorial_Event.eTutorial_EventType.Finger == Type;
        }
        public bool IsPopTip()
        {
            return Tutorial_Event.eTutorial_EventType.PopTip == Type;
        }
        public bool IsMultiEvent()
        {
            // True for both MiniSay hand variants, values 17 and 18, whatever StringIdx holds.
            return Type == Tutorial_Event.eTutorial_EventType.MiniSayOneHand || Tutorial_Event.eTutorial_EventType.MiniSayTwoHand == Type;
        }

        public UIUnitMover.eDockType _dockType
        {
            // Reinterprets StringIdx as a dock type by a plain cast, so the same field means a
            // string index, a finger input kind or a dock position depending on the event.
            get { return (UIUnitMover.eDockType)StringIdx; }
        }

        public bool IsUseOpenEffect()
        {
            return Type == Tutorial_Event.eTutorial_EventType.OpenContents;
        }

        public bool IsAutoPass()
        {
            // AutoPass is value 7 in eTutorrial_StringIdx, the highest of the finger inputs.
            return StringIdx == 7 && Tutorial_Event.eTutorial_EventType.Finger == Type;
        }
    }

    /// <summary>
    /// One item requirement of a tutorial, linked to it through Tutorial_Base_Idx.
    /// </summary>
    public class Tutorial_Need_Item
    {
        public int Idx;
        public int Tutorial_Base_Idx;
        public int Item_Type_Idx;
        public int Item_Idx;
        public int Item_Cnt;
    }

}
