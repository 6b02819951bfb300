/*
 * Match result with implicit values: None 0, Win 1, Lose 2, Drow 3; there is no count member.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NGroup
        {
            public class E_Result
            {
                public enum Enum
                {
                    None,
                    Win,
                    Lose,
                    Drow,
                }
            }
        }
    }
}
