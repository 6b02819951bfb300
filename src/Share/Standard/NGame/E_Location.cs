/*
 * Notification location codes from None (0) through Game (4); __MAX__ is 5, and inserting a member
 * shifts every later value.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NNotify
        {
            public class E_Location
            {
                public enum Enum : int
                {
                    None = 0,

                    Shop,
                    Ranking_Reward,
                    Evolution,
                    Game,

                    __MAX__,
                }
            }
        }
    }
}
