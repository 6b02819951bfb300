/*
 * Clan member grade; None is 0, Master 1, Member 2, and __Max__ 3 is one past the last.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NClan
    {
        namespace NData
        {
            public class E_Grade
            {
                public enum Enum : int
                {
                    None = 0,

                    Master,
                    Member,

                    __Max__,

                }
            }
        }
    }
}
