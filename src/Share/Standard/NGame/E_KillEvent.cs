/*
 * Kill event kinds counted from none (0) to ContinuousKill_Block (4), which makes __MAX__ 5.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NBattleInfo
        {
            public class E_KillEvent
            {
                public enum Enum
                {
                    none = 0,
                    FirstKill,
                    Revenge,
                    ContinuousKill,
                    ContinuousKill_Block,

                    __MAX__,
                    /// <summary>
                    /// Default is an alias placed after __MAX__, so it takes none's value, 0,
                    /// without changing the count.
                    /// </summary>
                    Default = none,
                }
            }
        }
    }
}
