/*
 * Ranking reward type, numbered without gaps from None (0) to Gotcha_Champ (11), so __MAX__ is 12.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NRanking
    {
        namespace NData
        {
            public class E_RewardType
            {
                public enum Enum : int
                {
                    None                    = 0,

                    Money,
                    Item,
                    Card,
                    Exp,
                    FriendPoint,
                    Jewel,

                    EnteranceTicket,
                    Stamina,

                    BattlePoint,

                    Gotcha_Item,

                    /// <summary>
                    /// A new type keeps existing values only when added here, just before __MAX__;
                    /// inserting it higher up renumbers every later member.
                    /// </summary>
                    Gotcha_Champ,

                    __MAX__,
                }
            }
        }
    }
}
