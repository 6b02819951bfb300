/*
 * Ranking type with explicit PvP 1 and PvG 2 after None 0; __MAX__ follows implicitly as 3.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NRanking
    {
        namespace NData
        {
            public class E_Type
            {
                public enum Enum
                {
                    None                                    = 0,
                    
                    PvP = 1,
                    PvG = 2,

                    __MAX__,
                }
            }
        }
    }
}
