/*
 * Team colours with None at 0 and seven colours from Red (1) to Gray (7), so __Max__ is 8.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NGroup
        {
            public class E_Team
            {
                public enum Enum
                {
                    None = 0,

                    Red,
                    Blue,

                    Yellow,
                    Green,

                    White,
                    Black,

                    Gray,

                    __Max__,
                    /// <summary>
                    /// non is an alias of None, placed after __Max__ so the count stays 8.
                    /// </summary>
                    non = None,
                }
            }
        }
    }
}
