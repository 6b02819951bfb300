/*
 * Holds count limits as enum members rather than indices, so callers cast to a number before use;
 * the values 4, 10 and 3 are independent of each other.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NDropBox
        {
            public class E_MaxCount
            {
                public enum Enum
                {
                    s_byMaxChampCount                                   = 4,
                    s_byMaxItemCount                                    = 10,

                    s_byEnableAchiveCount                               = 3,
                }
            }
        }
    }
}
