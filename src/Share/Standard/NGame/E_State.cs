/*
 * Achievement state with explicit values: Progress is 0, so a default-initialised state reads as
 * Progress, and __MAX__ is fixed at 2.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NAchieve
    {
        namespace NData
        {
            public class E_State
            {
                public enum Enum : int
                {
                    Progress                                = 0,
                    Complete                                = 1,

                    __MAX__                                 = 2,
                }
            }
        }
    }
}
